using UnityEngine;

/// <summary>
/// Shows which pre-level boosters are selected. Each Show/Deselect pair sets its booster's flag in
/// StoreManager (ColorBomb is booster 1, HR_Power booster 3, VR_Power booster 2, as BoosterPanel
/// pairs them) and switches that booster's selected mark. Each frame the marks follow the flags, so
/// a flag cleared elsewhere (TargetBoard.MoveTarget, HideTarget) hides its mark.
/// </summary>
public class SelectedBoosterAnim : MonoBehaviour {

	public GameObject ColorBoosterMark;
	public GameObject HorizontalPowerMark;
	public GameObject VerticlePowerMark;

	public static SelectedBoosterAnim obj;

	void Awake () {
		obj = this;
		// The selection flags start at 0, so the marks start hidden.
		ColorBoosterMark.SetActive(false);
		HorizontalPowerMark.SetActive(false);
		VerticlePowerMark.SetActive(false);
	}

	void Update () {
		ColorBoosterMark.SetActive(StoreManager.isBooster1_selected >= 1);
		HorizontalPowerMark.SetActive(StoreManager.isBooster3_selected >= 1);
		VerticlePowerMark.SetActive(StoreManager.isBooster2_selected >= 1);
	}

	public void ShowColorBooster () {
		StoreManager.isBooster1_selected = 1;
		ColorBoosterMark.SetActive(true);
	}

	public void DeslectColorBooster () {
		StoreManager.isBooster1_selected = 0;
		ColorBoosterMark.SetActive(false);
	}

	public void ShowHorizontalPower () {
		StoreManager.isBooster3_selected = 1;
		HorizontalPowerMark.SetActive(true);
	}

	public void DeselectHorizontalPower () {
		StoreManager.isBooster3_selected = 0;
		HorizontalPowerMark.SetActive(false);
	}

	public void ShowVerticlePower () {
		StoreManager.isBooster2_selected = 1;
		VerticlePowerMark.SetActive(true);
	}

	public void DeselectVerticlePower () {
		StoreManager.isBooster2_selected = 0;
		VerticlePowerMark.SetActive(false);
	}
}
