using UnityEngine;

/// <summary>
/// The coins label; showCoins writes the saved coins into the TextMesh on its object.
/// </summary>
public class gemsLable : MonoBehaviour {

	public static gemsLable mee;

	void Awake () {
		mee = this;
	}

	public void showCoins () {
		GetComponent<TextMesh>().text = StoreManager.SHOWCOINS().ToString();
	}
}
