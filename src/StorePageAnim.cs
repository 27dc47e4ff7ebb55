/*
 * Animates the store's buy buttons and close button with iTween. Start records each button's local
 * position and hides it at zero scale and alpha. ShowButtonAnim then pops the buttons in one after
 * another, followed by the close button, and HideButtonAnim reverses both.
 */
using UnityEngine;

public class StorePageAnim : MonoBehaviour {
	
	public GameObject CloseBt;
	/// <summary>
	/// Set to the latest instance in Awake for access from other scripts.
	/// </summary>
	public static StorePageAnim obj;
	public GameObject[] BuyBtns=new GameObject[6];
	public Vector3[] Buyposi=new Vector3[6];
	void Awake () {
		obj = this;
	
	}
	
	
	void Start () {
		
		iTween.FadeTo(CloseBt,iTween.Hash("alpha",0));
		// The close button starts invisible at double size; showclose fades it in and shrinks it
		// to normal.
		iTween.ScaleTo(CloseBt, iTween.Hash("x",2, "y",2, "z",2,"time",0,"delay",0,"easetype","easeOutBack", "islocal",true));
		
		for(int i=0;i<BuyBtns.Length;i++)
		{
			Buyposi[i]=BuyBtns[i].transform.localPosition;
			iTween.FadeTo(BuyBtns[i],iTween.Hash("alpha",0));
			iTween.ScaleTo(BuyBtns[i], iTween.Hash("x",0, "y",0, "z",0));
		}
	}
	public void ShowButtonAnim()
	{
		
		Invoke("BuyAnim",0.5f);
	}
	public void HideButtonAnim()
	{
		// A show's pending calls are dropped, so the buttons stay hidden.
		CancelInvoke();
		Invoke("BackAnim",0);

		HideClose();
	}
	void BackAnim()
	{
	
		for(int i=0;i<BuyBtns.Length;i++)
		{
			iTween.FadeTo(BuyBtns[i],iTween.Hash("alpha",0));
			iTween.ScaleTo(BuyBtns[i], iTween.Hash("x",0, "y",0, "z",0,"time",0.4,"delay",0.2));


		}
	}
	void BuyAnim()
	{
		print ("show anim....");
		for(int i=0;i<BuyBtns.Length;i++)
		{
			iTween.FadeTo(BuyBtns[i],iTween.Hash("alpha",1,"time",0.3,"delay",0.3));
			// A delay of 0.2*i staggers the buttons: the sixth starts 1.0 s in and ends at 1.4 s,
			// just after showclose runs at 1.3 s.
			iTween.ScaleTo(BuyBtns[i], iTween.Hash("x",1, "y",1, "z",1, "time",0.4, "delay",0.2*i, "easetype","easeOutBack", "islocal",true));
		}
		Invoke("showclose",1.3f);
	}
	void showclose()
	{
		iTween.FadeTo(CloseBt,iTween.Hash("alpha",1,"time",0.5,"delay",0));
		iTween.ScaleTo(CloseBt, iTween.Hash("x",1, "y",1, "z",1,"time",0.6,"delay",0,"easetype","easeOutBack", "islocal",true));
	}
	void HideClose()
	{
		iTween.FadeTo(CloseBt,iTween.Hash("alpha",0,"time",0.5));
		iTween.ScaleTo(CloseBt, iTween.Hash("x",2, "y",2, "z",2,"easetype","easeInBack", "islocal",true));
	}
	
}
