using System;
using UnityEngine;
using Xunit;

/// <summary>Coins and boosters kept, lives and their timers, refill, daily timer, prize wheel, exit overlay.</summary>
public class MetaTests : GameTest
{
	const float F = 1 / 30f;

	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	static int Coins() { return PlayerPrefs.GetInt(StoreManager.KEY_COINS); }
	/// <summary>The lives timer text "mm : ss" in seconds (real time passes while the test runs).</summary>
	static int Clock()
	{
		string[] p = Text("livesTime").Split(" : ");
		Assert.Equal(2, p[0].Length);
		return int.Parse(p[0]) * 60 + int.Parse(p[1]);
	}

	/// <summary>The level map after the title, which leaves the kept services (ListenerClass, gameConfigs, ExitPage).</summary>
	static void Map()
	{
		Spinit.spincount = 0;
		Load(Scenes.Title);
		Load(Scenes.LevelSelection);
		Engine.Frame(F);
	}

	/// <summary>Spins the wheel and, once it has all but stopped, turns it to the given angle to settle there.</summary>
	static void SpinTo(float angle)
	{
		Transform wheel = GameObject.Find("spinpopup").transform;
		Spinit.mee.runSpinWheel(0);
		for (int i = 0; i < 3000; i++)
		{
			float before = wheel.eulerAngles.z;
			Engine.Frame(F);
			float step = (before - wheel.eulerAngles.z + 360) % 360;
			if (step > 0.03f && step < 0.06f) { wheel.eulerAngles = new Vector3(0, 0, angle); break; }
		}
		Engine.Run(1);
	}

	// ---- coins and boosters kept ----
	[Fact]
	public void CoinsKept()
	{
		Map();
		Assert.Equal("50", Text("totalcoins"));
		Assert.True(StoreManager.CHECK_COINS_AND_DEDUCT(30));
		Assert.Equal(20, Coins());
		Assert.Equal("20", Text("totalcoins"));
		Assert.False(StoreManager.CHECK_COINS_AND_DEDUCT(25));
		Assert.Equal(20, Coins());
		StoreManager.AddCoins(100);
		Assert.Equal("120", Text("totalcoins"));
		StoreManager.removeCoins(70);
		Assert.Equal(50, Coins());
		Assert.Equal("50", Text("totalcoins"));
		// A later start (the title again) keeps the coins.
		Load(Scenes.Title);
		Assert.Equal(50, StoreManager.SHOWCOINS());
		NoScriptErrors();
	}

	[Fact]
	public void BoosterStacks()
	{
		Map();
		int[] first = { 2, 1, 2, 2, 2, 2, 2, 0 };
		Assert.Equal(first, StoreManager.getBoosterArray());
		Assert.Equal(first, PlayerPrefsX.GetIntArray(StoreManager.inboosterkey));
		StoreManager.saveBoosterArray(new[] { 0, 3, 0, 0, 1, 0, 0, 5 });
		Assert.Equal(new[] { 0, 3, 0, 0, 1, 0, 0, 5 }, StoreManager.getBoosterArray());
		StoreManager.SET_BOOSTER1(3);
		StoreManager.SET_BOOSTER1(4);
		Assert.Equal(3, StoreManager.GET_BOOSTER1_SAVED());
		StoreManager.SET_BOOSTER2(1);
		StoreManager.DEDUCT_A_BOOSTER2();
		StoreManager.DEDUCT_A_BOOSTER2();
		Assert.Equal(0, StoreManager.GET_BOOSTER2_SAVED());
		NoScriptErrors();
	}

	// ---- lives ----
	[Fact]
	public void Lives()
	{
		PlayerPrefs.SetInt("GameLifes", 2);
		PlayerPrefs.SetString("CounterTime", DateTime.Now.AddSeconds(-2000).ToString());
		PlayerPrefs.SetInt("notificationValue", 1);
		Map();
		// 2000 s away: two lives, the 200 s remainder kept (700 s to the next).
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("4", Text("livesCount"));
		Assert.InRange(Clock(), 690, 700);
		CountTimer.Instance.AddLives(3);
		Engine.Run(0.6f);
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("5", Text("livesCount"));
		Assert.Equal("Full", Text("livesTime"));
		CountTimer.Instance.DecreaseLive();
		Engine.Run(0.6f);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(new[] { 900 }, PushNotificator.Scheduled);
		Assert.Equal("4", Text("livesCount"));
		Assert.InRange(Clock(), 890, 900);
		NoScriptErrors();
	}

