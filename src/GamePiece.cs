using UnityEngine;

/// <summary>
/// A piece on the board. slotNum is its colour; -1 for the treasure, which has none. A special
/// five keeps the colour its level data gives, read when a booster hits it, but never joins a
/// line or a colour power.
/// </summary>
public class GamePiece {
	public GameObject thisPiece;
	public Board master;
	public int slotNum;
	public PieceDefinition pd;
}
