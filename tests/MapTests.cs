/*
 * Drives the level-selection scene through the stub engine. Each test seeds PlayerPrefs, opens the
 * map with a given number of unlocked levels, and then feeds in drags and taps. It checks the drum
 * rings, the pre-level board, booster unlocks and purchases, and the hand-over to the game scene.
 * Map loads the title scene first only when no ListenerClass is alive, and it runs two seconds of
 * frames before any assertion. Every input takes effect only through the frames that Engine runs
 * afterwards.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>The level map: the drum, level buttons, the pre-level board, its boosters, Play.</summary>
public class MapTests : GameTest
{
	const float Dt = 1 / 30f;

	static void Map(int unlocked)
	{
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, unlocked);
		// The map comes after the title screen, which keeps the store's ListenerClass.
		if (!Object.FindObjectOfType<ListenerClass>()) Load(Scenes.Title);
		Load(Scenes.LevelSelection);
		Engine.Run(2);
	}
	/// <summary>
	/// Ring i is the i-th entry of the drum's piece list, and Z reads its angle wrapped to 0 to
	/// 360.
	/// </summary>
	static GameObject Ring(int i) { return CurveLoop.obj.num_pieces[i]; }
	static float Z(int i) { return Ring(i).transform.eulerAngles.z; }
	static string Text(GameObject go) { return go.GetComponent<TextMesh>().text; }

	/// <summary>Press, then up to n frames moving dy pixels a frame (until done), a still frame, release.</summary>
	static void Drag(float dy, int n, Func<bool> done = null)
	{
		// The drag starts wherever the pointer was left, so consecutive drags continue from the
		// last release point.
		Vector3 p = Input.mousePosition;
		Input.Press(p);
		Engine.Frame(Dt);
		// The done check runs before each move, so a drag stops as soon as the condition holds.
		// With n = 5 and dy = 50, the pointer ends 250 pixels above its start.
		for (int i = 0; i < n && (done == null || !done()); i++) { p.y += dy; Input.Move(p); Engine.Frame(Dt); }
		Engine.Frame(Dt);
		Input.Release(p);
		Engine.Frame(Dt);
	}

	[Fact]
	public void Drum()
	{
		Map(1);
		Drag(50, 5); // backwards on the first ring: held at 0°
		Assert.Equal(0, CurveLoop.obj.cindex);
		Assert.Equal(0, Z(0), 3);
		Assert.Equal(180, Z(1), 3);
		// Drags down for up to 60 frames of 100 pixels until the second ring becomes current. Ring
		// 0 then hides, and rings 1 and 2 show half a turn apart.
		Drag(-100, 60, () => CurveLoop.obj.cindex == 1);
		Assert.Equal(1, CurveLoop.obj.cindex);
		Assert.False(Ring(0).activeSelf);
		Assert.True(Ring(1).activeSelf && Ring(2).activeSelf);
		Assert.InRange(Z(1), 50, 100);
		Assert.Equal(Z(1) + 180, Z(2), 2);
		// the third ring numbers its buttons on from the second's
		Assert.Equal("L 21", Ring(2).GetComponentsInChildren<TextMesh>(true)[0].text);

		Map(13); // level 13 is on the second ring: the drum turns there by itself and stops
		float z = Z(1);
		Engine.Run(1);
		Assert.Equal(0, CurveLoop.obj.cindex);
		Assert.True(z < 90);
		// One more second leaves the angle unchanged, so the automatic turn has stopped rather
		// than still running.
		Assert.Equal(z, Z(1));

		Load(Scenes.LevelSelection); // the automatic turn pushed back past the start clamps and stops
		CurveLoop.obj.RotateAuto(-5);
		Engine.Run(1);
		Assert.Equal(0, Z(0), 3);
		Assert.Equal(180, Z(1), 3);
		NoScriptErrors();
	}

	[Fact]
	public void LevelButtonOpensItsBoard()
	{
		PlayerPrefs.SetInt(StoreManager.BOOSTER_KEY1, 1);
		// Level 12 shows stars one and two, matching the 2 in the twelfth place of this string.
		// Level 13, with 0 there, shows none.
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "333333333332300");
		Map(13);
		TargetBoard tb = TargetBoard.obj;
		Assert.Equal("L 1", GameObject.Find("LVBtn1").GetComponentInChildren<TextMesh>().text);
		Assert.Equal("L 11", GameObject.Find("LVBtn11").GetComponentInChildren<TextMesh>().text);
		// Level 16 is beyond the 13 unlocked levels, and its button's first child stays inactive.
		Assert.False(GameObject.Find("LVBtn16").transform.GetChild(0).gameObject.activeSelf);
		Click("LVBtn14"); // locked
		Assert.False(tb.LS_TargetBoard.activeSelf);
		Click("LVBtn12");
		Assert.True(tb.LS_TargetBoard.activeSelf && tb.levelno_text.activeInHierarchy);
		Assert.Equal("12", Text(tb.levelno_text));
		Assert.Equal("Score 2400", Text(tb.target_Score));
		Assert.True(tb.star1.activeSelf && tb.star2.activeSelf);
		Assert.False(tb.star3.activeSelf);
		Engine.Tap(tb.TB_Close);
		Engine.Run(1.1f);
		Assert.False(tb.LS_TargetBoard.activeSelf || tb.SelectBoosters.activeSelf);
		Click("LVBtn13"); // the newest level shows no stars; the booster slots are back
		Assert.Equal("13", Text(tb.levelno_text));
		Assert.False(tb.star1.activeSelf || tb.star2.activeSelf || tb.star3.activeSelf);
		// The booster slots appear only after half a second, by which time they are at full scale.
		Engine.Run(0.5f);
		Assert.True(tb.SelectBoosters.activeSelf);
		Assert.Equal(1, tb.SelectBoosters.transform.localScale.x, 3);
		Engine.Tap(tb.Booster1_Unlock);
		Assert.Equal(1, StoreManager.isBooster1_selected);
		NoScriptErrors();
	}

	[Fact]
	public void BoosterUnlocksAndCounts()
	{
		PlayerPrefs.SetInt(StoreManager.BOOSTER_KEY1, 2);
		PlayerPrefs.SetInt(StoreManager.BOOSTER_KEY3, 1);
		string[] keys = { LcAnim.booster1_unlock, LcAnim.booster2_unlock, LcAnim.booster3_unlock };
		foreach (int n in new[] { 4, 5, 10, 15 })
		{
			Map(n);
			TargetBoard tb = TargetBoard.obj;
			GameObject[] locks = { tb.Booster1_Lock, tb.Booster2_Lock, tb.Booster3_Lock };
			GameObject[] unlocks = { tb.Booster1_Unlock, tb.Booster2_Unlock, tb.Booster3_Unlock };
			GameObject[] plus = { tb.B_plus1, tb.B_plus2, tb.B_plus3 };
			for (int i = 0; i < 3; i++)
			{
				// Booster i opens from level 5(i+1): at level 4 none is open, at 5 the first, at
				// 10 two, and at 15 all three. An open slot also saves its unlock key.
				bool open = n >= 5 * (i + 1);
				Assert.Equal(!open, locks[i].activeSelf);
				Assert.Equal(open, unlocks[i].activeSelf);
				Assert.Equal(open, plus[i].activeSelf);
				Assert.Equal(open, PlayerPrefs.GetString(keys[i]) == "boosterunlocked");
			}
		}
		// ColorBomb 2, HR_Power (booster 3) 1, VR_Power (booster 2) none
		TargetBoard b = TargetBoard.obj;
		// Slot 2 shows booster 3's count of 1. Slot 3, with none owned, hides its count and shows
		// its plus image instead.
		Assert.Equal("2", Text(b.Booster1_plustext));
		Assert.Equal("1", Text(b.Booster2_plustext));
		Assert.True(b.Booster1_plustext.activeSelf && b.Booster2_plustext.activeSelf);
		Assert.False(b.Booster3_plustext.activeSelf || b.BS_PlusImg1.activeSelf || b.BS_PlusImg2.activeSelf);
		Assert.True(b.BS_PlusImg3.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void BoosterPanelSelectsOrBuys()
	{
		PlayerPrefs.SetInt(StoreManager.BOOSTER_KEY1, 1);
		Map(10);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 40);
		Click("LVBtn10");
		TargetBoard tb = TargetBoard.obj;
		BoosterPanel bp = BoosterPanel.obj;
		GameObject mark = SelectedBoosterAnim.obj.ColorBoosterMark;
		// ColorBomb is owned: a tap selects it, the next deselects it.
		Engine.Tap(tb.Booster1_Unlock);
		Assert.Equal(1, StoreManager.isBooster1_selected);
		Assert.True(mark.activeSelf);
		Engine.Tap(tb.Booster1_Unlock);
		Assert.Equal(0, StoreManager.isBooster1_selected);
		Assert.False(mark.activeSelf || bp.gameObject.activeSelf);

		// HR_Power is not: its tap clears every selection, marks too, and opens the panel.
		Engine.Tap(tb.Booster1_Unlock);
		Engine.Tap(tb.Booster2_Unlock);
		// One frame lets the panel open before it is checked.
		Engine.Frame(Dt);
		Assert.Equal(0, StoreManager.isBooster1_selected);
		Assert.False(mark.activeSelf);
		Assert.True(bp.gameObject.activeSelf && bp.booster3.activeSelf);
		Assert.Equal("STRIPED SHELL", Text(bp.boostername_title));
		Engine.Tap(bp.closebtn);
		Engine.Run(1.1f);
		Assert.False(bp.gameObject.activeSelf);
		Engine.Tap(tb.Booster2_Unlock);
		Engine.Tap(GameObject.Find("BuyButton"));
		Engine.Run(1.5f);
		// The purchase takes 25 coins, from 40 down to 15, and leaves three of booster 3, shown on
		// slot 2 and in the panel's coin total.
		Assert.Equal(15, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(3, StoreManager.GET_BOOSTER3_SAVED());
		Assert.Equal("3", Text(tb.Booster2_plustext));
		Assert.Equal("15", Text(bp.TotalCoins));
		Assert.False(bp.gameObject.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void PlaySpendsALifeAndLoadsTheBoard()
	{
		Map(1);
		// Cleared so the assertion sees only the skins this board records for level 1.
		PreGameBoard.targetObjSkinIndexes.Clear();
		Click("LVBtn1");
		Assert.Equal(new[] { 0 }, PreGameBoard.targetObjSkinIndexes);
		Assert.Equal(5, StoreManager.NoOfLives);
		Assert.False(PlayerPrefs.HasKey("CounterTime"));
		Engine.Tap(TargetBoard.obj.PlayButton);
		Assert.Equal(4, StoreManager.NoOfLives);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.True(PlayerPrefs.HasKey("CounterTime"));
		// One frame later the Loading scene is in, and RunUntil waits for the game scene. Level
		// 1's bottom row, read as six slot numbers from left to right, is fixed.
		Engine.Frame(Dt);
		Assert.Equal(Scenes.Loading, Application.loadedLevelName);
		RunUntil(() => Application.loadedLevelName == Scenes.InGame);
		Engine.Run(0.5f);
		string bottom = "";
		for (int x = 0; x < 6; x++) bottom += JMFUtils.gm.board[x, 0].piece.slotNum;
		Assert.Equal("320301", bottom); // level 1's bottom row
		NoScriptErrors();
	}

	// ---- rules ----

	[Fact]
	public void NoLivesShowsLifesPage()
	{
		PlayerPrefs.SetInt("GameLifes", 0);
		Map(1);
		Click("LVBtn1");
		// With no lives, the Play tap keeps the map and opens the lives page instead, leaving the
		// count at 0.
		Assert.False(TargetBoard.obj.LifesPage.activeSelf);
		Engine.Tap(TargetBoard.obj.PlayButton);
		Engine.Run(2);
		Assert.True(TargetBoard.obj.LifesPage.activeSelf);
		Assert.Equal(1, GameObject.Find("GetmorelifeBT").transform.localScale.x, 3);
		Assert.Equal(Scenes.LevelSelection, Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("GameLifes"));
		NoScriptErrors();
	}

	[Fact]
	public void TooFewCoinsOpensStore()
	{
		Map(5);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 20);
		GameObject store = gempPopUi.mee.gameObject;
		float y = store.transform.position.y;
		Click("LVBtn5");
		Engine.Tap(TargetBoard.obj.Booster1_Unlock);
		Engine.Tap(GameObject.Find("BuyButton"));
		Engine.Run(2.5f);
		Assert.Equal(20, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(0, StoreManager.GET_BOOSTER1_SAVED());
		Assert.False(BoosterPanel.obj.gameObject.activeSelf);
		// Failing to buy with 20 coins leaves the coins and stock unchanged, closes the panel and
		// raises the store by 15 units.
		Assert.Equal(y + 15, store.transform.position.y, 2);
		Assert.Equal(1, StorePageAnim.obj.BuyBtns[0].transform.localScale.x, 2);
		NoScriptErrors();
	}

	[Fact]
	public void DrumEndsAndSwapsBack()
	{
		Map(1);
		// Drags on until the second ring is current and the last ring reaches 40°, its end stop.
		Drag(-100, 60, () => CurveLoop.obj.cindex == 1 && Math.Abs(Z(2) - 40) < 0.01f);
		Drag(-100, 5); // held at the last ring's end
		Assert.Equal(1, CurveLoop.obj.cindex);
		Assert.Equal(40, Z(2), 2);
		Assert.Equal(220, Z(1), 2);
		Drag(100, 60, () => CurveLoop.obj.cindex == 0);
		Assert.Equal(0, CurveLoop.obj.cindex);
		Assert.True(Ring(0).activeSelf && Ring(1).activeSelf);
		Assert.False(Ring(2).activeSelf);
		// Dragging back makes ring 0 current again. Ring 2 hides, and ring 0 sits half a turn past
		// ring 1.
		Assert.Equal(Z(1) + 180, Z(0), 2);
		NoScriptErrors();
	}

	[Fact]
	public void DragDoesNotOpenLevel()
	{
		Map(1);
		// A single 30-pixel move counts as a drag, so the tap that follows must not open the
		// board.
		Drag(30, 1);
		Engine.Tap(GameObject.Find("LVBtn1"));
		Engine.Run(0.5f);
		Assert.False(TargetBoard.obj.LS_TargetBoard.activeSelf);
		NoScriptErrors();
	}
}
