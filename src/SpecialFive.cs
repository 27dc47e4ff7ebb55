using UnityEngine;
using System.Collections;

/// <summary>
/// The special five (tag specialFive) and the colour powers the boosters use. The delayed ones
/// run as coroutines on the GameManager's object.
/// </summary>
public class SpecialFive : PieceDefinition {
	public static SpecialFive mee;

	void Awake() {
		mee = this;
	}

	/// <summary>
	/// After delay, clears every piece of that colour.
	/// </summary>
	public void specialfive_powerup(int[] pos, Board master, int colour, float delay, bool flag) {
		StartCoroutine(later(delay, () => {
			foreach (int[] cell in cellsOfColour(colour))
				gm.iBoard(cell).forceDestroyBox();
		}));
	}

	/// <summary>
	/// After delay, each piece of that colour fires as the line gem that was hit: its row for an
	/// h_gem, else its column.
	/// </summary>
	public void specialfive_dallelix(int[] pos, Board master, int colour, float delay, bool flag) {
		bool row = master.piece.thisPiece.tag == "h_gem";
		StartCoroutine(later(delay, () => {
			foreach (int[] cell in cellsOfColour(colour)) {
				if (row)
					HorizontalPiece.mee.doHorizontalPower(cell);
				else
					VerticalPiece.mee.doVerticalPower(cell);
			}
		}));
	}

	public void BlastFullBoard(int[] pos) {
		foreach (Board b in gm.board)
			b.forceDestroyBox();
	}

	/// <summary>
	/// After delay, each piece of that colour is replaced by a piece of the same kind in colour
	/// ExtraPack.ColorPowerNumber, the colour shown when the booster was used.
	/// </summary>
	public void colorChange_cyviza(int[] pos, Board master, int colour, float delay, bool flag) {
		int newColour = ExtraPack.ColorPowerNumber;
		StartCoroutine(later(delay, () => {
			foreach (int[] cell in cellsOfColour(colour)) {
				int kind = System.Array.IndexOf(gm.pieceTypes, gm.iBoard(cell).piece.pd);
				gm.iBoard(cell).forceDestroyBox();
				gm.newPiece(cell[0], cell[1], kind, newColour);
			}
		}));
	}

	IEnumerator later(float delay, System.Action action) {
		yield return new WaitForSeconds(delay);
		action();
	}
}
