/*
 * Drives scenes and components on the test Engine's clock and asserts on scale, position, alpha,
 * text and active state at chosen moments. The areas covered are the title, scene loading, audio
 * settings, store events, small effects, combo and star popups, map and in-game popups, and the
 * tutorial arrow. PlayerPrefs and static fields are set before Load, because the loaded scene
 * reads them while it starts. Singletons such as RPlayer.obj are read again after each Load, and
 * every test ends with NoScriptErrors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Title screen, scene loading, audio, store events, small effects, combo and star popups, popups, tutorial arrow.</summary>
public class TitleAndPopupTests : GameTest
{
	/// <summary>
	/// GameObject.Find sees only active objects, so the Assert.Null(F(...)) checks below pass
	/// whether the object was destroyed or only deactivated.
	/// </summary>
	static GameObject F(string name) { return GameObject.Find(name); }
	static float S(GameObject g) { return g.transform.localScale.x; }
	static float Y(GameObject g) { return g.transform.position.y; }
	/// <summary>
	/// Throws when the object has no SpriteRenderer, so call it only on sprite objects.
	/// </summary>
	static float A(GameObject g) { return g.GetComponent<SpriteRenderer>().color.a; }
	static void Level1()
	{
		// The chained assignment puts 1 into both level fields before the scene loads, so the
		// board, labels and popups all see level 1.
		BalaLevelParserXML.currentLevel = LoadThisLevel.lvlnum = 1;
		Load(Scenes.InGame);
		Engine.Run(0.2f);
	}

	[Fact]
	public void TitlePlay()
	{
		Load(Scenes.Title);
		GameObject play = F("play_btn");
		// The button grows in late: it is still under half size at 2.2 s and exactly 1 by 3.2 s.
		// The pulse component stays off until some time between 3.2 s and 5.2 s.
		Engine.Run(2.2f);
		Assert.True(S(play) < 0.5f);
		Engine.Run(1);
		Assert.Equal(1, S(play), 3);
		Assert.Equal(0, A(F("bg_patch")), 3);
		Assert.False(play.GetComponent<pingPongScale>().enabled);
		Engine.Run(2);
		Assert.True(play.GetComponent<pingPongScale>().enabled);
		Input.Press(play.transform.position);
		List<string> seen = new List<string> { Application.loadedLevelName };
		// Sixty frames of 1/30 s give two seconds of play, and a name is recorded only when it
		// changes. The list therefore shows each scene once, in order, and proves that no other
		// scene comes in between.
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame(1 / 30f);
			if (seen[seen.Count - 1] != Application.loadedLevelName) seen.Add(Application.loadedLevelName);
		}
		Assert.Equal(new[] { Scenes.Title, Scenes.Loading, Scenes.LevelSelection }, seen);
		NoScriptErrors();
	}

	[Fact]
	public void SceneLoads()
	{
		Load(Scenes.Title);
		// Loading by index and loading by name both pass through the Loading scene for at least
		// one 0.1 s frame before the target scene is active.
		LoadingScene.LoadScene(2);
		Engine.Frame(0.1f);
		Assert.Equal(Scenes.Loading, Application.loadedLevelName);
		Engine.Frame(0.1f);
		Assert.Equal(Scenes.LevelSelection, Application.loadedLevelName);
		LoadingScene.LoadScene(Scenes.Title);
		Engine.Run(0.2f, 0.1f);
		Assert.Equal(Scenes.Title, Application.loadedLevelName);

		TextMesh text = null;
		Engine.Build(() =>
		{
			loadRotater r = new GameObject("spinner").AddComponent<loadRotater>();
			r.bg = new GameObject("bg");
			r.loadingTxt = text = new GameObject("t").AddComponent<TextMesh>();
		});
		// The text is set as soon as the spinner is built, before any time runs.
		Assert.Equal("Loading.", text.text);
		string[] dots = { "Loading.", "Loading..", "Loading...", "Loading." };
		// At 0.9, 1.4, 1.9 and 2.4 s the text shows one, two, three and then one dot again, so a
		// dot is added every 0.5 s and the count wraps after three.
		Engine.Run(0.9f);
		foreach (string d in dots) { Assert.Equal(d, text.text); Engine.Run(0.5f); }
		NoScriptErrors();
	}

	[Fact]
	public void Audio()
	{
		// Music is switched off before Load, so the music source never starts on the title.
		PlayerPrefs.SetInt(SETTINGUTILS.KEY_MUSIC, 0);
		Load(Scenes.Title);
		RPlayer p = RPlayer.obj;
		Assert.False(p.MUSICSOURCE.isPlaying);
		p.PlayClip(1, 0);
		Assert.Same(p.soundclips[1], p.SOUNDSOURCE.clip);
		Assert.True(p.SOUNDSOURCE.isPlaying);
		// While clip 1 is still playing, a second request leaves clip 1 on the sound source
		// instead of replacing it.
		p.PlayClip(2, 0);
		Assert.Same(p.soundclips[1], p.SOUNDSOURCE.clip);

		PlayerPrefs.SetInt(SETTINGUTILS.KEY_MUSIC, 1);
		PlayerPrefs.SetInt(SETTINGUTILS.KEY_SOUND, 0);
		// The sound key of 0 is read by the new scene's player: its music plays, but PlayClip
		// starts nothing.
		Load(Scenes.LevelSelection);
		p = RPlayer.obj;
		Assert.Same(p.bg_music_clip, p.MUSICSOURCE.clip);
		Assert.True(p.MUSICSOURCE.isPlaying);
		p.PlayClip(0, 0);
		Assert.False(p.SOUNDSOURCE.isPlaying);
		Engine.Frame(0.1f);
		NoScriptErrors();
	}

	[Fact]
	public void StoreEvents()
	{
		Load(Scenes.Title);
		Load(Scenes.LevelSelection);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 321);
		// The event carries null, yet the label shows 321, so the handler reads the stored coin
		// count and not the payload.
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);
		Assert.Equal("321", F("totalcoins").GetComponent<TextMesh>().text);
		Level1();
		ExtraPack.powerPacks[2] = 7;
		// Slot 2 of powerPacks is the one shown under the StoreManager.ROCKET_H object when that
		// name is sent with the event.
		ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.ROCKET_H);
		Assert.Equal("7", F(StoreManager.ROCKET_H).transform.FindChild("count").GetComponent<TextMesh>().text);
		NoScriptErrors();
	}

	[Fact]
	public void SmallEffects()
	{
		string[] parts = { "BORDER_top_left", "BORDER_top_right", "BORDER_bottom_left", "BORDER_bottom_right", "Border_top", "Border_right", "Border_down", "Border_left", "Boxx" };
		BorderController border = null;
		ArrowPanelAnimation right = null, down = null;
		Animator anim = null;
		TestingElbelor pets = null;
		Engine.Build(() =>
		{
			border = new GameObject("tile").AddComponent<BorderController>();
			foreach (string n in parts) new GameObject(n).transform.parent = border.transform;
			right = new GameObject("r").AddComponent<ArrowPanelAnimation>();
			right.gameObject.AddComponent<SpriteRenderer>();
			down = new GameObject("d").AddComponent<ArrowPanelAnimation>();
			down.gameObject.AddComponent<SpriteRenderer>();
			down.front = down.backward = true;
			anim = new GameObject("fx").AddComponent<Animator>();
			anim.gameObject.AddComponent<SR_LifeSpan>();
			pets = new GameObject("pets").AddComponent<TestingElbelor>();
			pets.tex = pets.gameObject.AddComponent<TextMesh>();
			pets.pets = new List<GameObject>();
			for (int i = 0; i < 6; i++) { pets.pets.Add(new GameObject("pet" + i)); pets.pets[i].transform.position = new Vector3(i, 0, 0); }
		});
		Transform b = border.transform;
		// Every border piece starts hidden. RemoveUp then hides only the top edge and leaves the
		// left edge, the top-left curve and the box shown.
		foreach (string n in parts) Assert.False(b.FindChild(n).gameObject.activeSelf);
		border.ShowTop(); border.ShowLeft(); border.showTopLeftCurve(); border.ShowBox();
		border.RemoveUp();
		Assert.False(b.FindChild("Border_top").gameObject.activeSelf);
		Assert.True(b.FindChild("Border_left").gameObject.activeSelf && b.FindChild("BORDER_top_left").gameObject.activeSelf && b.FindChild("Boxx").gameObject.activeSelf);
		border.hideAll();
		Assert.False(b.FindChild("Boxx").gameObject.activeSelf);

		pets.SendMessage("PlacePetsRandomly");
		Engine.Run(2);
		// After 2 s the right arrow's offset is 2 and the down arrow's is -2. Both scroll 1 unit a
		// second, and setting the front and backward flags moves the scroll onto y in the negative
		// direction.
		Assert.Equal(2, right.GetComponent<Renderer>().material.mainTextureOffset.x, 2);
		Assert.Equal(-2, down.GetComponent<Renderer>().material.mainTextureOffset.y, 2);
		Assert.Equal("daodadadak\nSFKSJFLSFKL", pets.tex.text);
		HashSet<float> xs = new HashSet<float>();
		// The pets start at x 0 to 5. After placement all six must be active at six different x
		// values, so no two share a spot.
		foreach (GameObject p in pets.pets) { Assert.True(p.activeSelf); xs.Add(p.transform.position.x); }
		Assert.Equal(6, xs.Count);

		Assert.True(anim.GetBool("StartEffect"));
		anim.Play("Complete");
		Engine.Frame(0.1f);
		// Unity's overloaded == reports a destroyed object as null, so this shows that one frame
		// after "Complete" the effect object has been destroyed.
		Assert.True(anim == null);
		NoScriptErrors();
	}

	[Fact]
	public void ComboAndStar()
	{
		Level1();
		ComboPopUp combo = ComboPopUp.obj;
		// The popup and its sound on SOURCE3 appear on the first step of the coroutine, before any
		// time passes, and the popup is gone by 2.1 s.
		combo.StartCoroutine(combo.displayCombo(5));
		Assert.NotNull(F("Combo2(Clone)"));
		Assert.Same(RPlayer.obj.source3clips[0], RPlayer.obj.SOURCE3.clip);
		Engine.Run(2.1f);
		Assert.Null(F("Combo2(Clone)"));

		GameObject star = F("Star2"), fx = F("bar").transform.FindChild("effect").gameObject;
		bar.obj.ShowTwoStar();
		Engine.Run(0.2f);
		// Star2 first pops past scale 2 with the effect hidden. By 0.4 s the effect shows at the
		// star's x, by 0.9 s the star settles at 0.8, and by 1.4 s the effect is off.
		Assert.True(S(star) > 2 && !fx.activeSelf);
		Engine.Run(0.2f);
		Assert.True(fx.activeSelf);
		Assert.Equal(star.transform.position.x, fx.transform.position.x);
		Engine.Run(0.5f);
		Assert.Equal(0.8f, S(star), 3);
		Engine.Run(0.5f);
		Assert.False(fx.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void ComboRules()
	{
		Level1();
		ComboPopUp combo = ComboPopUp.obj;
		ComboPopUp.IsColorBombUsed = false;
		combo.StartCoroutine(combo.displayCombo(4));
		// A combo of 4 shows no popup at all, while 20 picks the Combo4 prefab.
		Assert.Null(F("Combo1(Clone)"));
		combo.StartCoroutine(combo.displayCombo(20));
		Assert.NotNull(F("Combo4(Clone)"));
		ComboPopUp.IsColorBombUsed = true;
		// With the color-bomb flag set, a combo of 6 shows Combo2 and not Combo3, and the earlier
		// Combo4 is gone one frame later.
		combo.StartCoroutine(combo.displayCombo(6));
		Engine.Frame(0.1f);
		Assert.Null(F("Combo4(Clone)"));
		Assert.NotNull(F("Combo2(Clone)"));
		Assert.Null(F("Combo3(Clone)"));
		NoScriptErrors();
	}

	[Fact]
	public void MapPopups()
	{
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 1);
		Load(Scenes.LevelSelection);
		Engine.Run(0.5f);
		// The flag is set by hand before the tap on the level button.
		LevelController.readyToClick = true;
		Engine.Tap(F("LVBtn1"));
		Engine.Run(0.25f);
		GameObject board = F("LS_TargetBoard");
		// The board rises from below: at 0.25 s its y is still negative, and by 1.25 s it rests at
		// 0.
		Assert.True(Y(board) < 0);
		Engine.Run(1);
		Assert.Equal(0, Y(board), 3);
		Assert.Equal(1, S(F("PlayButton")), 3);
		Engine.Tap(F("TB_Close"));
		Engine.Run(1.1f);
		Assert.False(board.activeSelf || TargetBoard.obj.popupBlackBg.gameObject.activeSelf);

		GameObject store = F("StorePage"), buy = F("BuyBtn6"), close = store.transform.FindChild("CloseBt").gameObject;
		Engine.Run(1);
		gempPopUi.mee.showPopup();
		// After 2.6 s the store rests at y 0 with its buy and close buttons at full size and
		// opacity. Closing sends it to y -15, shrinks and fades the buy button to 0, and leaves
		// the close button at scale 2.
		Engine.Run(2.6f);
		Assert.Equal(0, Y(store), 3);
		Assert.True(S(buy) == 1 && A(buy) == 1 && S(close) == 1 && A(close) == 1);
		Engine.Tap(close);
		Engine.Run(1.1f);
		Assert.Equal(-15, Y(store), 3);
		Assert.True(S(buy) == 0 && A(buy) == 0 && S(close) == 2);

		GameObject lives = TargetBoard.obj.LifesPage;
		lives.SetActive(true);
		GameObject refill = F("GetmorelifeBT");
		Engine.Run(1.7f);
		Assert.True(S(refill) == 1 && A(refill) == 1);
		Engine.Tap(lives.transform.FindChild("CloseBt").gameObject);
		Engine.Run(1.1f);
		Assert.Equal(0, S(refill), 3);
		Assert.False(lives.activeSelf);

		// Index 1 shows the pwer2 object, fully opaque, while pwer1 is not found; the title text
		// comes from the second argument.
		BoosterAlertLS.instance.showPowerAlert(1, "Rocket", "clears a row");
		Engine.Run(0.5f);
		Assert.True(F("pwer2").activeSelf && F("pwer1") == null && A(F("pwer2")) == 1);
		Assert.Equal("Rocket", F("BoosterAlert").GetComponent<BoosterAlertLS>().title.text);
		BoosterAlertLS.instance.deactivateIt();
		Engine.Run(0.2f);
		Assert.Null(F("BoosterAlert"));
		NoScriptErrors();
	}

	[Fact]
	public void GamePopups()
	{
		Level1();
		PausePage.mee.showPopup();
		Engine.Run(0.25f);
		GameObject pause = F("PausePage");
		// Pause slides in from below behind the navigator's black background, and closing hides
		// both within 1.1 s.
		Assert.True(Y(pause) < 0 && PopUpNavigator.obj.blackbg.activeSelf);
		Engine.Run(1.2f);
		Assert.Equal(0, Y(pause), 3);
		Assert.Equal(1, S(pause.transform.GetChild(2).gameObject), 3);
		PausePage.mee.OnClose(false);
		Engine.Run(1.1f);
		Assert.False(pause.activeSelf || PopUpNavigator.obj.blackbg.activeSelf);
		// Reopened, it slides back into place, its items grown back: the close's unfinished tweens are over.
		PausePage.mee.showPopup();
		Engine.Run(2);
		Assert.Equal(0, Y(pause), 3);
		Assert.Equal(1, S(pause.transform.GetChild(2).gameObject), 3);

		RestartBoard.obj.showPopup();
		Engine.Run(1.5f);
		// The label is built from the level number that Level1 set.
		Assert.Equal("LEVEL 1", RestartBoard.obj.levNumber.text);
		Assert.Equal(0, Y(RestartBoard.obj.gameObject), 3);
		RestartBoard.obj.OnClose();
		Engine.Run(0.6f);
		Assert.False(RestartBoard.obj.gameObject.activeSelf);

		QuitBoard.obj.showPopup();
		Engine.Run(0.5f);
		Assert.Equal(0, Y(F("QuitBoard")), 3);
		QuitBoard.obj.HideTarget();
		// HideTarget removes the quit board in the same step, with no time run.
		Assert.Null(F("QuitBoard"));

		Transform popups = F("Popups").transform;
		foreach (string n in new[] { "NoTimePopup", "NoMovesObjects" })
		{
			GameObject ui = popups.FindChild(n).gameObject;
			ui.SetActive(true);
			Engine.Run(0.1f);
			// Activating either popup starts child 3 small, and it grows to exactly 1 by 0.9 s.
			// OnClose then moves the popup to y -15 within 1.4 s.
			Assert.True(S(ui.transform.GetChild(3).gameObject) < 0.5f);
			Engine.Run(0.8f);
			Assert.Equal(1, S(ui.transform.GetChild(3).gameObject), 3);
			ui.SendMessage("OnClose");
			Engine.Run(1.4f);
			Assert.Equal(-15, Y(ui), 3);
		}
		NoScriptErrors();
	}

	[Fact]
	public void TutorialArrow()
	{
		Level1();
		GameObject arrow = NewUserHelp.mee.arrowdirection;
		float x0 = arrow.transform.position.x;
		NewUserHelp.mee.LoopArrow("x", 3);
		Engine.Run(1.3f);
		// The loop waits before moving: the arrow is still at x0 at 1.3 s, about 1.5 to the right
		// at 1.8 s, and back near x0 + 0.3 at 2.4 s.
		Assert.Equal(x0, arrow.transform.position.x, 3);
		Engine.Run(0.5f);
		Assert.Equal(x0 + 1.5f, arrow.transform.position.x, 1);
		Engine.Run(0.6f);
		Assert.Equal(x0 + 0.3f, arrow.transform.position.x, 1);
		NewUserHelp.mee.stopArrowLoop();
		float stopped = arrow.transform.position.x;
		Engine.Run(0.5f);
		// After stopArrowLoop the arrow stays where it is and remains fully opaque.
		Assert.Equal(stopped, arrow.transform.position.x);
		Assert.Equal(1, A(arrow));

		NewUserHelp.mee.MoveTopBottom();
		Engine.Run(0.4f);
		Assert.Equal(new Vector3(-4.005886f, 31.91703f, -45f), NewUserHelp.mee.topPatch.transform.position);
		NoScriptErrors();
	}
}
