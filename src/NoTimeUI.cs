using UnityEngine;

public class NoTimeUI : MonoBehaviour {
	public static NoTimeUI mee;
	private Vector3 originalPos;

	private float delay;
	public float delayInc		= 0.08f;
	public float time 			= 0.5f;

	void Start () {
		mee = this;
	}

	void OnEnable () {
		AnimateAllElements ();
	}

	public void showPop () {
		AnimateAllElements ();
	}

	/// <summary>
	/// Child i starts growing from zero after i × delayInc s. With four children, delayInc 0.08 and
	/// time 0.5, the last one finishes at 0.24 + 0.5 = 0.74 s.
	/// </summary>
	void AnimateAllElements () {
		delay = 0;
		for (int i=0; i<transform.childCount; i++) {
			GameObject childObj = transform.GetChild(i).gameObject;
			iTween.ScaleFrom (childObj, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", time, "delay", delay));
			delay+=delayInc;
		}
	}

	void AnimateAllElements2 () {
		for (int i=0; i<transform.childCount; i++) {
			GameObject childObj = transform.GetChild(i).gameObject;
			iTween.ScaleTo (childObj.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 1, "delay", 0.2f));
		}
	}

	public void OnClose () {
		iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y-15, "time", 1, "delay", 0.3f));
	}
}
