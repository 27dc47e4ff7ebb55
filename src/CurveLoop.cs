/*
 * Turns a drum of pieces by vertical mouse drags, keeping only the pair at cindex and cindex+1
 * active and 180 degrees apart. Each frame the pair turns, RestrictRotation snaps it at either
 * end, and CheckActivePieces moves the pair one piece along once it turns far enough. RotateAuto
 * applies the same rules to a turn asked for by other code.
 */
using UnityEngine;
using System.Collections.Generic;


public class CurveLoop : MonoBehaviour {

    public static CurveLoop obj = null;
    
    public List<GameObject> num_pieces = new List<GameObject>();

    protected List<int> levels_on_pieces = new List<int>();

    public int cindex;

    public static int total_pieces;

    bool onpress;
    float ydiff, inity, offset;

    public static int StandOnLevel = 0;

    void Awake()
    {
        Input.multiTouchEnabled = false;

        obj = this;
        init();

        StandOnLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
    }

    float oldRot, newRot;
    // Update is called once per frame
    void Update()
    {
        // While the popup background is showing, the drum stops at once; offset keeps its value
        // and coasting resumes after the popup closes.
        if (TargetBoard.obj.popupBlackBg.gameObject.activeInHierarchy)
        {
            onpress = false;
            return;  
        }
    
        if (Input.GetMouseButtonDown(0))
        {
            onpress = true;
            inity = Input.mousePosition.y;
            // A press allows a click; any frame whose drag exceeds 2 pixels cancels it below.
            LevelController.readyToClick = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            onpress = false;
        }

        if (onpress)
        {
            ydiff = Input.mousePosition.y - inity;
            inity = Input.mousePosition.y;

            // For example, a 30-pixel move in one frame gives offset 3, which turns the pair by -3
            // degrees about z.
            offset = ydiff * 0.1f;
        }
        else
        {
            // Once released, the drum coasts: 3, 2.85, 2.71 and so on, shrinking 5% each frame.
            offset *= 0.95f;
        }
        
        if ((ydiff > 2) || (ydiff < -2))
        {
            LevelController.readyToClick = false;
        }

        // RestrictRotation must run before CheckActivePieces: on the last pair it snaps a piece
        // past 40 degrees back to 40, so the above-50 test cannot reach cindex+2, one past the end
        // of the list.
        RotateDrum(-offset);
        RestrictRotation();
        CheckActivePieces();


    }


    public void RotateAuto(float val)
    {
        num_pieces[cindex].transform.Rotate(0, 0, val);
        num_pieces[cindex+1].transform.Rotate(0, 0, val);
        // Negated so val has the sign offset has in Update, where the drum turns by -offset; the
        // checks below mirror the two methods Update calls.
        val *= -1;

        if ((((cindex == 0) && (val > 0)) && ((num_pieces[cindex].transform.eulerAngles.z > 300))))
        {   
            num_pieces[cindex].transform.eulerAngles = new Vector3(0, 0, 0);
            num_pieces[cindex+1].transform.eulerAngles = new Vector3(0, 0, 180); 
            LevelController.obj.StopRotation();
        }
        if (((cindex+1 == total_pieces - 1) && (val < 0)) && ((num_pieces[cindex + 1].transform.eulerAngles.z > 40) && (num_pieces[cindex + 1].transform.eulerAngles.z < 100)))
        {
            num_pieces[cindex + 1].transform.eulerAngles = new Vector3(0, 0, 40);
            num_pieces[cindex].transform.eulerAngles = num_pieces[cindex + 1].transform.eulerAngles + new Vector3(0, 0, 180);
        }

        if (((cindex < total_pieces - 1) && (val < 0)) && ((num_pieces[cindex + 1].transform.eulerAngles.z > 50) && (num_pieces[cindex + 1].transform.eulerAngles.z < 100)))
        {
            
            {
                num_pieces[cindex].SetActive(false);
                num_pieces[cindex + 2].SetActive(true);
                num_pieces[cindex + 2].transform.eulerAngles = new Vector3(0, 0, num_pieces[cindex + 1].transform.eulerAngles.z - 180);
                cindex++;
            }
        }

        if ( ((val > 0) && (cindex > 0)) && (num_pieces[cindex].transform.eulerAngles.z < 50))
            {
                num_pieces[cindex - 1].SetActive(true);
                num_pieces[cindex + 1].SetActive(false);
                num_pieces[cindex - 1].transform.eulerAngles = new Vector3(0, 0, num_pieces[cindex].transform.eulerAngles.z + 180);
                cindex--;
            }

    }

    internal void RotateDrum(float ofst)
    {
        num_pieces[cindex].transform.Rotate(0, 0, ofst);
        num_pieces[cindex+1].transform.Rotate(0, 0, ofst);
    }


    protected void RestrictRotation()
    {

        // Turning back past zero wraps eulerAngles.z to near 360, so above 300 means the first
        // piece overshot; it snaps to 0 with its partner at 180.
        if ((cindex == 0) && (offset > 0) && (num_pieces[cindex].transform.eulerAngles.z > 300))
        {
            num_pieces[cindex].transform.eulerAngles = new Vector3(0, 0, 0);
            num_pieces[cindex+1].transform.eulerAngles = new Vector3(0, 0, 180);
            ydiff = 0;
        }
        if ((cindex + 1 == total_pieces - 1) && (offset < 0) && (num_pieces[cindex + 1].transform.eulerAngles.z > 40) && (num_pieces[cindex + 1].transform.eulerAngles.z < 100))
        {
            // On the last pair the final piece stops at 40 degrees, its partner at 220.
            num_pieces[cindex + 1].transform.eulerAngles = new Vector3(0, 0, 40);
            num_pieces[cindex].transform.eulerAngles = num_pieces[cindex + 1].transform.eulerAngles + new Vector3(0, 0, 180);
            ydiff = 0;
        }
    }

    protected void CheckActivePieces()
    {


        if ((cindex < total_pieces - 1) && (offset < 0) && (num_pieces[cindex + 1].transform.eulerAngles.z > 50) && (num_pieces[cindex + 1].transform.eulerAngles.z < 100))
        {
            {
                // The piece behind is hidden and the next one is placed 180 degrees from the
                // leading piece, which becomes the first of the new pair.
                num_pieces[cindex].SetActive(false);
                num_pieces[cindex + 2].SetActive(true);
                num_pieces[cindex + 2].transform.eulerAngles = new Vector3(0, 0, num_pieces[cindex + 1].transform.eulerAngles.z - 180);
                cindex++;
            }
        }

        // Turning back, once the first piece falls below 50 degrees the previous piece returns 180
        // degrees from it and the trailing piece is hidden.
        if ((offset > 0) && (cindex > 0) && (num_pieces[cindex].transform.eulerAngles.z < 50))
        {
            num_pieces[cindex - 1].SetActive(true);
            num_pieces[cindex + 1].SetActive(false);
            num_pieces[cindex - 1].transform.eulerAngles = new Vector3(0, 0, num_pieces[cindex].transform.eulerAngles.z + 180);
            cindex--;
        }

    }

    private void init()
    {
        cindex = 0;
        total_pieces = num_pieces.Count; 

        for (int i = 0; i < total_pieces; i++)
        {
            num_pieces[i].transform.position = this.transform.position;
            if(i>1)
            {
                num_pieces[i].SetActive(false);
            }
        }

        // Piece 1 starts opposite piece 0; with piece 0 at 0 this gives -180, the same angle as
        // 180.
        num_pieces[1].transform.eulerAngles = new Vector3(0, 0, num_pieces[0].transform.eulerAngles.z - 180);


    }
}
