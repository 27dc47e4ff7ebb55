/*
 * A pre-level popup that acts as a scene singleton and starts hidden. Each time it is activated,
 * it snaps back to its stored position, slides in from a y of -15 and pops its child elements in
 * one after another. Closing reverses this. It clears targets through PreGameBoard when one
 * exists, hides the booster chooser, slides the board down and shrinks every element. It also
 * fades the shared black backdrop and deactivates both a second later.
 */
using UnityEngine;

public class BeforeLevelBoard : MonoBehaviour
{
	
	public static BeforeLevelBoard obj;
	
	public GameObject[] allObjs;
	public GameObject SelectBoosters;

	public float delayInc = 0.08f;
	public float time = 0.5f;
	private float delay;		
	private Vector3 originalPos;
	

	void Awake() {
		
		obj = this;
		
		originalPos = transform.position;
		
		// Deactivating here means OnEnable's entry animation only runs on later activations, such
		// as through showPopup.
		gameObject.SetActive(false);
		
		ResetAllElementsScaleZero();
	}

	
	
	void OnEnable() {
		
		// Restoring originalPos first matters because OnClose left the board 15 units lower.
		transform.gameObject.transform.position = originalPos;
		
		iTween.MoveFrom(transform.gameObject, iTween.Hash("y", -15, "time", 0.3f));

		ResetAllElementsScale();
		
		AnimateAllElements();
	}
	
	void ResetAllElementsScale() {
		
		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleFrom(go, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0));			
		}
	}
	

	void AnimateAllElements() {

		delay = 0;
		
		// Elements pop in one after another, delayInc (0.08s) apart; with five elements the last starts at
		// 0.32s.
		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleFrom(go, iTween.Hash("x", 0, "y", 0, "z", 0, "time", time, "delay", delay));
			
			delay += delayInc;
		}
	}
	
	public void OnClose() {
		if(PreGameBoard.mee){
			PreGameBoard.mee.destroyTargets();
		}
		SelectBoosters.SetActive(false);
		iTween.MoveTo (transform.gameObject, iTween.Hash("y", transform.gameObject.transform.position.y - 15, "time", 1, "delay", 0.3f));
		// Invoke by name deactivates the board one second after closing starts, so the next
		// activation runs OnEnable again.
		Invoke("HideTarget",1);
		
		iTween.FadeTo(TargetBoard.obj.popupBlackBg.gameObject, iTween.Hash("a", 0, "time", 1));

		Invoke("removePatch",1.0f);

		AnimateAllElements2();
	}

	void  removePatch(){
		TargetBoard.obj.popupBlackBg.gameObject.SetActive(false);
	}

	void HideTarget()
	{
			gameObject.SetActive(false);
	}

	void AnimateAllElements2() {

		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleTo(go, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1,"delay",0.2f));
		}
	}
	public void showPopup(){
		// The 0.1s Invoke delays activation, so OnEnable's animations start a tenth of a second
		// after the call.
		Invoke("activePop",0.1f);		
	}
	void activePop(){
		gameObject.SetActive(true);
	}
	void ResetAllElementsScaleZero() {
		
		foreach (GameObject go in allObjs) {
		
			if (!go) continue;
			
			iTween.ScaleFrom(go, iTween.Hash("Scale", Vector3.zero, "time", 0));			
		}
	}
}
