using UnityEngine;

/// <summary>
/// Front for the lives that LifeTimer reads and adds to; the count and the adding are CountTimer's
/// and StoreManager's.
/// </summary>
public class Buttonlives : MonoBehaviour {

	public static Buttonlives mee;
	public static int maxLifes = CountTimer.MAX_NO_OF_LIVES;

	public int lifes
	{
		get
		{
			return StoreManager.NoOfLives;
		}
	}

	void Awake () {
		mee = this;
	}

	public void addLife (int n) {
		CountTimer.Instance.AddLives(n);
	}
}
