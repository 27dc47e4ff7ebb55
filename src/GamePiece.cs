using UnityEngine;

/// <summary>
/// A piece on the board. slotNum is its colour; -1 for the kinds without one (special five,
/// treasure), which never join a line or a colour power.
/// </summary>
public class GamePiece {
	public GameObject thisPiece;
	public Board master;
	public int slotNum;
	public PieceDefinition pd;
}
