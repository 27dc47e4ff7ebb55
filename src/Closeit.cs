using UnityEngine;

/// <summary>
/// Closes one popup: BoardAnim slides popupToClose 15 units down over 1 s and then hides it.
/// </summary>
public class Closeit : MonoBehaviour {

	public GameObject popupToClose;

	public void BoardAnim () {
		iTween.MoveTo(popupToClose, iTween.Hash("y", popupToClose.transform.position.y - 15, "time", 1, "delay", 0.3f));
		Invoke("HidePopup", 1);
	}

	void HidePopup () {
		popupToClose.SetActive(false);
	}
}
