using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One cell of the board: its panel and the piece on it (null once cleared).
/// </summary>
public class Board {
	public GamePiece piece;
	public BoardPanel panel;
	/// <summary>
	/// The definition of the cell's piece. Clearing the cell leaves it as it was, so a caller can
	/// still tell what kind of piece was just destroyed there.
	/// </summary>
	public PieceDefinition pd;
	/// <summary>
	/// The cells left, right, below and above, where the board has them.
	/// </summary>
	public List<Board> allNeighbourBoards = new List<Board>();

	/// <summary>
	/// The piece leaves the cell at once, hidden; its object goes 3 s later, once the calls its
	/// PieceTracker has pending (a booster's reset, the colour changer's next colour) have run.
	/// </summary>
	public void forceDestroyBox() {
		if (piece == null)
			return;
		piece.thisPiece.SetActive(false);
		Object.Destroy(piece.thisPiece, 3);
		piece = null;
	}

	/// <summary>
	/// A rock, locked, shaded or frost panel breaks back to a plain one; frost loses its overlay.
	/// </summary>
	public void panelHit() {
		if (panel.frontPanel)
			Object.Destroy(panel.frontPanel);
		panel.frontPanel = null;
		panel.pnd = new PanelDefinition();
	}
}
