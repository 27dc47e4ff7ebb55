/*
 * Shows one booster's icon with its name and description, fading in over 0.4s, and deactivateIt
 * fades it back out over 0.1s before hiding it.
 */
using UnityEngine;

public class BoosterAlertLS : MonoBehaviour {
	public static BoosterAlertLS instance;
	
	public GameObject[] pwers;
	public TextMesh title;
	public TextMesh Description;


	void Awake(){
		instance = this;
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0));
		gameObject.SetActive(false);
	}
	
	
	public void showPowerAlert(int _index , string name,string descrip){
		gameObject.SetActive(true);
		foreach (GameObject go  in pwers){
			go.SetActive(false);
		}
		iTween.Stop(gameObject);
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.4f));
		// _index must lie within pwers; every icon is hidden first, so exactly one shows.
		pwers[_index].SetActive(true);
		title.text = name;
		Description.text =descrip;
	}
	
	
	// Hidden once the fade-out is over; a show that stops the fade keeps it up.
	public void deactivateIt(){
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0,  "time" ,0.1f , "delay",0, "oncomplete", "hideIt" ));
	}

	void hideIt(){
		gameObject.SetActive(false);
	}
}
