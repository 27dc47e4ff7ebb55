#pragma warning disable xUnit1031 // the stand-in server returns finished tasks
using System.Collections.Generic;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>Cloud save and the invite overlay.</summary>
public class CloudTests : GameTest
{
	static List<ParseUser> Users(string key, object value)
	{
		return ParseUser.Query.WhereEqualTo(key, value).FindAsync().Result.ToList();
	}

	/// <summary>Loads the title scene and waits until its device user is logged in and saved.</summary>
	static string Menu()
	{
		Load(Scenes.Title);
		string id = "";
		RunUntil(() => (id = PlayerPrefs.GetString("userID")).Length > 0 && ParseUser.CurrentUser != null
			&& ParseUser.CurrentUser.Username == id && Users("username", id).Any(u => u.ContainsKey("myname")), 60);
		return id;
	}

	[Fact]
	public void SignUpLogsInAndSavesName()
	{
		string id = Menu();
		// The public user id is not the password: the install's own secret is.
		Assert.True(ParseUser.LogInAsync(id, id).IsFaulted);
		ParseUser back = ParseUser.LogInAsync(id, PlayerPrefs.GetString("userPassword")).Result;
		Assert.Equal(id, back["myname"]);
		NoScriptErrors();
	}

	[Fact]
	public void TakenNameRefusedAtSignUpButLoginWorks()
	{
		ParseUser old = new ParseUser { Username = "Tdevice", Password = "Tdevice" };
		old["myname"] = "Old";
		old.SignUpAsync().Wait();
		new ParseUser { Username = "other", Password = "x" }.SignUpAsync().Wait();
		System.DateTime? signedUp = old.UpdatedAt;
		PlayerPrefs.SetString("userID", "Tdevice");

		Load(Scenes.Title);
		// logged in, then saved
		RunUntil(() => Users("username", "Tdevice").Single().UpdatedAt > signedUp, 60);
		Assert.Equal("Tdevice", ParseUser.CurrentUser.Username);
		Assert.Equal("Old", Users("username", "Tdevice").Single()["myname"]);
		// The old password, the user id, has moved to a secret of the install's own.
		RunUntil(() => PlayerPrefs.HasKey("userPassword"), 5);
		Assert.True(ParseUser.LogInAsync("Tdevice", "Tdevice").IsFaulted);
		Assert.False(ParseUser.LogInAsync("Tdevice", PlayerPrefs.GetString("userPassword")).IsFaulted);
		NoScriptErrors();
	}

	[Fact]
	public void MergeRules()
	{
		Menu();
		InitializeParseUser p = InitializeParseUser.mee;
		string lv = StoreManager.levelsUnlockedStr, st = StoreManager.levelstarsStr;

		// a higher cloud score is kept in the local high scores (level 3 at index 2), the cloud keeps its own
		p.saveUserDataToParse("level3", 900);
		PlayerPrefsX.SetIntArray("HighScore", new int[LevelController.TOTAL_LEVELS]);
		p.saveUserDataToParse("level3", 200);
		Assert.Equal(new[] { 0, 0, 900 }, PlayerPrefsX.GetIntArray("HighScore", 0, LevelController.TOTAL_LEVELS).Take(3));
		Assert.Single(Users("level3", 900));

		// the higher unlocked level wins both ways; other keys are saved
		FB.SignIn("fb1", "Ann");
		ParseUser.CurrentUser[lv] = 9;
		ParseUser.CurrentUser.SaveAsync().Wait();
		PlayerPrefs.SetInt(lv, 3);
		p.saveUserDataToParse(lv, 3);
		Assert.Equal(9, PlayerPrefs.GetInt(lv));
		PlayerPrefs.SetInt(lv, 12);
		p.saveUserDataToParse(lv, 12);
		p.saveUserDataToParse("coins", 40);
		Assert.Equal(40, Users(lv, 12).Single()["coins"]);

		// stars: none in the cloud, the local ones are saved; else the higher digit of each
		PlayerPrefs.SetString(st, "1203");
		p.SetStarsFromParse();
		Assert.Single(Users(st, "1203"));
		ParseUser.CurrentUser[st] = "3102";
		p.SetStarsFromParse();
		Assert.Equal("3203" + new string('0', 11), PlayerPrefs.GetString(st));
		PlayerPrefs.SetString(st, "12");
		ParseUser.CurrentUser[st] = "0131";
		p.SetStarsFromParse();
		Assert.Equal("1231" + new string('0', 11), PlayerPrefs.GetString(st));
		NoScriptErrors();
	}

