using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A kind of piece, on the GameManager's object: skin[i] is the prefab of colour i. The powers of
/// the kinds that have one sit in the subclasses, each reached through its static mee.
/// </summary>
public class PieceDefinition : MonoBehaviour {
	public GameObject[] skin;

	protected static GameManager gm {
		get { return JMFUtils.gm; }
	}

	/// <summary>
	/// Clears the piece in the cell; cells outside the board are skipped.
	/// </summary>
	protected static void clearCell(int x, int y) {
		if (x >= 0 && y >= 0 && x < gm.board.GetLength(0) && y < gm.board.GetLength(1))
			gm.board[x, y].forceDestroyBox();
	}

	/// <summary>
	/// The positions of the pieces of one colour, taken at the time of the call; a special five
	/// keeps its colour out of the colour powers.
	/// </summary>
	protected static List<int[]> cellsOfColour(int colour) {
		List<int[]> found = new List<int[]>();
		for (int x = 0; x < gm.board.GetLength(0); x++)
			for (int y = 0; y < gm.board.GetLength(1); y++)
				if (colour >= 0 && gm.board[x, y].piece != null && gm.board[x, y].piece.slotNum == colour && !(gm.board[x, y].piece.pd is SpecialFive))
					found.Add(new int[] {x, y});
		return found;
	}
}
