/*
 * Shows a popup board that slides in over a dark background and pops its elements in one after
 * another, then slides out as they shrink. Awake hides it, showPopup reactivates it after 0.1 s,
 * and OnEnable plays the entry animation.
 */
using UnityEngine;

public class RestartBoard : MonoBehaviour
{

	public static RestartBoard obj;
	public GameObject[] allObjs;
	Vector3 originalPos;

	public TextMesh levNumber;
 	 
	void Awake()
	{
		
		obj = this;
		// Saved before any tween so OnEnable can undo the 20-unit drop from OnClose.
		originalPos = transform.position;
		ResetAllElementsScaleZero();
		HideTarget() ;
		levNumber.text = "LEVEL " + LoadThisLevel.lvlnum;
	}

	void OnEnable()
	{
		this.gameObject.transform.position = originalPos;
		iTween.MoveFrom(this.gameObject,iTween.Hash("y",-15,"time",0.3f));
		PopUpNavigator.obj.blackbg.SetActive(true);
		iTween.FadeTo(PopUpNavigator.obj.blackbg,iTween.Hash("a",1,"time",0.7f));
		ResetAllElementsScale();
		AnimateAllElements();
	}
	public void OnClose()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("y",this.gameObject.transform.position.y - 20,"time",1,"delay",0.3f));
		// Deactivation comes after 0.5 s; the next activation runs OnEnable again.
		Invoke("HideTarget",0.5f);
		AnimateAllElements2();
	}
	public void HideTarget() {
		 this.gameObject.SetActive(false);
	}
	void removePatch() {
	    PopUpNavigator.obj.blackbg.SetActive(false);
	}

	public void showPopup()
	{
		Invoke("activePop",0.1f);
	}

	void activePop()
	{
		this.gameObject.SetActive(true);
	}

	void ResetAllElementsScale()
	{
		for(int i = 0; i < allObjs.Length;i++)
		{
			if(allObjs[i])
				iTween.ScaleFrom(allObjs[i],iTween.Hash("Scale",Vector3.one,"time",0));
		}
	}

	void ResetAllElementsScaleZero()
	{
	
		for(int i = 0; i < allObjs.Length;i++)
		{
			if(allObjs[i])
				iTween.ScaleFrom(allObjs[i],iTween.Hash("Scale",Vector3.zero,"time",0));
		}
	}

	void AnimateAllElements()
	{
		delay = 0;
		for(int i = 0; i < allObjs.Length;i++)
		{
			if(allObjs[i])
			{	iTween.ScaleFrom(allObjs[i],iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",delay));
				// Staggers the elements: with four, they start at 0, 0.08, 0.16 and 0.24 s.
				delay += 0.08f;
				
			}
		}
	}

	void AnimateAllElements2()
	{
		for(int i = 0; i < allObjs.Length;i++)
		{
			if(allObjs[i])
				iTween.ScaleTo(allObjs[i],iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.2f));
		}
	}
	float delay ;
}
