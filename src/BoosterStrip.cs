using UnityEngine;

/// <summary>
/// The in-game booster bar: which boosters the unlocked levels allow, the raised (selected)
/// button, the purchase confirm popup and the lollipop animation objects.
/// </summary>
public class BoosterStrip : MonoBehaviour {
	public static BoosterStrip obj;
	public static bool LolyPopEnabled;
	public static bool MagicStickEnabled;
	public static bool RocketHEnabled;
	public static bool RocketVEnabled;
	public static bool ChacoPlusEnabled;
	public static bool FreeSwitchEnabled;
	public static bool ChacoGridEnabled;
	public static bool ColorChangerEnabled;
	/// <summary>
	/// The lollipop (with AnimFalse, left inactive until used) and the effect it clones.
	/// </summary>
	public GameObject lolipopanim;
	public GameObject lolipopanimeffect;
	/// <summary>
	/// The purchase confirm popup and its picture, which shows purchasePictures[n].
	/// </summary>
	public GameObject purchaseConform;
	public SpriteRenderer purchasePicture;
	public Sprite[] purchasePictures;
	/// <summary>
	/// How far a highlighted button rises above its place.
	/// </summary>
	public float hiLightRise = 1f;
	Vector3[] normPositions;

	void Awake() {
		obj = this;
		// The rockets and the colour changer have no unlock level.
		int unlocked = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
		LolyPopEnabled = unlocked >= StoreManager.LOLIPOP_UNLOCK_LVL;
		ChacoPlusEnabled = unlocked >= StoreManager.CHACOPLUS_UNLOCK_LVL;
		ChacoGridEnabled = unlocked >= StoreManager.GRID_UNLOCK_LVL;
		MagicStickEnabled = unlocked >= StoreManager.MAGIC_UNLOCK_LVL;
		FreeSwitchEnabled = unlocked >= StoreManager.SWAP_UNLOCK_LVL;
		RocketHEnabled = true;
		RocketVEnabled = true;
		ColorChangerEnabled = true;
		purchaseConform.SetActive(false);
	}

	/// <summary>
	/// Keeps the buttons' places, which ExtraPack (awake by now) holds.
	/// </summary>
	void Start() {
		normPositions = new Vector3[ExtraPack.mee.specialPacks_btns.Length];
		for (int i = 0; i < normPositions.Length; i++)
			normPositions[i] = ExtraPack.mee.specialPacks_btns[i].transform.localPosition;
	}

	/// <summary>
	/// Raises the button named name (a StoreManager booster name).
	/// </summary>
	public void HiLightIcon(string name) {
		for (int i = 0; i < normPositions.Length; i++)
			if (ExtraPack.mee.specialPacks_btns[i].name == name)
				ExtraPack.mee.specialPacks_btns[i].transform.localPosition = normPositions[i] + Vector3.up * hiLightRise;
	}

	public void HiLightDownToNorm() {
		for (int i = 0; i < normPositions.Length; i++)
			ExtraPack.mee.specialPacks_btns[i].transform.localPosition = normPositions[i];
	}

	/// <summary>
	/// Shows the confirm popup with picture n; its confirm button buys through
	/// Extrapack_btns.ConformPurchasesBooster.
	/// </summary>
	public void ShowPurchaseConform(int n) {
		purchasePicture.sprite = purchasePictures[n];
		purchaseConform.SetActive(true);
	}

	public void HidePurchaseConform() {
		purchaseConform.SetActive(false);
	}
}
