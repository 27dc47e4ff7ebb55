using UnityEngine;

/// <summary>
/// The friends' score slider on the pre-level board, scrolled through its own camera.
/// </summary>
public class SliderControlHorizontal : MonoBehaviour {

	public static SliderControlHorizontal mee;
	public Camera ScrollCamera;

	/// <summary>
	/// The score scroller's y when scores load; set before each load.
	/// </summary>
	public static float ScoreScrollerY;

	/// <summary>
	/// Switches the scroll camera's GameObject on or off.
	/// </summary>
	public bool IsScrollCameraActive
	{
		get
		{
			return ScrollCamera.gameObject.activeSelf;
		}
		set
		{
			ScrollCamera.gameObject.SetActive(value);
		}
	}

	void Awake () {
		mee = this;
	}

	public void HideMe () {
		gameObject.SetActive(false);
	}
}
