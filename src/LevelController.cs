using UnityEngine;

/// <summary>
/// The level map's controller. When the map opens the drum turns by itself towards the ring that
/// holds CurveLoop.StandOnLevel and stops there (or where CurveLoop.RotateAuto calls
/// StopRotation). Awake stores the newest instance in the static obj.
/// </summary>
public class LevelController : MonoBehaviour {

	/// <summary>
	/// The levels on the map; also the length of the HighScore and stars data.
	/// </summary>
	public const int TOTAL_LEVELS = 15;

	/// <summary>
	/// Set by CurveLoop: true from a press, false once the drum is dragged. Level buttons act only
	/// while it is true.
	/// </summary>
	public static bool readyToClick = true;

	public static LevelController obj;

	/// <summary>
	/// Set by InitializeParseUser after a cloud merge, possibly from a task thread. The next Update
	/// takes the unlocked level into CurveLoop.StandOnLevel and clears it.
	/// </summary>
	public bool unlockLvlsWithFB;

	/// <summary>
	/// Degrees a second of the automatic turn.
	/// </summary>
	const float TURN_SPEED = 180f;

	bool rotating = true;

	void Awake()
	{
		obj = this;
		// A first run has no unlocked level yet: this saves level 1 as unlocked and the zeroed best
		// scores.
		StoreManager.SetPrefs();
		// The first ring to start on this visit starts the numbering afresh; each ring numbers its own buttons.
		LevelManager.firstTimeOnly = true;
	}

	void Update()
	{
		if (unlockLvlsWithFB)
		{
			CurveLoop.StandOnLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
			unlockLvlsWithFB = false;
		}

		if (!rotating)
			return;

		CurveLoop drum = CurveLoop.obj;
		int ring = RingOf(CurveLoop.StandOnLevel);
		// A ring comes into view from 180° or more and passes 0° at the front, so the turn ends
		// once the target ring reads below 90°, or at once when the drum already shows it.
		if ((drum.cindex >= ring) || ((drum.cindex + 1 == ring) && (drum.num_pieces[ring].transform.eulerAngles.z < 90)))
		{
			StopRotation();
			return;
		}
		drum.RotateAuto(TURN_SPEED * Time.deltaTime);
	}

	public void StopRotation()
	{
		rotating = false;
	}

	/// <summary>
	/// The drum piece whose level buttons hold the level, counting the buttons of the pieces before
	/// it as LevelManager numbers them; the last piece for a level beyond them all.
	/// </summary>
	int RingOf(int level)
	{
		int buttons = 0;
		for (int k = 0; k < CurveLoop.obj.num_pieces.Count; k++)
		{
			buttons += CurveLoop.obj.num_pieces[k].GetComponentsInChildren<LoadThisLevel>(true).Length;
			if (level <= buttons)
				return k;
		}
		return CurveLoop.obj.num_pieces.Count - 1;
	}
}
