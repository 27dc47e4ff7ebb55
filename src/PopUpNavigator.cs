using UnityEngine;

/// <summary>
/// The board scene's popups: the shared black background, the coin store and the level-complete
/// popup.
/// </summary>
public class PopUpNavigator : MonoBehaviour {
	public static PopUpNavigator obj;
	public GameObject blackbg;
	/// <summary>
	/// The level-complete popup, left inactive until the level ends.
	/// </summary>
	public GameObject levelComplete;

	void Awake() {
		obj = this;
	}

	public void ShowPurchasePage() {
		gempPopUi.mee.showPopup();
	}

	public void DelayToShowLevelComplete() {
		Invoke("ShowLevelComplete", 1f);
	}

	void ShowLevelComplete() {
		levelComplete.SetActive(true);
	}
}
