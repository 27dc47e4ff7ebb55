// Plain stand-in for the ad service and the Android toast (not the real services): nothing is
// shown; each ad action and toast is logged and the last of each kept. Placed in the first scene
// and kept across scene loads, as the callers expect it always present (StoreManager.AddCoins
// calls mee without a check).
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public const string MENU_page = "MENU_page";
	public static bool ismoreGamesShowing;

	/// <summary>The last ad action, as "page x count"; null until one runs.</summary>
	public string lastAction;
	/// <summary>The last toast text; null until one shows.</summary>
	public string lastToast;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void runActions(string page, int count)
	{
		lastAction = page + " x " + count;
		Debug.Log("gameConfigs: ad actions " + lastAction);
	}

	public void jarToast(string text)
	{
		lastToast = text;
		Debug.Log("gameConfigs: toast " + text);
	}
}
