// The start: registers the scenes, loads the title screen and runs frames with a short scripted
// input (tap Play, tap level 1, Play, one swap, one booster), printing after each step what the
// screen would show.
using System;
using UnityEngine;

public static class Program
{
	const float Step = 1 / 30f;

	public static void Main()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(1);
		Debug.quiet = true;
		Scenes.Register();
		Engine.Load(Scenes.Title);
		Show("title screen");
		Engine.Run(5.5f);
		Show("title, intro done");

		// MenuUI raycasts the press; the map comes through the Loading scene.
		Input.Press(GameObject.Find("play_btn").transform.position);
		if (WaitFor(Scenes.LevelSelection, 10))
		{
			Engine.Run(1);
			Show("tap Play: level map");

			Engine.Tap(GameObject.Find("LVBtn1"));
			Engine.Run(1);
			Show("tap level 1: pre-level board");

			Engine.Tap(TargetBoard.obj.PlayButton);
			if (WaitFor(Scenes.InGame, 10))
			{
				Engine.Run(1.5f);
				Show("Play: level " + LoadThisLevel.lvlnum);

				// A drag from cell (3, 3) onto (2, 3); in level 1 this makes a line in both columns.
				GameObject from = Piece(3, 3), to = Piece(2, 3);
				from.SendMessage("OnMouseDown");
				to.SendMessage("OnMouseEnter");
				from.SendMessage("OnMouseUp");
				Engine.Run(1);
				Show("swap (3,3) with (2,3)");

				// The horizontal rocket, then a tap on a piece of the bottom row.
				Engine.Tap(GameObject.Find(StoreManager.ROCKET_H));
				Engine.Tap(Piece(0, 0));
				Engine.Run(1);
				Show("booster: horizontal rocket on (0,0)");
			}
		}

		Console.WriteLine();
		Console.WriteLine(Engine.errors.Count + " script error(s)");
		foreach (Exception e in Engine.errors) Console.WriteLine(e);
		lock (Debug.lines)
			foreach (string line in Debug.lines)
				if (line.StartsWith("Error: ") && !Engine.errors.Exists(e => line.StartsWith("Error: " + e.GetType().Name + ": ")))
					Console.WriteLine(line);
	}

	/// <summary>Runs frames until the scene is loaded, showing the scenes passed on the way.</summary>
	static bool WaitFor(string scene, float seconds)
	{
		string shown = Application.loadedLevelName;
		for (float t = 0; t < seconds && Application.loadedLevelName != scene; t += Step)
		{
			Engine.Frame(Step);
			if (Application.loadedLevelName != shown && Application.loadedLevelName != scene)
				Show("on the way");
			shown = Application.loadedLevelName;
		}
		if (Application.loadedLevelName != scene) Console.WriteLine("!! " + scene + " did not load");
		return Application.loadedLevelName == scene;
	}

	static GameObject Piece(int x, int y)
	{
		return JMFUtils.gm.board[x, y].piece.thisPiece;
	}

	/// <summary>The scene, coins and lives, the active texts and, on the board, its colours (top row first).</summary>
	static void Show(string step)
	{
		Console.WriteLine();
		Console.WriteLine("== " + step + " ==");
		Console.WriteLine("scene " + Application.loadedLevelName + " | coins " + PlayerPrefs.GetInt(StoreManager.KEY_COINS) + " | lives " + StoreManager.NoOfLives);
		foreach (GameObject root in Scenes.roots)
			if (root)
				foreach (TextMesh text in root.GetComponentsInChildren<TextMesh>())
					if (!string.IsNullOrEmpty(text.text))
						Console.WriteLine("  " + (text.transform.parent ? text.transform.parent.name + "/" : "") + text.name + ": " + text.text);
		if (Application.loadedLevelName != Scenes.InGame) return;
		Board[,] board = JMFUtils.gm.board;
		Console.WriteLine("  board (colour per cell; S special five, T treasure, . empty):");
		for (int y = board.GetLength(1) - 1; y >= 0; y--)
		{
			string row = "   ";
			for (int x = 0; x < board.GetLength(0); x++)
			{
				GamePiece p = board[x, y].piece;
				row += " " + (p == null ? "." : p.thisPiece.tag == "specialFive" ? "S" : p.slotNum >= 0 ? p.slotNum.ToString() : "T");
			}
			Console.WriteLine(row);
		}
	}
}
