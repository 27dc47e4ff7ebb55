using UnityEngine;

/// <summary>
/// The refill-lives popup. Hidden from Awake; each time it is activated it slides up into the
/// place the scene gave it and GetMoreLifeAnim shows its buttons; OnClose hides the buttons,
/// slides it 15 units down over 1 s and then hides it.
/// </summary>
public class lifesPopUI : MonoBehaviour {

	public static lifesPopUI mee;
	private Vector3 originalPos;

	void Awake () {
		mee = this;
		// Captured once, because OnClose moves the popup down and the next show must start from
		// the same spot.
		originalPos = transform.position;
		gameObject.SetActive(false);
	}

	void OnEnable () {
		transform.position = originalPos;
		iTween.MoveFrom(gameObject, iTween.Hash("y", -15, "time", 0.3f));
		GetMoreLifeAnim.obj.ShowLifePage();
	}

	public void OnClose () {
		GetMoreLifeAnim.obj.HideLifePage();
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y - 15, "time", 1, "delay", 0.3f));
		Invoke("HideTarget", 1);
	}

	void HideTarget () {
		gameObject.SetActive(false);
	}
}
