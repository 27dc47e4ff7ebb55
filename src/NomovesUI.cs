using UnityEngine;

public class NomovesUI : MonoBehaviour {
	public static NomovesUI mee;
	private Vector3 originalPos;
	
	private float delay;
	public float delayInc		= 0.08f;
	public float time 			= 0.2f;
	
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
	/// Child i grows from zero after i × delayInc s over 0.2 s. With four children and delayInc
	/// 0.08, the last one finishes at 0.24 + 0.2 = 0.44 s.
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
			iTween.ScaleTo (childObj.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 0.2f, "delay", 0.2f));
		}
	}
	
	/// <summary>
	/// Slides 15 units down between 0.3 s and 0.8 s.
	/// </summary>
	public void OnClose () {
		iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y-15, "time", 0.5f, "delay", 0.3f));
	}
}
