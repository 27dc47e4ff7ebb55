/*
 * Shows the rating stars and a score bar. Start resets the static scores, finds the bar object
 * named Barscale and hides the effect. Each Show call plays sound clip 1, raises its star from 30
 * units below while growing it, and when the growth ends settles the star and flashes the shared
 * effect on it for one second.
 */
using UnityEngine;

public class bar : MonoBehaviour 
{
	public static float barDisplay;
	public static float scalevalue;
	public static float gemscore;

	public static GameObject bars;
	public static float barwidth;
	float xPosition;

	public GameObject[] Stars;
	public GameObject effect;

	public static bar obj;
	public static int StarCount;

	float StarScaleval;
	float BeforeScaleval;
	void Start () 
	{
		obj = this;
		StarScaleval = 6.0f;
		BeforeScaleval = 0.8f;
		gemscore = 0;
		scalevalue = 0;
		bars = GameObject.Find("Barscale");
		barwidth = 90.0f;
		// X and z scale are zero, so the bar starts with no width.
		bars.transform.localScale = new Vector3(0,3.3f,0);
		effect.SetActive(false);

	}

	void OneStar()
	{
		
		iTween.ScaleTo(Stars[0],iTween.Hash("x",BeforeScaleval,"y",BeforeScaleval,"z",BeforeScaleval,"time",0.5f,"delay",0,"islocal",true));
		
		// The one effect object moves to whichever star settled most recently.
		effect.transform.position = Stars[0].transform.position;
		effect.SetActive(true);
		Invoke("HideEffect",1);
		
	}
	public void ShowOneStar()
	{
		
		RPlayer.obj.PlayClip(1,1000);
		
		iTween.MoveFrom(Stars[0],iTween.Hash("y",Stars[0].transform.position.y - 30,"time",0.5,"delay",0,"islocal",true));
		// iTween calls OneStar on this object when the 0.3 s growth to 6 ends; OneStar then
		// shrinks the star to 0.8 over 0.5 s.
		iTween.ScaleTo(Stars[0],iTween.Hash("x",StarScaleval,"y",StarScaleval,"z",StarScaleval,"time",0.3,"delay",0,"islocal",true,"onComplete","OneStar","onCompleteTarget",this.gameObject));
		// Set on each call, so the last call wins: ShowOneStar after ShowThreeStar leaves 1.
		StarCount = 1;
	}

	          void TwoStar()
	{
		
		iTween.ScaleTo(Stars[1],iTween.Hash("x",BeforeScaleval,"y",BeforeScaleval,"z",BeforeScaleval,"time",0.5f,"delay",0,"islocal",true));
		
		effect.transform.position = Stars[1].transform.position;
		effect.SetActive(true);
		Invoke("HideEffect",1);

	}
	public void ShowTwoStar()
	{
		RPlayer.obj.PlayClip(1,1000);
		
		iTween.MoveFrom(Stars[1],iTween.Hash("y",Stars[1].transform.position.y - 30,"time",0.5,"delay",0,"islocal",true));
		iTween.ScaleTo(Stars[1],iTween.Hash("x",StarScaleval,"y",StarScaleval,"z",StarScaleval,"time",0.3,"delay",0,"islocal",true,"onComplete","TwoStar","onCompleteTarget",this.gameObject));
		StarCount = 2;
	}
	void ThreeStar()
	{
		
		iTween.ScaleTo(Stars[2],iTween.Hash("x",BeforeScaleval,"y",BeforeScaleval,"z",BeforeScaleval,"time",0.5f,"delay",0,"islocal",true));
		
		effect.transform.position = Stars[2].transform.position;
		effect.SetActive(true);
		Invoke("HideEffect",1);

	}
	public void ShowThreeStar()
	{
		RPlayer.obj.PlayClip(1,1000);
		
		iTween.MoveFrom(Stars[2],iTween.Hash("y",Stars[2].transform.position.y - 30,"time",0.5,"delay",0,"islocal",true));
		iTween.ScaleTo(Stars[2],iTween.Hash("x",StarScaleval,"y",StarScaleval,"z",StarScaleval,"time",0.3,"delay",0,"islocal",true,"onComplete","ThreeStar","onCompleteTarget",this.gameObject));
		StarCount = 3;
	}
	void HideEffect()
	{
		effect.SetActive(false);
		
		

	}

}
