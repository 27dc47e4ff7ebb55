/*
 * Animates a four-part get-more-lives panel with iTween. Start hides everything, ShowLifePage pops
 * the parts in one after another, and HideLifePage shrinks and fades them out together. Awake
 * publishes the instance as obj so other scripts can call the show and hide methods.
 */
using UnityEngine;

public class GetMoreLifeAnim : MonoBehaviour 
{
	public GameObject GetmorelifeBT;
	public GameObject FbBtn,CloseBt,LifeCoin;
	public static GetMoreLifeAnim obj;
	
	void Start()
	{
		// The close button starts at double size and the other buttons at zero, which is the same
		// end state LifeHideAnim leaves.
		iTween.FadeTo(LifeCoin, iTween.Hash("alpha",0));
		
		iTween.FadeTo(CloseBt, iTween.Hash("alpha",0));
		iTween.ScaleTo(CloseBt, iTween.Hash("x",2,"y",2,"z",2));
		
		iTween.FadeTo(FbBtn, iTween.Hash("alpha",0));
		iTween.ScaleTo(FbBtn, iTween.Hash("x",0,"y",0,"z",0));
		
		iTween.FadeTo(GetmorelifeBT, iTween.Hash("alpha",0));
		iTween.ScaleTo(GetmorelifeBT, iTween.Hash("x",0,"y",0,"z",0));
		
	}
	
	void Awake()
	{
		obj=this;
		
	}
	
	public void ShowLifePage()
	{
		// Invoke finds the method by its string name, so renaming LifeShowAnim or LifeHideAnim
		// silently stops the animation.
		Invoke("LifeShowAnim",0.5f);
	}
	
	public void HideLifePage()
	{
		Invoke("LifeHideAnim",0.5f);
	}
	
	void LifeShowAnim()
	{
	
		// These delays add to the 0.5 s Invoke, so GetmorelifeBT begins at 1.2 s, LifeCoin at 1.3
		// s, FbBtn at 1.4 s and CloseBt at 1.5 s.
		iTween.FadeTo(GetmorelifeBT, iTween.Hash("alpha",1,"time",0.3,"delay",0.7));
		iTween.ScaleTo(GetmorelifeBT, iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",0.7,"easetype","easeOutBack","islocal",true));
		
		iTween.FadeTo(FbBtn, iTween.Hash("alpha",1,"time",0.3,"delay",0.9));
		iTween.ScaleTo(FbBtn, iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",0.9,"easetype","easeOutBack","islocal",true));
		
		iTween.FadeTo(CloseBt, iTween.Hash("alpha",1,"time",0.3,"delay",1));
		iTween.ScaleTo(CloseBt, iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",1,"easetype","easeOutBack","islocal",true));
		
		iTween.FadeTo(LifeCoin, iTween.Hash("alpha",1,"time",0.3,"delay",0.8));
	}
	
	void LifeHideAnim()
	{
		iTween.FadeTo(GetmorelifeBT, iTween.Hash("alpha",0,"time",0.4,"delay",0));
		iTween.ScaleTo(GetmorelifeBT, iTween.Hash("x",0,"y",0,"z",0,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));
		
		iTween.FadeTo(FbBtn, iTween.Hash("alpha",0,"time",0.4,"delay",0));
		iTween.ScaleTo(FbBtn, iTween.Hash("x",0,"y",0,"z",0,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));
		
		iTween.FadeTo(CloseBt, iTween.Hash("alpha",0,"time",0.4,"delay",0));
		iTween.ScaleTo(CloseBt, iTween.Hash("x",2,"y",2,"z",2,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));
		
		iTween.FadeTo(LifeCoin, iTween.Hash("alpha",0,"time",0.3,"delay",0));
	}
}
