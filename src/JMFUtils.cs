using UnityEngine;

/// <summary>
/// Board helpers: the scene's GameManager and the fitting of tiles to its cells.
/// </summary>
public class JMFUtils {
	/// <summary>
	/// The active GameManager, looked up on each use so a new scene's board is found; null
	/// where the scene has none.
	/// </summary>
	public static GameManager gm {
		get { return Object.FindObjectOfType<GameManager>(); }
	}

	/// <summary>
	/// Scales a one-unit tile to a square cell.
	/// </summary>
	public static void autoScale(GameObject go) {
		go.transform.localScale = new Vector3(gm.size, gm.size, 1);
	}

	/// <summary>
	/// Scales a one-unit hexagon tile so its flat sides span the cell; its corners reach
	/// 2 / sqrt(3) of the cell across.
	/// </summary>
	public static void autoScaleHexagon(GameObject go) {
		go.transform.localScale = new Vector3(gm.size * 1.1547f, gm.size, 1);
	}
}
