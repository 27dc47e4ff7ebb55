using UnityEngine;

/// <summary>
/// The board's shuffle effect. Instance is the scene's one, or a new one on a new GameObject when
/// the scene has none; Reset puts it back to idle.
/// </summary>
public class ShuffleAnimation : MonoBehaviour {

	private static ShuffleAnimation _instance;

	public static ShuffleAnimation Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<ShuffleAnimation>();
			}

			if (_instance == null)
			{
				GameObject go = new GameObject();
				_instance = go.AddComponent<ShuffleAnimation>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Stops its tweens and hides it.
	/// </summary>
	public void Reset () {
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
}
