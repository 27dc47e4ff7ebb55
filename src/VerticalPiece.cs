/// <summary>
/// The vertical line gem (tag v_gem); its power clears the column.
/// </summary>
public class VerticalPiece : PieceDefinition {
	public static VerticalPiece mee;

	void Awake() {
		mee = this;
	}

	public void doVerticalPower(int[] pos) {
		for (int y = 0; y < gm.board.GetLength(1); y++)
			clearCell(pos[0], y);
	}
}