	[Fact]
	public void FacebookLinkMergesOlderAccount()
	{
		ParseUser old = new ParseUser { Username = "old", Password = "old" };
		old[StoreManager.levelsUnlockedStr] = 9;
		old[StoreManager.levelstarsStr] = "333";
		old["FBUserID"] = "fb1";
		old["myname"] = "Old";
		old.SignUpAsync().Wait();
		ParseFacebookUtils.LinkAsync(old, "fb1", "t", System.DateTime.Now).Wait();
		Menu();
		FBMainMenu.ShoouldShowScores = false;
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 2);
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "1200");
		Load(Scenes.LevelSelection);
		FB.SignIn("fb1", "Ann");

		// linked on the level map, which then stands on the merged level
		InitializeParseUser.mee.StartCoroutine(InitializeParseUser.mee.LinkFacebookUser(0));
		RunUntil(() => CurveLoop.StandOnLevel == 9 && PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) == 9
			&& Users("FBUserID", "fb1").Any(u => "Ann".Equals(u["myname"])), 60);
		Assert.Equal("3330" + new string('0', 11), PlayerPrefs.GetString(StoreManager.levelstarsStr));
		NoScriptErrors();
	}

	[Fact]
	public void CountersReachServer()
	{
		Menu();
		GameConfigs2015.myOthers = new ParseObject("Others");
		GameConfigs2015.myPurchases = new ParseObject("Purchases");
		BalaLevelParserXML.currentLevel = 4;
		StoreManager.AddCoins(50);
		StoreManager.AddCoins(50);
		InitializeParseUser.mee.saveUserDataToParse("level4", 300);

		// a fetch fails for an object never saved and keeps unsaved counts local
		GameConfigs2015.myPurchases.FetchAsync().Wait();
		GameConfigs2015.myOthers.FetchAsync().Wait();
		Assert.Equal(2L, GameConfigs2015.myPurchases["PTotal"]);
		Assert.Equal(2L, GameConfigs2015.myPurchases["L4"]);
		Assert.Equal(1L, GameConfigs2015.myOthers["level4"]);
		NoScriptErrors();
	}

	[Fact]
	public void InviteView()
	{
		Menu();
		FBMainMenu.IsFBPopupOpened = false;
		ExitPage x = ExitPage.Obj;
		GameObject[] invite = { x.Close, x.BG, x.InviteBtn, x.title2, x.Exitcam.gameObject, x.FriendListPopup };

		x.ShowInviteOnly();
		Assert.All(new[] { x.Close, x.BG, x.InviteBtn, x.Exitcam.gameObject, x.FriendListPopup }, g => Assert.False(g.activeSelf));
		Assert.False(FBMainMenu.IsFBPopupOpened);

		FB.SignIn("fb1", "Ann");
		x.ShowInviteOnly();
		Assert.All(invite, g => Assert.True(g.activeSelf, g.name));
		Assert.True(FBMainMenu.IsFBPopupOpened);
		Assert.False(x.AllFriends.activeSelf || x.Send.activeSelf || x.title1.activeSelf);

		x.ShowBGAskLives();
		Assert.All(new[] { x.AllFriends, x.Send, x.SelectAll, x.Tint, x.AppFriends }, g => Assert.True(g.activeSelf, g.name));
		NoScriptErrors();
	}
}
