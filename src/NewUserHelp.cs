/*
 * Sets up the tutorial for the level given by LoadThisLevel.lvlnum. Awake stores the instance in
 * mee and resets the shared step number to 0. Start then picks a step number per level, and for
 * some levels it gathers piece or back-panel transforms from the game manager's board and pulls
 * them forward in z. It also swaps each of their colliders for a new BoxCollider and plays clip 0.
 * Other classes can slide the top and bottom patches and loop or stop the arrow through the static
 * mee. Start reads gm.board, so on those levels the listed cells must already hold pieces when it
 * runs.
 */
using UnityEngine;
using System.Collections;

public class NewUserHelp : MonoBehaviour {
	public Sprite[] arrowsTexture;
	public Sprite[] messageTexture;
	public GameObject arrowdirection;
	public GameObject messagebox;

	public GameObject  topPatch,bottomPatch,SecondPatch;
	public GameObject okbtn;
	/// <summary>
	/// Static, so one value is shared by every instance and read without a reference; levels with
	/// no case below keep the 0 set in Awake.
	/// </summary>
	public static int CurrenthelpNumber;
	public GameObject Skipbt;
	public Transform[] highlightobjects;
	public static NewUserHelp mee=null;
	/// <summary>
	/// Reads JMFUtils.gm again on each access instead of caching it.
	/// </summary>
	static GameManager gm
	{
		get{return JMFUtils.gm;}
	}
	void Awake () {
		mee = this;
		CurrenthelpNumber = 0;
	}
	// Use this for initialization
	void Start ()
	{
		// Levels with no case here (for example 11) get no highlights and keep step 0.
		switch (LoadThisLevel.lvlnum) {
			case 1:
				RPlayer.obj.PlayClip(0,1000);
			CurrenthelpNumber = 1;
			// Level 1 lifts four cells, (2,2), (2,3), (3,3) and (2,4), all to z -6.
			highlightobjects = new Transform[]{gm.board[2,2].piece.thisPiece.transform,gm.board[2,3].piece.thisPiece.transform,gm.board[3,3].piece.thisPiece.transform,
				gm.board[2,4].piece.thisPiece.transform};
			for(int i=0;i<highlightobjects.Length;i++){
				// Only z changes; x and y stay, so the piece keeps its place on screen while it
				// sits in front of other layers.
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-6f);
				// Destroy takes effect at the end of the frame, so for the rest of this frame the
				// old collider and the new BoxCollider both exist.
				Destroy(highlightobjects[i].GetComponent<Collider>());
				highlightobjects[i].gameObject.AddComponent<BoxCollider>();
			}
			break;
			case 2:
				CurrenthelpNumber = 2;
				highlightobjects = new Transform[]{gm.board[2,0].piece.thisPiece.transform,gm.board[2,1].piece.thisPiece.transform,gm.board[2,2].piece.thisPiece.transform,gm.board[3,2].piece.thisPiece.transform,
					gm.board[2,3].piece.thisPiece.transform};
				for(int i=0;i<highlightobjects.Length;i++){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-3f);
					// Indices 2 and 3, cells (2,2) and (3,2), end at -6; the other three stay at
					// -3.
					if(i==3 || i==2)
						highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-6f);
					Destroy(highlightobjects[i].GetComponent<Collider>());
					highlightobjects[i].gameObject.AddComponent<BoxCollider>();
				}
				RPlayer.obj.PlayClip(0,1000);
				break;
			case 3:
				CurrenthelpNumber = 1;
				highlightobjects = new Transform[]{gm.board[1,1].piece.thisPiece.transform,gm.board[2,1].piece.thisPiece.transform,gm.board[3,1].piece.thisPiece.transform,
					gm.board[4,1].piece.thisPiece.transform,gm.board[5,1].piece.thisPiece.transform,gm.board[3,2].piece.thisPiece.transform};
				for(int i=0;i<highlightobjects.Length;i++){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-3f);
					// Indices 2 and 5, cells (3,1) and (3,2), go to -6; the rest of the column
					// stay at -3.
					if(i==5 || i==2)
						highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-6f);
					Destroy(highlightobjects[i].GetComponent<Collider>());
					highlightobjects[i].gameObject.AddComponent<BoxCollider>();
				}
				RPlayer.obj.PlayClip(0,1000);
				break;
			case 4:
				// Levels 4, 5, 7 and 8 only set step 71, with no highlights and no clip.
				CurrenthelpNumber = 71;
				break;
			case 5:
				CurrenthelpNumber = 71;
				break;
			case 6:
				CurrenthelpNumber = 1;
				highlightobjects = new Transform[]{gm.board[1,2].piece.thisPiece.transform,gm.board[2,2].piece.thisPiece.transform,gm.board[3,2].piece.thisPiece.transform,
					gm.board[4,2].piece.thisPiece.transform,gm.board[2,3].piece.thisPiece.transform};
				for(int i=0;i<highlightobjects.Length;i++){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-3f);
					// Indices 1 and 4, cells (2,2) and (2,3), go to -6.
					if(i==1 || i==4)
						highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-6f);
					Destroy(highlightobjects[i].GetComponent<Collider>());
					highlightobjects[i].gameObject.AddComponent<BoxCollider>();
				}
				RPlayer.obj.PlayClip(0,1000);
				break;
			case 7:
				CurrenthelpNumber = 71;
				break;
			case 8:
				CurrenthelpNumber = 71;
				break;
			case 9:
				// Levels 9, 17 and 23 set steps 27, 25 and 26 with no highlights.
				CurrenthelpNumber = 27;
				break;
			case 10:
			RPlayer.obj.PlayClip(0,1000);
			CurrenthelpNumber = 1;
			// Seven entries: four pieces at indices 0 to 3, then the back panels of cells (2,1),
			// (3,2) and (3,1) at indices 4 to 6.
			highlightobjects = new Transform[]{
				gm.board[2,1].piece.thisPiece.transform,gm.board[3,2].piece.thisPiece.transform,gm.board[3,3].piece.thisPiece.transform
				,gm.board[3,1].piece.thisPiece.transform,
				gm.board[2,1].panel.backPanel.transform,gm.board[3,2].panel.backPanel.transform,gm.board[3,1].panel.backPanel.transform};
			for(int i=0;i<highlightobjects.Length;i++){
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-6f);
				Destroy(highlightobjects[i].GetComponent<Collider>());
				highlightobjects[i].gameObject.AddComponent<BoxCollider>();
				// Entries 4 to 6, the back panels, are moved from -6 to -2 so they sit behind the
				// pieces at -6, and they still get a BoxCollider.
				if(i>3)
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-2f);
			}
			
				break;
			case 14:
				// Level 14 lifts one piece, at cell (3,4), and uses step 6.
				CurrenthelpNumber = 6;
				highlightobjects = new Transform[]{
					gm.board[3,4].piece.thisPiece.transform
				};
				for(int i=0;i<highlightobjects.Length;i++){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x,highlightobjects[i].position.y,-6f);
					Destroy(highlightobjects[i].GetComponent<Collider>());
					highlightobjects[i].gameObject.AddComponent<BoxCollider>();
				}
				RPlayer.obj.PlayClip(0,1000);
				break;
			case 17:
				CurrenthelpNumber = 25;
				break;
			case 23:
				CurrenthelpNumber = 26;
				break;
		}
	}
	
	public void WelldoneAnim(){
	}
	void PlayAnim () {
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			MouseClick(Input.mousePosition);
		}
	}
	void MouseClick (Vector3 mousePos) {

	}
	public void MoveTopBottom ()
	{
		Debug.Log ("MoveTopBottom");
		// LeanTween moves both patches to fixed world positions in 0.3 s.
		LeanTween.move(topPatch,new Vector3(-4.005886f,31.91703f,-45f),0.3f);
		LeanTween.move(bottomPatch,new Vector3(-4.005886f,-42.8f,-76.82539f),0.3f);
	}
	public void stopArrowLoop()
	{
		// Stops every iTween on the arrow and sets its alpha back to 1 at once.
		iTween.Stop (mee.arrowdirection);
		iTween.FadeTo (mee.arrowdirection.gameObject, iTween.Hash ("a", 1, "time", 0));
	}
	public void LoopArrow(string direction,float val){
		// The arrow loop starts one second after this call.
		StartCoroutine (LoopIT (direction, val));
	}
	IEnumerator LoopIT (string direction, float val) {

		yield return new WaitForSeconds(1.0f);
		// direction is used as the iTween key, so it names the axis that val moves along; with a
		// plain loop the arrow slides and fades to 0 over 1 s, then jumps back and repeats.
		iTween.MoveBy (mee.arrowdirection.gameObject, iTween.Hash (direction, val, "time", 1, "loopType", iTween.LoopType.loop, "delay", 0.3f, "easeType", iTween.EaseType.linear));
		iTween.FadeTo (mee.arrowdirection.gameObject, iTween.Hash ("a", 0, "time", 1, "loopType", iTween.LoopType.loop, "delay", 0.3f, "easeType", iTween.EaseType.linear));

	}
	public void LoopArrow2(string direction,float val){

		StartCoroutine (LoopIT2 (direction, val));
	}
	IEnumerator LoopIT2 (string direction, float val)  {
		
		yield return new WaitForSeconds(1.0f);
		// A faster variant: ping-pong over 0.5 s each way, moving by val and back while fading
		// toward alpha 0.3 and back.
		iTween.MoveBy (mee.arrowdirection.gameObject, iTween.Hash (direction, val, "time", 0.5, "loopType", iTween.LoopType.pingPong, "delay", 0.1f, "easeType", iTween.EaseType.linear));
		iTween.FadeTo (mee.arrowdirection.gameObject, iTween.Hash ("a", 0.3, "time", 0.5, "loopType", iTween.LoopType.pingPong, "delay", 0.1f, "easeType", iTween.EaseType.linear));

	}
}
