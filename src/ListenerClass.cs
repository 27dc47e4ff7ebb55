/*
 * Receives named events on one persistent object and updates on-screen text for them.
 * sendEventTypeOf forwards an event name and argument to that object by SendMessage, which calls
 * the matching public handler below. coinsupdatedfun reloads the coin total and
 * powerupbuystatusfun refreshes one booster count, while the other purchase handlers only log or
 * do nothing.
 */
using UnityEngine;

public class ListenerClass : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so sendEventTypeOf needs an instance to have woken first; with several
	/// instances, the last one to wake receives events.
	/// </summary>
	static GameObject mygobj;
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		mygobj = gameObject;
	}
	public static void sendEventTypeOf(string eventtype,object paramsExtra)
	{
		// eventtype must name a handler method here, and paramsExtra must suit that handler's
		// parameter.
		mygobj.SendMessage (eventtype,paramsExtra);
	}
	
	public void coinsupdatedfun()
	{
		if(GameObject.Find("totalcoins"))
			GameObject.Find("totalcoins").GetComponent<TextMesh>().text=PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();
		
	}
	public void movesbuystatusfun(bool status)
	{
		
	}
	public void timebuystatusfun(bool status)
	{
		print("***M3MEvent Fired timebuystatusfun ="+status);
	}
	public void lifebuystatusfun(bool status)
	{
		print("***M3MEvent Fired lifebuystatusfun ="+status);
	}
	public void boosterbuystatusfun(bool status)
	{
		print("***M3MEvent Fired boosterbuystatusfun ="+status);
	}
	public void powerupbuystatusfun(string product_Id)
	{
		print("***M3MEvent Fired powerupbuystatusfun ="+product_Id);
		
		// Booster counts are refreshed only when a BoosterPanel is in the scene.
		if(GameObject.Find("BoosterPanel") == null)
		{
			print("No Booster Panel in the Scene..");
			return;
		}
		
		// Each product id maps to one slot, index 0 to 7, in both ExtraPack.specialPacks_txt and
		// ExtraPack.powerPacks; an unmatched id changes nothing.
		if(product_Id == StoreManager.LOLYPOP)
		{
			ExtraPack.mee.specialPacks_txt[0].GetComponent<TextMesh>().text = ExtraPack.powerPacks[0].ToString();
		}
		if(product_Id == StoreManager.MAGICBALL)
		{
			ExtraPack.mee.specialPacks_txt[1].GetComponent<TextMesh>().text = ExtraPack.powerPacks[1].ToString();
		}
		if(product_Id == StoreManager.ROCKET_H)
		{
			ExtraPack.mee.specialPacks_txt[2].GetComponent<TextMesh>().text = ExtraPack.powerPacks[2].ToString();
		}
		if(product_Id == StoreManager.ROCKET_V)
		{
			ExtraPack.mee.specialPacks_txt[3].GetComponent<TextMesh>().text = ExtraPack.powerPacks[3].ToString();
		}
		if(product_Id == StoreManager.CHOCO_PLUS_PWR)
		{
			ExtraPack.mee.specialPacks_txt[4].GetComponent<TextMesh>().text = ExtraPack.powerPacks[4].ToString();
		}
		if(product_Id == StoreManager.FREESWITCH)
		{
			ExtraPack.mee.specialPacks_txt[5].GetComponent<TextMesh>().text = ExtraPack.powerPacks[5].ToString();
		}
		if(product_Id == StoreManager.CHOCOGRID)
		{
			ExtraPack.mee.specialPacks_txt[6].GetComponent<TextMesh>().text = ExtraPack.powerPacks[6].ToString();
		}
		if(product_Id == StoreManager.COLORCHANGER)
		{
			ExtraPack.mee.specialPacks_txt[7].GetComponent<TextMesh>().text = ExtraPack.powerPacks[7].ToString();
		}
	}
}