	[Fact]
	public void LivesRules()
	{
		// Long away: capped at 5.
		PlayerPrefs.SetInt("GameLifes", 1);
		PlayerPrefs.SetString("CounterTime", DateTime.Now.AddHours(-5).ToString());
		Map();
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("Full", Text("livesTime"));
		// A life spent below 5 keeps the running clock; its end while playing adds one.
		PlayerPrefs.SetInt("GameLifes", 4);
		PlayerPrefs.SetString("CounterTime", DateTime.Now.AddSeconds(-100).ToString());
		Map();
		CountTimer.Instance.DecreaseLive();
		Engine.Run(0.6f);
		Assert.Equal(3, PlayerPrefs.GetInt("GameLifes"));
		Assert.InRange(Clock(), 790, 800);
		Assert.Empty(PushNotificator.Scheduled);
		CountTimer.Instance.CounterTime = DateTime.Now.AddSeconds(-901);
		Engine.Run(0.6f);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.InRange(Clock(), 890, 900);
		// Given lives: none spent, shown as Full.
		PlayerPrefs.SetInt("GivenLives", 1);
		CountTimer.Instance.DecreaseLive();
		Engine.Run(0.6f);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("Full", Text("livesCount"));
		NoScriptErrors();
	}

	// ---- refill lives ----
	[Fact]
	public void RefillLives()
	{
		PlayerPrefs.SetInt("GameLifes", 0);
		Map();
		StoreManager.SaveCoins(150);
		Click("LVBtn1");
		Engine.Tap(TargetBoard.obj.PlayButton);
		GameObject page = TargetBoard.obj.LifesPage;
		Assert.True(page.activeSelf);
		Engine.Frame(F);
		Engine.Tap(GameObject.Find("GetmorelifeBT"));
		Assert.Equal(50, Coins());
		Assert.Equal("50", Text("totalcoins"));
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("5", Text("livesCount"));
		Engine.Run(1.5f);
		Assert.False(page.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void RefillRules()
	{
		PlayerPrefs.SetInt("GameLifes", 0);
		Map();
		StoreManager.SaveCoins(20);
		GameObject store = GameObject.Find("StorePage");
		Assert.True(store.transform.position.y < -10);
		Click("LVBtn1");
		Engine.Tap(TargetBoard.obj.PlayButton);
		Engine.Frame(F);
		Engine.Tap(GameObject.Find("GetmorelifeBT"));
		Engine.Run(2.5f);
		// Too few coins: nothing spent, popups closed, the store slid up.
		Assert.Equal(20, Coins());
		Assert.Equal(0, PlayerPrefs.GetInt("GameLifes"));
		Assert.False(TargetBoard.obj.LifesPage.activeSelf);
		Assert.False(TargetBoard.obj.LS_TargetBoard.activeSelf);
		Assert.Equal(0, store.transform.position.y, 2);
		// Full lives: the button does nothing.
		StoreManager.SaveCoins(150);
		CountTimer.Instance.AddLives(5);
		TargetBoard.obj.LifesPage.SetActive(true);
		Engine.Tap(GameObject.Find("GetmorelifeBT"));
		Assert.Equal(150, Coins());
		NoScriptErrors();
	}

	// ---- hours-based life timer ----
	[Fact]
	public void LifeTimerCountdown()
	{
		PlayerPrefs.SetInt("GameLifes", 4);
		Map();
		Input.Key(KeyCode.A);
		Engine.Frame(F);
		Assert.StartsWith("00:29:5", Text("lifeTimer"));
		Assert.Equal("false", PlayerPrefs.GetString("test"));
		// Lives full again: the timer shows FULL.
		CountTimer.Instance.AddLives(1);
		Engine.Frame(F);
		Assert.Equal("FULL", Text("lifeTimer"));
		NoScriptErrors();
	}

	/// <summary>Starts the map with two lives and a countdown saved at then, of the given hours.</summary>
	static void RestartCountdown(DateTime then, float hours)
	{
		PlayerPrefs.SetInt("Hour", then.Hour);
		PlayerPrefs.SetInt("Minute", then.Minute);
		PlayerPrefs.SetInt("Second", then.Second);
		PlayerPrefs.SetInt("Date", then.Day);
		PlayerPrefs.SetInt("Month", then.Month);
		PlayerPrefs.SetInt("Year", then.Year);
		PlayerPrefs.SetString("test", "false");
		PlayerPrefs.SetInt("GameLifes", 2);
		Load(Scenes.Title);
		Load(Scenes.LevelSelection);
		GameObject.Find("LivesButton").GetComponent<LifeTimer>().maintime = hours;
		Engine.Run(2.5f);
	}

	[Fact]
	public void LifeTimerRestored()
	{
		// A countdown of two hours saved at the last full hour (minute 0) runs on after a restart.
		DateTime now = DateTime.Now;
		RestartCountdown(now.Date.AddHours(now.Hour), 2);
		Assert.Equal(2, PlayerPrefs.GetInt("GameLifes"));
		Assert.StartsWith("01:", Text("lifeTimer"));
		// One of half an hour saved an hour ago is over at the next start: a life for each half hour.
		RestartCountdown(now.AddHours(-1), 0.5f);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("FULL", Text("lifeTimer"));
		NoScriptErrors();
	}

	// ---- daily timer ----
	[Fact]
	public void DailyTimer()
	{
		Map();
		Assert.Equal("Unlock Achievement", Text("dailyTimer"));
		Input.Key(KeyCode.A);
		Engine.Frame(F);
		Assert.StartsWith("23:59:5", Text("dailyTimer"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("Date"));
		NoScriptErrors();
	}

	// ---- prize wheel ----
	[Fact]
	public void PrizeWheel()
	{
		Map();
		Assert.Equal("Unlock Achievement", Text("dailyTimer"));
		SpinTo(110);
		Assert.Equal("DIAMOND!", Text("spinFinalBonusObjName"));
		Assert.Equal("You got a diamond", Text("spinFinalTxt3"));
		Assert.Equal(1, StoreManager.GET_BOOSTER1_SAVED());
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		Assert.StartsWith("23:59:5", Text("dailyTimer"));
		// Locked: a second spin does not turn the wheel.
		Spinit.mee.closeSpinFinalDisplay();
		Transform wheel = GameObject.Find("spinpopup").transform;
		float at = wheel.eulerAngles.z;
		Spinit.mee.runSpinWheel(0);
		Engine.Run(1);
		Assert.Equal(at, wheel.eulerAngles.z);
		Assert.Equal(1, StoreManager.GET_BOOSTER1_SAVED());
		// The anchor says spin again: the next spin turns the wheel and pays.
		PlayerPrefs.SetInt("SpinCount", 0);
		Map();
		SpinTo(250);
		Assert.Equal("ANCHOR", Text("spinFinalBonusObjName"));
		Spinit.mee.closeSpinFinalDisplay();
		SpinTo(110);
		Assert.Equal("DIAMOND!", Text("spinFinalBonusObjName"));
		Assert.Equal(2, StoreManager.GET_BOOSTER1_SAVED());
		NoScriptErrors();
	}

	[Fact]
	public void WheelWrapSlicePays()
	{
		// The slice across 0 (324..360 and 0..53), the loop's last pass.
		Map();
		StoreManager.SaveCoins(50);
		SpinTo(340);
		Assert.Equal("FREE LIFES", Text("spinFinalBonusObjName"));
		Assert.Equal(60, Coins());
		Assert.Equal("60", Text("totalcoins"));
		PlayerPrefs.SetInt("SpinCount", 0);
		Map();
		SpinTo(20);
		Assert.Equal("COLOR BOMB!", Text("spinFinalBonusObjName"));
		Assert.Equal(65, Coins());
		// 359.8° rounds to 360, which takes the slice as 0 does.
		PlayerPrefs.SetInt("SpinCount", 0);
		Map();
		SpinTo(359.8f);
		Assert.Equal("NO LUCK", Text("spinFinalBonusObjName"));
		NoScriptErrors();
	}

	// ---- exit overlay ----
	[Fact]
	public void ExitOverlay()
	{
		BalaLevelParserXML.currentLevel = 1;
		Load(Scenes.Title);
		Load(Scenes.InGame);
		Engine.Run(1);
		ExitPage.Obj.showNewExitU5();
		Engine.Run(0.5f);
		Assert.True(QuitBoard.obj.gameObject.activeSelf);
		Assert.True(GameManager.gamePaused);
		ExitPage.Obj.hideNewExitU5();
		Assert.False(QuitBoard.obj.gameObject.activeSelf);
		Assert.False(GameManager.gamePaused);
		// On the level map: the plain exit page.
		Load(Scenes.LevelSelection);
		Engine.Frame(F);
		ExitPage.Obj.showNewExitU5();
		Assert.True(ExitPage.Obj.newExitBG.activeSelf);
		Assert.True(ExitPage.Obj.Exitcam.gameObject.activeSelf);
		NoScriptErrors();
	}
}
