/*
 * Shows and hides the separate pieces of a framed border made of child objects: four corner
 * curves, four straight edges and a box. Awake looks up every piece once by child name and then
 * hides them all, so the border starts invisible. Callers then build it up by switching on only
 * the pieces they want. The curves and the box have no individual hide method and go away only
 * through hideAll.
 */
using UnityEngine;

public class BorderController : MonoBehaviour
{
    GameObject top_left_curve;
    GameObject top_right_curve;
    GameObject bottom_left_curve;
    GameObject bottom_right_curve;
    GameObject boader_top;
    GameObject boader_right;
    GameObject boader_down;
    GameObject boader_left;

    GameObject BoarderBox;
	// Use this for initialization
	void Awake () {
	
        // Each lookup needs a direct child with exactly this name, and a missing one stops Awake
        // before the later fields are assigned.
        top_left_curve = transform.FindChild("BORDER_top_left").gameObject;
        top_right_curve = transform.FindChild("BORDER_top_right").gameObject;
        bottom_left_curve = transform.FindChild("BORDER_bottom_left").gameObject;
        bottom_right_curve = transform.FindChild("BORDER_bottom_right").gameObject;
        boader_top = transform.FindChild("Border_top").gameObject;
        boader_right = transform.FindChild("Border_right").gameObject;
        boader_down = transform.FindChild("Border_down").gameObject;
        boader_left = transform.FindChild("Border_left").gameObject;
        BoarderBox = transform.FindChild("Boxx").gameObject;

        // Hiding happens in Awake, which runs before other scripts' Start, so show calls made
        // there are not undone.
        hideAll();
	}

    /// <summary>
    /// Resets the border to empty by switching off all nine pieces, including the box and the
    /// corner curves.
    /// </summary>
    public void hideAll()
    {
        top_left_curve.SetActive(false);
        top_right_curve.SetActive(false);
        bottom_left_curve.SetActive(false);
        bottom_right_curve.SetActive(false);
        boader_top.SetActive(false);
        boader_right.SetActive(false);
        boader_down.SetActive(false);
        boader_left.SetActive(false);
        BoarderBox.SetActive(false);
    }
    public void showTopLeftCurve()
    {
        top_left_curve.gameObject.SetActive(true);
    }

    public void showTopRightCurve()
    {
        top_right_curve.gameObject.SetActive(true);
    }

    public void showBottomLeftCurve()
    {
        bottom_left_curve.gameObject.SetActive(true);
    }

    public void showBottomRightCurve()
    {
        bottom_right_curve.gameObject.SetActive(true);
    }

    public void ShowTop()
    {
        boader_top.SetActive(true);
    }
    public void ShowRight()
    {
        boader_right.SetActive(true);
    }
    public void ShowDown()
    {
        boader_down.SetActive(true);
    }
    public void ShowLeft()
    {
        boader_left.SetActive(true);
    }
    /// <summary>
    /// The Remove methods cover only the four straight edges and leave the curves and the box as
    /// they are.
    /// </summary>
    public void RemoveUp()
    {
        boader_top.SetActive(false);
    }
    public void RemoveDown()
    {
        boader_down.SetActive(false);
    }
    public void RemoveLeft()
    {
        boader_left.SetActive(false);
    }
    public void RemoveRight()
    {
        boader_right.SetActive(false);
    }
    public void ShowBox()
    {
        BoarderBox.gameObject.SetActive(true);
    }
    
}
