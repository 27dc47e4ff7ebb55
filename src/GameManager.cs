using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the board of the current level and swaps its pieces. Cell (x, y) sits x * size right
/// of and y * size above this object, y = 0 the bottom row; tiles at z 0, pieces at z -1, frost
/// overlays at z -2.
/// </summary>
public class GameManager : MonoBehaviour {
	/// <summary>
	/// While true the pieces ignore input. Static, so a new board clears it in Awake.
	/// </summary>
	public static bool gamePaused = false;
	public BoardType boardType = BoardType.Square;
	/// <summary>
	/// Indexed by piece kind: 0 plain, 1 horizontal, 2 vertical, 3 bomb, 4 special five, 5 treasure.
	/// </summary>
	public PieceDefinition[] pieceTypes;
	public Board[,] board;
	public float size = 5f;
	/// <summary>
	/// The tile prefab every cell gets, and the overlay prefab a frost cell gets on top.
	/// </summary>
	public GameObject panelTile;
	public GameObject frostCover;
	public BoardSounds audioScript;
	public GameObject selecetedcandyobj;

	static string[] kindTags = {"Untagged", "h_gem", "v_gem", "zpow_gem", "specialFive", "treasure"};
	/// <summary>
	/// Indexed by panel code: 0 plain, 1 rock, 2 locked, 3 shaded, 4 frost.
	/// </summary>
	static PanelDefinition[] panelKinds = {new PanelDefinition(), new RockPanel(), new LockedPanel(), new ShadedPanel(), new FrostPanel()};

	void Awake() {
		gamePaused = false;
		List<int>[] pieces = BalaLevelParserXML.getMyBoardColumnsData(1);
		List<int>[] panels = BalaLevelParserXML.getMyBoardColumnsData(2);
		board = new Board[pieces.Length, pieces[0].Count];
		for (int x = 0; x < board.GetLength(0); x++) {
			for (int y = 0; y < board.GetLength(1); y++) {
				board[x, y] = new Board();
				board[x, y].panel = newPanel(x, y, panels[x][y]);
				// A piece code is 10 * kind + colour + 1; 0 leaves the cell empty.
				int code = pieces[x][y] - 1;
				if (code >= 0)
					newPiece(x, y, code / 10, (code / 10 == 5) ? -1 : code % 10);
			}
		}
		for (int x = 0; x < board.GetLength(0); x++) {
			for (int y = 0; y < board.GetLength(1); y++) {
				if (x > 0) board[x, y].allNeighbourBoards.Add(board[x - 1, y]);
				if (x < board.GetLength(0) - 1) board[x, y].allNeighbourBoards.Add(board[x + 1, y]);
				if (y > 0) board[x, y].allNeighbourBoards.Add(board[x, y - 1]);
				if (y < board.GetLength(1) - 1) board[x, y].allNeighbourBoards.Add(board[x, y + 1]);
			}
		}
		JMFRelay.dropSelection();
	}

	BoardPanel newPanel(int x, int y, int code) {
		BoardPanel panel = new BoardPanel();
		panel.pnd = panelKinds[code];
		panel.backPanel = place((GameObject)Instantiate(panelTile), x, y, 0);
		panel.backPanel.AddComponent<PanelTracker>().arrayRef = new int[] {x, y};
		panel.backPanel.SetActive(true);
		if (panel.pnd is FrostPanel) {
			panel.frontPanel = place((GameObject)Instantiate(frostCover), x, y, -2);
			panel.frontPanel.tag = "Frost";
			panel.frontPanel.SetActive(true);
		}
		return panel;
	}

	/// <summary>
	/// Puts a new piece of that kind and colour (-1: none) in cell (x, y); a kind with one skin
	/// wears it in every colour.
	/// </summary>
	public void newPiece(int x, int y, int kind, int colour) {
		GamePiece piece = new GamePiece();
		piece.pd = pieceTypes[kind];
		piece.slotNum = colour;
		piece.master = board[x, y];
		piece.thisPiece = place((GameObject)Instantiate(piece.pd.skin[(colour < 0 || piece.pd.skin.Length == 1) ? 0 : colour]), x, y, -1);
		piece.thisPiece.tag = kindTags[kind];
		piece.thisPiece.AddComponent<BoxCollider>();
		piece.thisPiece.AddComponent<PieceTracker>().arrayRef = new int[] {x, y};
		piece.thisPiece.SetActive(true);
		board[x, y].piece = piece;
		board[x, y].pd = piece.pd;
	}

	GameObject place(GameObject go, int x, int y, float z) {
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(x * size, y * size, z);
		return go;
	}

	public Board iBoard(int[] pos) {
		return board[pos[0], pos[1]];
	}

	/// <summary>
	/// Swaps the pieces of two cells. A swap that puts neither piece in a line of three or more of
	/// one colour is undone, unless ExtraPack.Switchfreely (the free switch booster) allows it
	/// once; the lines made are cleared.
	/// </summary>
	public void draggedFromHere(int[] from, int[] to) {
		Board a = iBoard(from);
		Board b = iBoard(to);
		if (a.piece == null || b.piece == null)
			return;
		swap(a, b);
		List<Board> lines = new List<Board>();
		addLines(from[0], from[1], lines);
		addLines(to[0], to[1], lines);
		if (lines.Count == 0 && !ExtraPack.Switchfreely) {
			swap(a, b);
			return;
		}
		ExtraPack.Switchfreely = false;
		foreach (Board cell in lines)
			cell.forceDestroyBox();
	}

	/// <summary>
	/// Each piece keeps its PieceTracker; the two swap places and arrayRef arrays.
	/// </summary>
	void swap(Board a, Board b) {
		GamePiece pa = a.piece;
		GamePiece pb = b.piece;
		Vector3 posA = pa.thisPiece.transform.position;
		pa.thisPiece.transform.position = pb.thisPiece.transform.position;
		pb.thisPiece.transform.position = posA;
		PieceTracker ta = pa.thisPiece.GetComponent<PieceTracker>();
		PieceTracker tb = pb.thisPiece.GetComponent<PieceTracker>();
		int[] refA = ta.arrayRef;
		ta.arrayRef = tb.arrayRef;
		tb.arrayRef = refA;
		a.piece = pb;
		b.piece = pa;
		pa.master = b;
		pb.master = a;
		a.pd = pb.pd;
		b.pd = pa.pd;
	}

	/// <summary>
	/// Adds the cells of the row and column runs of three or more through (x, y) that share its
	/// piece's colour.
	/// </summary>
	void addLines(int x, int y, List<Board> lines) {
		int colour = colourAt(x, y);
		if (colour < 0)
			return;
		int left = x, right = x, down = y, up = y;
		while (colourAt(left - 1, y) == colour) left--;
		while (colourAt(right + 1, y) == colour) right++;
		while (colourAt(x, down - 1) == colour) down--;
		while (colourAt(x, up + 1) == colour) up++;
		if (right - left >= 2)
			for (int i = left; i <= right; i++)
				if (!lines.Contains(board[i, y])) lines.Add(board[i, y]);
		if (up - down >= 2)
			for (int i = down; i <= up; i++)
				if (!lines.Contains(board[x, i])) lines.Add(board[x, i]);
	}

	int colourAt(int x, int y) {
		if (x < 0 || y < 0 || x >= board.GetLength(0) || y >= board.GetLength(1) || board[x, y].piece == null || board[x, y].piece.pd is SpecialFive)
			return -1;
		return board[x, y].piece.slotNum;
	}
}
