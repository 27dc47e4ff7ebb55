using UnityEngine;

/// <summary>
/// The coin store popup. It stays active so StorePageAnim can set up its buttons at the start, and
/// waits 15 units below the place the scene gave it; showPopup slides it up into that place and
/// has StorePageAnim.obj show the buy buttons, hidePopup slides it back down and hides them.
/// </summary>
public class gempPopUi : MonoBehaviour {

	public static gempPopUi mee;
	private Vector3 originalPos;

	void Awake () {
		mee = this;
		originalPos = transform.position;
		transform.position = originalPos + new Vector3(0, -15, 0);
	}

	public void showPopup () {
		iTween.MoveTo(gameObject, iTween.Hash("y", originalPos.y, "time", 0.5f));
		StorePageAnim.obj.ShowButtonAnim();
	}

	public void hidePopup () {
		iTween.MoveTo(gameObject, iTween.Hash("y", originalPos.y - 15, "time", 0.5f));
		StorePageAnim.obj.HideButtonAnim();
	}
}
