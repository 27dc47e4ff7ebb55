/// <summary>
/// The horizontal line gem (tag h_gem); its power clears the row.
/// </summary>
public class HorizontalPiece : PieceDefinition {
	public static HorizontalPiece mee;

	void Awake() {
		mee = this;
	}

	public void doHorizontalPower(int[] pos) {
		for (int x = 0; x < gm.board.GetLength(0); x++)
			clearCell(x, pos[1]);
	}
}
