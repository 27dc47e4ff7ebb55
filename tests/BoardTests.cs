using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The board scene: the board, the booster bar, the eight boosters, the goal sets and the hints.</summary>
public class BoardTests : GameTest
{
	static readonly string[] Boosters = { StoreManager.LOLYPOP, StoreManager.MAGICBALL, StoreManager.ROCKET_H, StoreManager.ROCKET_V,
		StoreManager.CHOCO_PLUS_PWR, StoreManager.FREESWITCH, StoreManager.CHOCOGRID, StoreManager.COLORCHANGER };

	/// <summary>
	/// Opens a level's board as Play does after the pre-level board showed it (its target colours
	/// kept), with levels up to 20 unlocked (every booster on) and the given stock (2 of each).
	/// </summary>
	static GameManager Open(int level, int[] stock = null, bool run = true)
	{
		BalaLevelParserXML.currentLevel = LoadThisLevel.lvlnum = level;
		BalaLevelParserXML.getMyBoardColumnsData(1);
		PreGameBoard.targetObjSkinIndexes.Clear();
		PreGameBoard.targetObjSkinIndexes.AddRange(BalaLevelParserXML.currentLevelVo.targetColours);
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 20);
		PlayerPrefsX.SetIntArray(StoreManager.inboosterkey, stock ?? Enumerable.Repeat(2, 8).ToArray());
		Load(Scenes.InGame);
		if (run) Engine.Run(1.5f);
		return JMFUtils.gm;
	}

	/// <summary>The draws start from this seed, one with which a colour changer's draw over the level's colours shows.</summary>
	const int SEED = 7;

	static GameObject P(int x, int y) { return JMFUtils.gm.board[x, y].piece.thisPiece; }
	static int[] Saved() { return PlayerPrefsX.GetIntArray(StoreManager.inboosterkey); }
	static string Label(int i) { return ExtraPack.mee.specialPacks_txt[i].text; }

	/// <summary>Each cell's piece by its prefab's name (colour and kind), "." where empty.</summary>
	static string[,] Cells()
	{
		Board[,] b = JMFUtils.gm.board;
		string[,] s = new string[b.GetLength(0), b.GetLength(1)];
		for (int x = 0; x < s.GetLength(0); x++)
			for (int y = 0; y < s.GetLength(1); y++)
				s[x, y] = b[x, y].piece == null ? "." : b[x, y].piece.thisPiece.name;
		return s;
	}

	/// <summary>Taps booster i on the bar, then the piece at (x, y) (the free switch drags it onto the piece above); runs 0.5 s.</summary>
	static void Use(int i, int x, int y)
	{
		GameObject piece = P(x, y), up = y + 1 < JMFUtils.gm.board.GetLength(1) ? P(x, y + 1) : null;
		Engine.Tap(GameObject.Find(Boosters[i]));
		piece.SendMessage("OnMouseDown");
		if (i == 5) up.SendMessage("OnMouseEnter");
		piece.SendMessage("OnMouseUp");
		piece.SendMessage("OnMouseUpAsButton");
		Engine.Run(0.5f);
	}

	/// <summary>
	/// Applies booster i to (x, y) of level 15 and checks every cell against what it clears there:
	/// by booster and the tapped piece's kind; the free switch swaps, the colour changer turns the
	/// tapped colour (White in the plain cases) into colour 2 (Black). The stock is spent and saved.
	/// </summary>
	static void Check(int i, int x, int y, Action meanwhile = null)
	{
		UnityEngine.Random.InitState(SEED);
		GameManager gm = Open(15);
		ExtraPack.ColorPowerNumber = 2;
		string tag = P(x, y).tag, colour = Scenes.Colours[Math.Max(0, gm.board[x, y].piece.slotNum)] + "_";
		string[,] before = Cells();
		Func<int, int, bool> isColour = (a, b) => before[a, b].StartsWith(colour);
		Func<Func<int, int, bool>, bool> anyColour = near =>
		{
			for (int a = 0; a < 9; a++)
				for (int b = 0; b < 9; b++)
					if (near(a, b) && isColour(a, b)) return true;
			return false;
		};
		Use(i, x, y);
		if (meanwhile != null) meanwhile();
		Engine.Run(3.5f);
		string[,] after = Cells();
		for (int a = 0; a < 9; a++)
			for (int b = 0; b < 9; b++)
			{
				int dx = Math.Abs(a - x), dy = Math.Abs(b - y);
				bool cleared =
					i == 0 ? dx + dy == 0 :
					i == 1 ? (tag == "h_gem" ? anyColour((p, q) => q == b) : tag == "v_gem" ? anyColour((p, q) => p == a)
						: tag == "zpow_gem" ? anyColour((p, q) => Math.Abs(p - a) < 2 && Math.Abs(q - b) < 2)
						: tag == "specialFive" || isColour(a, b)) :
					i == 2 ? dy == 0 : i == 3 ? dx == 0 : i == 4 ? dx * dy == 0 :
					i == 6 ? (tag == "specialFive" ? anyColour((p, q) => Math.Abs(p - a) < 2 && Math.Abs(q - b) < 2) : tag == "h_gem" ? dy < 2 : tag == "v_gem" ? dx < 2 : tag == "zpow_gem" ? Math.Max(dx, dy) < 3 : Math.Max(dx, dy) < 2) :
					false;
				string want = cleared ? "." : i == 5 && dx == 0 && (b == y || b == y + 1) ? before[x, 2 * y + 1 - b]
					: i == 7 && isColour(a, b) ? before[a, b].Replace(colour, "Black_") : before[a, b];
				Assert.True(want == after[a, b], "cell " + a + "," + b + ": " + after[a, b] + ", not " + want);
			}
		Assert.Equal(1, Saved()[i]);
		Assert.Equal("1", Label(i));
		// Spent, the booster is let go: the bar is back to normal and a plain tap fires nothing.
		Assert.Equal("None", Extrapack_btns.selectedPowerIs);
		Assert.All(ExtraPack.mee.specialPacks_btns, button => Assert.Equal(0f, button.transform.localPosition.y));
		Board left = gm.board.Cast<Board>().FirstOrDefault(cell => cell.piece != null);
		if (left != null) Engine.Tap(left.piece.thisPiece);
		Engine.Run(0.5f);
		Assert.Equal(after, Cells());
		Assert.Equal(1, Saved()[i]);
		// The colour changer has drawn its next colour, one of the level's.
		if (i == 7) Assert.NotNull(ExtraPack.mee.colorchangerPwr.GetComponent<SpriteRenderer>().sprite);
		if (i == 7) Assert.InRange(ExtraPack.ColorPowerNumber, 0, BalaLevelParserXML.currentLevelVo.activeCandyNums - 1);
		NoScriptErrors();
	}

	[Fact]
	public void Board_BuiltFromLevel_DragKeepsLine_TapSwapUndone()
	{
		string[] kinds = { "", "_H", "_V", "_Bomb" }, tags = { "Untagged", "h_gem", "v_gem", "zpow_gem", "specialFive", "treasure" };
		Type[] panels = { typeof(PanelDefinition), typeof(RockPanel), typeof(LockedPanel), typeof(ShadedPanel), typeof(FrostPanel) };
		GameManager gm = null;
		foreach (int level in new[] { 11, 13, 15 })
		{
			gm = Open(level);
			Func<string, int[][]> rows = board => BalaLevelParserXML.xmlDoc.SelectSingleNode("/levels/level[@id='" + level + "']/" + board)
				.InnerText.Trim().Split('\n').Select(r => r.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(int.Parse).ToArray()).ToArray();
			int[][] pieces = rows("pieces"), tiles = rows("panels");
			int w = pieces[0].Length, h = pieces.Length;
			Assert.Equal(new[] { w, h }, new[] { gm.board.GetLength(0), gm.board.GetLength(1) });
			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
				{
					Board cell = gm.board[x, y];
					int code = pieces[h - 1 - y][x] - 1, kind = code / 10, panel = tiles[h - 1 - y][x];
					Assert.Equal(code < 0 ? "." : kind == 4 ? "SpecialFive(Clone)" : kind == 5 ? "Treasure(Clone)"
						: Scenes.Colours[code % 10] + "_Gem" + kinds[kind] + "(Clone)", Cells()[x, y]);
					if (code >= 0) Assert.Equal(tags[kind], cell.piece.thisPiece.tag);
					Assert.IsType(panels[panel], cell.panel.pnd);
					Assert.Equal(panel == 4, cell.panel.frontPanel && cell.panel.frontPanel.tag == "Frost");
				}
		}
		// Level 15: the drag of (2,2) onto (3,2) lines the piece up with (2,3) and (2,4); all three go.
		GameObject a = P(2, 2), b = P(3, 2);
		a.SendMessage("OnMouseDown");
		b.SendMessage("OnMouseEnter");
		a.SendMessage("OnMouseUp");
		Engine.Frame(1 / 30f);
		Assert.Equal(a, P(3, 2));
		Assert.False(b.activeSelf);
		Assert.True(gm.board[2, 2].piece == null && gm.board[2, 3].piece == null && gm.board[2, 4].piece == null);
		// Tapping (1,3) then (1,4) swaps them, makes no line, and is undone.
		GameObject c = P(1, 3), d = P(1, 4);
		Vector3 at = c.transform.position;
		Engine.Tap(c);
		Assert.True(gm.selecetedcandyobj.activeSelf);
		Engine.Tap(d);
		Assert.True(P(1, 3) == c && P(1, 4) == d && c.transform.position == at);
		Assert.False(gm.selecetedcandyobj.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void BoosterBar_SelectDeselect_ConfirmBuy()
	{
		Load(Scenes.Title);
		Open(15, new[] { 2, 0, 0, 0, 0, 0, 0, 0 });
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 150);
		Assert.Equal("2 + + + + + + +", string.Join(" ", Enumerable.Range(0, 8).Select(Label)));
		Transform lolly = GameObject.Find(StoreManager.LOLYPOP).transform;
		Engine.Tap(lolly.gameObject);
		Assert.Equal(1f, lolly.localPosition.y);
		Engine.Tap(lolly.gameObject);
		Assert.Equal(0f, lolly.localPosition.y);
		GameObject confirm = BoosterStrip.obj.purchaseConform;
		Assert.False(confirm.activeSelf);
		// None owned: the confirm shows; confirming buys 3 for 100 coins.
		Engine.Tap(GameObject.Find(StoreManager.MAGICBALL));
		Assert.True(confirm.activeSelf);
		Engine.Tap(GameObject.Find("ConfirmBtn"));
		Assert.False(confirm.activeSelf);
		Assert.Equal("50", GameObject.Find("totalcoins").GetComponent<TextMesh>().text);
		Assert.Equal("3", Label(1));
		Assert.Equal(3, Saved()[1]);
		// 50 coins are too few: the store slides in and nothing is bought.
		Engine.Tap(GameObject.Find(StoreManager.CHOCOGRID));
		Engine.Tap(GameObject.Find("ConfirmBtn"));
		Engine.Run(1);
		Assert.Equal(0f, GameObject.Find("StorePage").transform.position.y, 3);
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal("+", Label(6));
		Assert.Equal(0, Saved()[6]);
		NoScriptErrors();
	}

	/// <summary>Each booster on the plain White piece at (1,3) of level 15; the free switch swaps it with (1,4).</summary>
	[Theory]
	[InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)]
	public void Booster_OnTappedPiece(int i)
	{
		Check(i, 1, 3, () =>
		{
			if (i == 0) Assert.True(BoosterStrip.obj.lolipopanim.activeSelf && GameObject.Find("lolipopanimeffect(Clone)"));
		});
		Assert.False(BoosterStrip.obj.lolipopanim.activeSelf);
	}

	/// <summary>The magic ball (1) and the chocogrid (6) on level 15's h_gem (2,6), v_gem (6,6), bomb (4,4), special five (4,2, White).</summary>
	[Theory]
	[InlineData(1, 2, 6)] [InlineData(1, 6, 6)] [InlineData(1, 4, 4)] [InlineData(1, 4, 2)]
	[InlineData(6, 2, 6)] [InlineData(6, 6, 6)] [InlineData(6, 4, 4)] [InlineData(6, 4, 2)]
	public void Booster_OnSpecialPiece(int i, int x, int y)
	{
		Check(i, x, y);
	}

	/// <summary>The lollipop (0) or the chocoplus (4) on level 15's one treasure (4,8).</summary>
	[Theory]
	[InlineData(0)] [InlineData(4)]
	public void TreasureTaken_FinishesLevel(int i)
	{
		GameManager gm = Open(15);
		Use(i, 4, 8);
		Engine.Run(1);
		Assert.Null(gm.board[4, 8].piece);
		// The level is won: the bar ignores taps and the complete popup follows the run-off.
		Engine.Tap(GameObject.Find(StoreManager.ROCKET_H));
		Assert.Equal(0f, GameObject.Find(StoreManager.ROCKET_H).transform.localPosition.y);
		Engine.Run(3);
		Assert.True(PopUpNavigator.obj.levelComplete.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void FrostAndLock_Refuse_PanelHitBreaks()
	{
		GameManager gm = Open(11);
		string[,] before = Cells();
		Use(7, 1, 6);
		foreach (int i in new[] { 1, 4, 6, 7 }) Use(i, 0, 1);
		Engine.Run(4);
		Assert.Equal(before, Cells());
		Assert.Equal(Enumerable.Repeat(2, 8), Saved());
		Assert.Equal(1f, GameObject.Find(StoreManager.COLORCHANGER).transform.localPosition.y);
		// The magic ball breaks the lock to plain; a frost cell hit loses its cover and takes boosters.
		Use(1, 1, 6);
		Engine.Run(1);
		Assert.Equal(typeof(PanelDefinition), gm.board[1, 6].panel.pnd.GetType());
		GameObject cover = gm.board[0, 1].panel.frontPanel;
		gm.board[0, 1].panelHit();
		Engine.Frame(1 / 30f);
		Assert.False(cover);
		Use(4, 0, 1);
		Engine.Run(1);
		Assert.Null(gm.board[0, 1].piece);
		Assert.Equal(new[] { 2, 1, 2, 2, 1, 2, 2, 2 }, Saved());
		NoScriptErrors();
	}

	[Fact]
	public void GoalSets_Placed_Hit_Cleared_LevelComplete()
	{
		// Level 8: the score goal and the shaded panels share set 6, shown once in the first slot.
		Open(8);
		PlayAreaController area = PlayAreaController.mee;
		Assert.Equal(new[] { 42f, 64f, 84f }, new[] { 6, 0, 3 }.Select(n => area.targetSets[n].set.transform.position.x));
		Assert.Equal(3, area.textLabels.Count(l => l.activeSelf));
		Open(15);
		area = PlayAreaController.mee;
		int[] goals = { 6, 0, 8, 10, 7 };
		float[] xs = { 42, 64, 84, 104, 124 };
		for (int s = 0; s < 11; s++)
		{
			int slot = Array.IndexOf(goals, s);
			Assert.Equal(slot >= 0, area.targetSets[s].set.activeSelf);
			if (slot >= 0) Assert.Equal(xs[slot], area.targetSets[s].set.transform.position.x);
		}
		Assert.All(area.textLabels, l => Assert.True(l.activeSelf));
		Animator pet = area.targetSets[8].character.GetComponent<Animator>();
		Material flashed = area.targetSets[8].targetMetrial;
		flashed.color = new Color(0.2f, 0.4f, 0.6f);
		area.DamageSet(0, "Rock");
		Assert.Equal(1, pet.GetInteger("AnimType"));
		Engine.Frame(1 / 30f);
		Assert.Equal(Color.white, flashed.color);
		Engine.Run(1.1f);
		Assert.Equal(0, pet.GetInteger("AnimType"));
		Assert.Equal(Color.grey, flashed.color);
		// The flash over, the set's own colour is back.
		Engine.Run(0.3f);
		Assert.Equal(new Color(0.2f, 0.4f, 0.6f), flashed.color);
		// The boxes go one after another; their holder stays.
		GameObject[] boxes = area.targetSets[8].boxes;
		area.destroySet(8);
		Engine.Run(0.15f);
		Assert.Equal(new[] { false, true, true }, boxes.Select(box => (bool)box));
		Engine.Run(0.1f);
		Assert.Equal(new[] { false, false, true }, boxes.Select(box => (bool)box));
		Engine.Run(0.1f);
		Assert.All(boxes, box => Assert.False(box));
		Assert.True(area.targetSets[8].targetBoxes);
		area.LFinishMoveCamera();
		Assert.True(area.PlayAreaFade.activeSelf);
		// The characters of the shown sets turn round, a half turn.
		Assert.Equal(180, area.targetSets[8].character.transform.eulerAngles.y, 3);
		Engine.Run(3.5f);
		Assert.False(area.PlayAreaFade.activeSelf);
		Assert.False(PopUpNavigator.obj.levelComplete.activeSelf);
		Engine.Run(1);
		Assert.True(PopUpNavigator.obj.levelComplete.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void GoalSetsOld_Placed_Hit_Cleared_LevelComplete()
	{
		Open(15);
		PlayAreaController_OLD old = null;
		Engine.Build(() =>
		{
			old = new GameObject("PlayAreaOld").AddComponent<PlayAreaController_OLD>();
			old.petRays = new GameObject("petRays");
			old.anim = old.gameObject.AddComponent<Animation>();
			old.PlayAreaFade = new GameObject("PlayAreaFade");
			old.fadeScreen = new GameObject("fadeScreen");
			old.boxes = new GameObject[0];
			old.textLabels = Enumerable.Range(0, 5).Select(n => new GameObject("label" + n)).ToArray();
			old.camWayPoints = Enumerable.Range(0, 3).Select(n =>
			{
				GameObject point = new GameObject("point" + n);
				point.transform.position = new Vector3(10 * n, 0, 0);
				return point;
			}).ToArray();
			old.pets = Enumerable.Range(0, 2).Select(n =>
			{
				GameObject pet = new GameObject("pet" + n);
				pet.transform.parent = new GameObject("holder" + n).transform;
				pet.AddComponent<Rigidbody>();
				return pet.AddComponent<Animator>();
			}).ToArray();
			old.collapsEffect = new GameObject("collapsEffect").AddComponent<ParticleSystem>();
			old.targetSets = new PlayAreaController_OLD.TargetSet[11];
			for (int s = 0; s < 11; s++)
			{
				GameObject set = new GameObject("set" + s), boxes = new GameObject("targetBoxes");
				boxes.transform.parent = set.transform;
				for (int n = 0; n < 3; n++) new GameObject("box" + n).transform.parent = boxes.transform;
				old.targetSets[s] = new PlayAreaController_OLD.TargetSet { set = set, targetBoxes = boxes, targetMetrial = new Material() };
			}
		});
		// Level 15's five goals in this controller's order: score, colour 0, treasure, rock, frost.
		int[] goals = { 6, 0, 7, 8, 10 };
		for (int s = 0; s < 11; s++) Assert.Equal(goals.Contains(s), old.targetSets[s].set.activeSelf);
		Assert.Equal(new[] { 42f, 64f, 84f, 104f, 124f }, goals.Select(s => old.targetSets[s].set.transform.position.x));
		Assert.All(old.textLabels, l => Assert.True(l.activeSelf));
		old.DamageSet(0, "White_Gem");
		Engine.Frame(1 / 30f);
		Assert.Equal(Color.white, old.targetSets[0].targetMetrial.color);
		old.destroySet(0);
		Engine.Run(1);
		Assert.Equal(0, old.targetSets[0].set.transform.childCount);
		// Each camera move jumps the next pet to the next way point.
		for (int n = 1; n <= 2; n++)
		{
			old.moveCameraOld2();
			Engine.Run(7);
			Assert.Equal(old.camWayPoints[n].transform.position, old.pets[n - 1].transform.parent.position);
		}
		old.LFinishMoveCamera();
		Assert.True(old.PlayAreaFade.activeSelf);
		Engine.Run(4.5f);
		Assert.False(old.PlayAreaFade.activeSelf);
		Assert.True(PopUpNavigator.obj.levelComplete.activeSelf);
		NoScriptErrors();
	}

	/// <summary>
	/// Hints at scene start: the cells (xy) whose pieces come forward to z -6 and whose tiles go to
	/// z -2, each with a new collider; all others stay (pieces z -1, tiles z 0).
	/// </summary>
	[Theory]
	[InlineData(1, 1, "22 23 33 24", "")]
	[InlineData(10, 1, "21 32 33 31", "21 32 31")]
	[InlineData(4, 71, "", "")]
	public void TutorialHints(int level, int help, string pieces, string tiles)
	{
		GameManager gm = Open(level, run: false);
		Func<Board, GameObject> piece = b => b.piece.thisPiece, tile = b => b.panel.backPanel;
		var colliders = gm.board.Cast<Board>().Where(b => b.piece != null)
			.SelectMany(b => new[] { piece(b), tile(b) }).ToDictionary(o => o, o => o.GetComponent<Collider>());
		Engine.Frame(1 / 30f);
		Assert.Equal(help, NewUserHelp.CurrenthelpNumber);
		for (int x = 0; x < gm.board.GetLength(0); x++)
			for (int y = 0; y < gm.board.GetLength(1); y++)
				foreach (var (get, list, z, rest) in new[] { (piece, pieces, -6f, -1f), (tile, tiles, -2f, 0f) })
					if (gm.board[x, y].piece != null)
				{
					GameObject o = get(gm.board[x, y]);
					bool lit = list.Split(' ').Contains("" + x + y);
					Assert.Equal(lit ? z : rest, o.transform.position.z);
					Assert.Equal(lit, !colliders[o]);
					Assert.True(o.GetComponent<BoxCollider>());
				}
		NoScriptErrors();
	}
}
