/*
 * Spins its object 3 degrees about the back axis each frame and animates trailing dots on the
 * loading label every half second.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour {
	
	public GameObject bg;
	public TextMesh loadingTxt;
	
	void Awake(){
		loadingTxt.text= "Loading.";
		iTween.FadeFrom(bg, iTween.Hash("a", 0, "time", 1, "delay", 0.3f));
		InvokeRepeating("loadingprogress", 1,0.5f);
		}
	void Update () {
	
		transform.Rotate(Vector3.back*3);
	}
	
	void loadingprogress()
	{
		loadingTxt.text+= ".";
		// "Loading." has 8 characters, so the label grows to three dots and resets on the fourth.
		if(loadingTxt.text.Length>10){
			loadingTxt.text= "Loading.";
		}
	}
}
