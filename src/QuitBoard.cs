using UnityEngine;

/// <summary>
/// In-game quit prompt that ExitPage opens over a paused game. Hidden from Awake; showPopup
/// activates it after 0.1 s and it slides up into place; HideTarget hides it at once.
/// </summary>
public class QuitBoard : MonoBehaviour {

	public static QuitBoard obj;
	private Vector3 originalPos;

	void Awake () {
		obj = this;
		originalPos = transform.position;
		gameObject.SetActive(false);
	}

	void OnEnable () {
		transform.position = originalPos;
		iTween.MoveFrom(gameObject, iTween.Hash("y", -15, "time", 0.3f));
	}

	public void showPopup () {
		Invoke("activePop", 0.1f);
	}

	void activePop () {
		gameObject.SetActive(true);
	}

	public void HideTarget () {
		gameObject.SetActive(false);
	}
}
