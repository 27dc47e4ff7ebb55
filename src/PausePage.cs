/*
 * A pause popup that hides itself in Awake and, when enabled, slides up into place over a black
 * background, with its elements growing in one after another. showPopup enables it after 0.1 s.
 * OnClose slides it down, shrinks the elements and disables it after 0.5 s; the black background
 * goes after 1 s unless the caller asks to keep it.
 */
using UnityEngine;

public class PausePage : MonoBehaviour {
	public static PausePage mee;
	public GameObject[] allObjs;
	private Vector3 originalPos;
	public GameObject settings;
	void Awake () {
		mee = this;
		// Stored once, so each opening starts from the same spot even after OnClose has moved it
		// down.
		originalPos = transform.position;
		gameObject.SetActive (false);
		ResetAllElementsScaleZero ();
	}

	void OnEnable () {
		gameObject.transform.position = originalPos;
		// Starts at world y -15 and rises to originalPos in 0.3 s.
		iTween.MoveFrom(gameObject, iTween.Hash("y", -15, "time", 0.3f));
		PopUpNavigator.obj.blackbg.SetActive (true);
		iTween.FadeTo(PopUpNavigator.obj.blackbg,iTween.Hash("a",1,"time",0.7f));
		ResetAllElementsScale ();
		AnimateAllElements ();
	}

	public void OnClose (bool isPatchNeed) {

		iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y-20, "time", 1, "delay", 0.3f));
		Invoke ("HideTarget", 0.5f);
		// Passing true leaves the black background showing after the popup closes.
		if(!isPatchNeed)
		Invoke ("removePatch", 1f);
		AnimateAllElements2 ();
	}

	void HideTarget () {
		gameObject.SetActive(false);
	}

	void removePatch () {
		PopUpNavigator.obj.blackbg.SetActive (false);
	}

	public void showPopup () {
		Invoke ("activePop", 0.1f);
	}

	public void activePop () {
		gameObject.SetActive (true);
	}

	void ResetAllElementsScale() {
		foreach (GameObject go in allObjs) {
			// Empty slots in allObjs are skipped.
			if (!go) continue;
			iTween.ScaleFrom (go, iTween.Hash ("Scale", Vector3.one, "time", 0));
		}
	}
	void ResetAllElementsScaleZero() {
		foreach (GameObject go in allObjs) {
			if (!go) continue;
			iTween.ScaleFrom (go, iTween.Hash ("Scale", Vector3.zero, "time", 0));
		}
	}
	
	private float delay		= 0;
	void AnimateAllElements () {
		delay = 0;
		foreach (GameObject go in allObjs) {
			if (!go) continue;
			// Each element starts 0.08 s after the one before; with five elements the last starts
			// at 0.32 s and ends at 1.32 s.
			iTween.ScaleFrom (go, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 1, "delay", delay));
			delay+=0.08f;
		}
	}

	void AnimateAllElements2 () {
		foreach (GameObject go in allObjs) {
			if (!go) continue;
			iTween.ScaleTo (go, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 1, "delay", 0.2f));
		}
	}
}
