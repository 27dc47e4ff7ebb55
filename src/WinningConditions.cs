using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks the level's treasure goal and ends the level once enough treasures are collected.
/// </summary>
public class WinningConditions : MonoBehaviour {
	/// <summary>
	/// Set once the level is won; the booster buttons ignore taps from then on.
	/// </summary>
	public static bool islevelfinish;
	public static WinningConditions obj;
	public List<GamePiece> treasureList = new List<GamePiece>();
	public int treasuresCollected;

	void Awake() {
		obj = this;
		islevelfinish = false;
	}

	/// <summary>
	/// The board is built in GameManager.Awake, so its treasures are there by now.
	/// </summary>
	void Start() {
		foreach (Board cell in JMFUtils.gm.board)
			if (cell.piece != null && cell.piece.thisPiece.tag == "treasure")
				treasureList.Add(cell.piece);
	}

	/// <summary>
	/// Called after treasuresCollected has gone up: shows the hit on the treasure goal and, the
	/// first time the level's treasuresCount is reached, finishes the level with the run-off.
	/// </summary>
	public void treasureCollectionDone() {
		bool finished = !islevelfinish && treasuresCollected >= BalaLevelParserXML.currentLevelVo.treasuresCount;
		if (finished)
			islevelfinish = true;
		if (PlayAreaController.mee) {
			PlayAreaController.mee.DamageSet(0, "Treasure");
			if (finished)
				PlayAreaController.mee.LFinishMoveCamera();
		}
	}
}
