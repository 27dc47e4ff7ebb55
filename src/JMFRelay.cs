/// <summary>
/// Tap-tap swapping: a tap selects a piece, a tap on a neighbour of the selected piece swaps the
/// two, a tap elsewhere moves the selection. The selection mark is GameManager.selecetedcandyobj.
/// </summary>
public static class JMFRelay {
	static int[] selected;

	static GameManager gm {
		get { return JMFUtils.gm; }
	}

	public static void onPieceClick(int x, int y) {
		int[] here = new int[] {x, y};
		if (selected != null && gm.iBoard(selected).piece != null && gm.iBoard(selected).allNeighbourBoards.Contains(gm.iBoard(here))) {
			gm.draggedFromHere(selected, here);
			dropSelection();
			return;
		}
		selected = here;
		gm.selecetedcandyobj.transform.position = gm.iBoard(here).piece.thisPiece.transform.position + UnityEngine.Vector3.back;
		gm.selecetedcandyobj.SetActive(true);
	}

	/// <summary>
	/// A tap on a cell with no piece drops the selection.
	/// </summary>
	public static void onPanelClick(int x, int y) {
		if (gm.board[x, y].piece == null)
			dropSelection();
	}

	/// <summary>
	/// Also called by GameManager.Awake, so a new board starts with nothing selected.
	/// </summary>
	public static void dropSelection() {
		selected = null;
		gm.selecetedcandyobj.SetActive(false);
	}
}
