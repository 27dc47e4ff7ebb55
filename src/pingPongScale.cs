using UnityEngine;

/// <summary>
/// While enabled, the object's scale swings to 1.1 times its size and back. It can sit disabled
/// until a script enables it (MenuUI does so after the play button's scale-in).
/// </summary>
public class pingPongScale : MonoBehaviour {

	private Vector3 baseScale;

	void OnEnable () {
		baseScale = transform.localScale;
		iTween.ScaleTo(gameObject, iTween.Hash("x", baseScale.x * 1.1f, "y", baseScale.y * 1.1f, "z", baseScale.z * 1.1f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}

	void OnDisable () {
		iTween.Stop(gameObject);
		transform.localScale = baseScale;
	}
}
