/// <summary>
/// The bomb gem (tag zpow_gem) and the bomb powers the boosters use.
/// </summary>
public class BombPiece : PieceDefinition {
	public static BombPiece mee;

	void Awake() {
		mee = this;
	}

	/// <summary>
	/// Clears the square of cells up to radius away: radius 1 is 3 by 3, 2 is 5 by 5.
	/// </summary>
	public void doBombPower(int[] pos, int radius) {
		for (int x = pos[0] - radius; x <= pos[0] + radius; x++)
			for (int y = pos[1] - radius; y <= pos[1] + radius; y++)
				clearCell(x, y);
	}

	/// <summary>
	/// Clears the three rows centred on pos.
	/// </summary>
	public void HorizontalBomb(int[] pos, int[] pos2) {
		for (int y = pos[1] - 1; y <= pos[1] + 1; y++)
			for (int x = 0; x < gm.board.GetLength(0); x++)
				clearCell(x, y);
	}

	/// <summary>
	/// Clears the three columns centred on pos.
	/// </summary>
	public void verticleBomb(int[] pos, int[] pos2) {
		for (int x = pos[0] - 1; x <= pos[0] + 1; x++)
			for (int y = 0; y < gm.board.GetLength(1); y++)
				clearCell(x, y);
	}

	/// <summary>
	/// Every piece of the colour of the piece at pos2 blows as a bomb of radius 1. A piece with no
	/// colour there (special five, treasure) blows nothing.
	/// </summary>
	public void DallelixBombFive(int[] pos, int[] pos2) {
		foreach (int[] cell in cellsOfColour(gm.board[pos2[0], pos2[1]].piece.slotNum))
			doBombPower(cell, 1);
	}
}
