// The four scenes, as their scene files hold them: each builder makes the scene's GameObjects with
// their scripts and wires the public fields, with blank placeholder art (sprite renderers without
// sprites, clips without sound). Prefabs (the pieces, icons, tiles, effects) are templates kept in an
// inactive "Prefabs" object of the scene that uses them.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public const string Title = "Menu";
	public const string Loading = "Loading";
	public const string LevelSelection = "levelSelection";
	public const string InGame = "InGame2";

	/// <summary>The colours' names, indexed by colour (the first six as PlayAreaController names them).</summary>
	public static readonly string[] Colours = { "White", "Yellow", "Black", "Red", "Orange", "Purple", "Green", "Blue", "Pink" };

	/// <summary>The root objects the builders made, for the host's screen print.</summary>
	internal static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>Adds the four scenes in build order: 0 the title screen, then Loading, the level map, the board.</summary>
	public static void Register()
	{
		roots.Clear();
		Engine.AddScene(Title, BuildTitle);
		Engine.AddScene(Loading, BuildLoading);
		Engine.AddScene(LevelSelection, BuildLevelSelection);
		Engine.AddScene(InGame, BuildInGame);
	}

	// ---- helpers ----

	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent; else roots.Add(go);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	static T Add<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Make(name, parent, x, y, z).AddComponent<T>();
	}
	/// <summary>Placeholder art: a sprite renderer with no sprite.</summary>
	static GameObject Art(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		return Add<SpriteRenderer>(name, parent, x, y, z).gameObject;
	}
	/// <summary>Art that takes taps (OnMouse messages need a collider).</summary>
	static GameObject Button(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Art(name, parent, x, y, z);
		go.AddComponent<BoxCollider>();
		return go;
	}
	/// <summary>A button event as the scene wires it: a tap on the object runs the handler.</summary>
	static void Click(GameObject go, System.Action handler)
	{
		go.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(handler);
	}
	static TextMesh Text(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		return Add<TextMesh>(name, parent, x, y, z);
	}
	static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
	static GameObject[] Arts(string name, Transform parent, int n)
	{
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) all[i] = Art(name + (i + 1), parent, 2 * i);
		return all;
	}
	static Sprite[] Sprites(string name, int n)
	{
		Sprite[] all = new Sprite[n];
		for (int i = 0; i < n; i++) all[i] = new Sprite { name = name + i };
		return all;
	}
	static AudioClip[] Clips(string name, int n)
	{
		AudioClip[] all = new AudioClip[n];
		for (int i = 0; i < n; i++) all[i] = new AudioClip { name = name + i };
		return all;
	}
	/// <summary>The inactive holder of the scene's prefabs: its children are templates, never in play.</summary>
	static Transform Prefabs() { return Hidden(Make("Prefabs", null)).transform; }

	static GameObject MainCamera()
	{
		GameObject cam = Make("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	/// <summary>The audio player: music and four effect sources, each with placeholder clips.</summary>
	static void Player()
	{
		RPlayer p = Add<RPlayer>("RPlayer", null);
		Transform t = p.transform;
		p.MUSICSOURCE = Add<AudioSource>("MusicSource", t);
		p.SOUNDSOURCE = Add<AudioSource>("SoundSource", t);
		p.SOURCE3 = Add<AudioSource>("Source3", t);
		p.SOURCE4 = Add<AudioSource>("Source4", t);
		p.SOURCE5 = Add<AudioSource>("Source5", t);
		p.bg_music_clip = new AudioClip { name = "bg_music" };
		p.soundclips = Clips("sound", 2);
		p.source3clips = Clips("source3_", 2);
		p.source4clips = Clips("source4_", 1);
		p.source5clips = Clips("source5_", 11);
	}

	/// <summary>The coins label: ListenerClass finds it by name, gemsLable writes it.</summary>
	static TextMesh CoinsLabel()
	{
		TextMesh coins = Text("totalcoins", null, -8, 12);
		coins.gameObject.AddComponent<gemsLable>();
		return coins;
	}

	/// <summary>The coin store popup with its six buy buttons.</summary>
	static GameObject Store()
	{
		GameObject store = Make("StorePage", null, 0, 0, -6);
		StorePageAnim anim = store.AddComponent<StorePageAnim>();
		anim.CloseBt = Button("CloseBt", store.transform, 6, 6);
		anim.BuyBtns = Arts("BuyBtn", store.transform, 6);
		Click(anim.CloseBt, store.AddComponent<gempPopUi>().hidePopup);
		return store;
	}

	// ---- scenes ----

	/// <summary>Scene 0: title, Play button (with a 2D collider for MenuUI's raycast), the kept services.</summary>
	public static void BuildTitle()
	{
		MainCamera();
		Add<gameConfigs>("gameConfigs", null);
		Add<StoreManager>("StoreManager", null);
		Player();
		Add<ListenerClass>("ListenerClass", null);

		ExitPage exit = Add<ExitPage>("ExitPage", null, 0, 0, -8);
		Transform e = exit.transform;
		exit.Close = Art("Close", e);
		exit.BG = Art("BG", e);
		exit.AllFriends = Art("AllFriends", e);
		exit.AppFriends = Art("AppFriends", e);
		exit.Send = Art("Send", e);
		exit.SelectAll = Art("SelectAll", e);
		exit.Tint = Art("Tint", e);
		exit.title1 = Art("title1", e);
		exit.title2 = Art("title2", e);
		exit.InviteBtn = Art("InviteBtn", e);
		exit.newExitBG = Art("newExitBG", e);
		exit.FriendListPopup = Hidden(Art("FriendListPopup", e));
		exit.Exitcam = Add<Camera>("Exitcam", e);
		exit.PopupCamera = Add<Camera>("PopupCamera", e);
		exit.ScrollCamera = Add<Camera>("ScrollCamera", e);
		exit.PopupCamera.gameObject.SetActive(false);
		exit.ScrollCamera.gameObject.SetActive(false);
		// Its friends popup is the one ExitPage slides away, so it sits on the kept overlay.
		exit.gameObject.AddComponent<FBMainMenu>().FriendsPopup = exit.FriendListPopup;

		MenuUI menu = Add<MenuUI>("MenuUI", null);
		menu.bg_patch = Add<SpriteRenderer>("bg_patch", null);
		menu.title = Art("title", null, 0, 5);
		menu.anchor = Art("anchor", null, 6, -5);
		menu.play_btn = Add<SpriteRenderer>("play_btn", null, 0, -2);
		menu.play_btn.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(4, 2);
		menu.play_btn.gameObject.AddComponent<pingPongScale>().enabled = false;
		menu.fb_btn = Add<SpriteRenderer>("fb_btn", null, 0, -5);
		menu.UnlimitedPopup = Hidden(Art("UnlimitedPopup", null));
		// Cloud save lives on the kept overlay, so its level map branches run there.
		exit.gameObject.AddComponent<InitializeParseUser>();
	}

	/// <summary>The Loading scene: loads the scene asked for, with the spinner's dots.</summary>
	public static void BuildLoading()
	{
		MainCamera();
		Add<LoadingScene>("LoadingScene", null);
		loadRotater spinner = Add<loadRotater>("loadRotater", null);
		spinner.bg = Art("bg", null, 0, 0, 1);
		spinner.loadingTxt = Text("loadingTxt", null, 0, -4);
	}

	/// <summary>
	/// The level map: a drum of three rings of ten "LVBtn" buttons, the pre-level board
	/// (LS_TargetBoard, with PlayButton), the booster panel, the store, the lives popup, the wheel.
	/// </summary>
	public static void BuildLevelSelection()
	{
		MainCamera();
		Player();
		TextMesh coins = CoinsLabel();
		Transform prefabs = Prefabs();
		SpriteRenderer blackBg = Add<SpriteRenderer>("popupBlackBg", null, 0, 0, -3);

		Add<LevelController>("LevelController", null);
		CurveLoop drum = Add<CurveLoop>("LevelMap", null, 0, -20);
		for (int r = 0; r < 3; r++)
		{
			LevelManager ring = Add<LevelManager>("Ring" + (r + 1), drum.transform);
			drum.num_pieces.Add(ring.gameObject);
			for (int b = 0; b < 10; b++)
			{
				GameObject btn = Button("LVBtn" + (r * 10 + b + 1), ring.transform, (b % 5) * 4 - 8, 24 + (b / 5) * 4);
				btn.AddComponent<LoadThisLevel>();
				Text("label", btn.transform);
			}
		}

		// The pre-level board; star1's parent (TargetPanel) is the panel TargetBoard shows and hides.
		GameObject board = Make("LS_TargetBoard", null, 0, 0, -4);
		Transform bt = board.transform;
		GameObject panel = Make("TargetPanel", bt);
		GameObject play = Button("PlayButton", bt, 0, -6);
		play.AddComponent<LoadThisLevel>();
		GameObject close = Button("TB_Close", bt, 7, 7);
		close.AddComponent<Closeit>().popupToClose = board;
		GameObject share = Art("FB_Share", bt, -7, -6);
		GameObject select = Make("SelectBoosters", bt, 0, -3);
		// The board's three booster slots, named as BoosterPanel.DisplayBooster knows them; the
		// unlocked art takes the taps.
		string[] slots = { "ColorBomb", "HR_Power", "VR_Power" };
		GameObject[,] parts = new GameObject[3, 6];
		for (int i = 0; i < 3; i++)
		{
			Transform slot = Make(slots[i], select.transform, i * 4 - 4).transform;
			parts[i, 0] = Art("Lock", slot);
			parts[i, 1] = Button("Unlock", slot);
			parts[i, 2] = Art("B_plus", slot);
			parts[i, 3] = Art("PlusImg", slot);
			parts[i, 4] = Text("count", slot, 1, -1).gameObject;
			parts[i, 5] = Art("Selected", slot);
		}
		BeforeLevelBoard before = board.AddComponent<BeforeLevelBoard>();
		before.allObjs = new[] { panel, play, close, select, share };
		before.SelectBoosters = select;
		Click(close, before.OnClose);
		PreGameBoard targets = Add<PreGameBoard>("Targets", panel.transform, -2, -1);
		targets.iconsPlace = targets.transform;
		targets.targetIcons = new GameObject[Colours.Length];
		for (int c = 0; c < Colours.Length; c++) targets.targetIcons[c] = Art("Icon_" + Colours[c] + "_Gem", prefabs);

		SelectedBoosterAnim marks = Add<SelectedBoosterAnim>("SelectedBoosterAnim", null);
		marks.ColorBoosterMark = parts[0, 5];
		marks.HorizontalPowerMark = parts[1, 5];
		marks.VerticlePowerMark = parts[2, 5];

		// The lives popup (TargetBoard.LifesPage): refill button and its animated parts.
		GameObject lives = Make("LifesPage", null, 0, 0, -6);
		GetMoreLifeAnim more = lives.AddComponent<GetMoreLifeAnim>();
		more.GetmorelifeBT = Button("GetmorelifeBT", lives.transform, 0, -2);
		more.GetmorelifeBT.AddComponent<RefillLives>();
		more.FbBtn = Art("FbBtn", lives.transform, 0, -5);
		more.CloseBt = Button("CloseBt", lives.transform, 6, 6);
		more.LifeCoin = Art("LifeCoin", lives.transform, 0, 2);
		Click(more.CloseBt, lives.AddComponent<lifesPopUI>().OnClose);

		GameObject store = Store();

		// The prize wheel (TargetBoard.SPIN_WHEEL), off to the side of the map; Dailynew beside
		// Spinit receives its NewAcheivement message.
		Spinit spin = Add<Spinit>("SpinWheel", null, 40, 0);
		Transform st = spin.transform;
		Art("spinpopup", st);
		spin.spinBtn = Button("spinBtn", st, 0, -8);
		spin.spinAgainBtn = Button("spinAgainBtn", st, 4, -8);
		spin.spinRotObj = Art("spinRotObj", st);
		spin.spinTransBG = Hidden(Art("spinTransBG", st, 0, 0, -1));
		spin.spinBonusObjList = Sprites("bonus", 7);
		spin.spinFianlObj = Make("spinFianlObj", st, 0, 0, -2);
		spin.spinFianlObj.transform.localScale = new Vector3(0, 0, 1);
		Transform fin = spin.spinFianlObj.transform;
		spin.spinFinalBonusObj = Art("spinFinalBonusObj", fin);
		spin.spinFinalBonusObjName = Text("spinFinalBonusObjName", fin, 0, 3);
		spin.spinFinalTxt1 = Text("spinFinalTxt1", fin, 0, -2);
		spin.spinFinalTxt2 = Text("spinFinalTxt2", fin, 0, -3);
		spin.spinFinalTxt3 = Text("spinFinalTxt3", fin, 0, -4);
		spin.totalCoins = coins;
		spin.gameObject.AddComponent<Dailynew>().dailyTimer = Text("dailyTimer", st, 0, 9);

		TargetBoard tb = Add<TargetBoard>("TargetBoard", null);
		tb.LS_TargetBoard = board;
		tb.levelno_text = Text("levelno_text", panel.transform, 0, 6).gameObject;
		tb.starsShadow = Art("starsShadow", panel.transform, 0, 3);
		tb.star1 = Art("star1", panel.transform, -2, 3);
		tb.star2 = Art("star2", panel.transform, 0, 3);
		tb.star3 = Art("star3", panel.transform, 2, 3);
		tb.target_text = Art("target_text", panel.transform, 0, 1);
		tb.target_Score = Text("target_Score", panel.transform, 0, 0).gameObject;
		tb.TB_Close = close;
		tb.PlayButton = play;
		tb.FB_Share = share;
		tb.SelectBoosters = select;
		tb.SPIN_WHEEL = spin.gameObject;
		tb.Spinwheel_Btn = Button("Spinwheel_Btn", null, 8, -12);
		tb.Booster1_Lock = parts[0, 0]; tb.Booster2_Lock = parts[1, 0]; tb.Booster3_Lock = parts[2, 0];
		tb.Booster1_Unlock = parts[0, 1]; tb.Booster2_Unlock = parts[1, 1]; tb.Booster3_Unlock = parts[2, 1];
		tb.B_plus1 = parts[0, 2]; tb.B_plus2 = parts[1, 2]; tb.B_plus3 = parts[2, 2];
		tb.BS_PlusImg1 = parts[0, 3]; tb.BS_PlusImg2 = parts[1, 3]; tb.BS_PlusImg3 = parts[2, 3];
		tb.Booster1_plustext = parts[0, 4]; tb.Booster2_plustext = parts[1, 4]; tb.Booster3_plustext = parts[2, 4];
		tb.Storepage = store;
		tb.LifesPage = lives;
		tb.TotalCoins = coins.gameObject;
		tb.BlackImage = Art("BlackImage", null, 0, 0, -3);
		tb.PopupName = Art("PopupName", null, 0, 8, -4);
		tb.Buy_succesPage = Art("Buy_succesPage", null, 0, 20, -7);
		tb.FreeCoinsImage = Art("FreeCoinsImage", null, -8, -12);
		tb.FBpopup = Hidden(Art("FBpopup", bt, 0, 16));
		tb.loadingFrndsTxt = Art("loadingFrndsTxt", bt, 0, -9);
		tb.popupBlackBg = blackBg;

		// The panel that buys a pre-level booster; ListenerClass looks for this name too.
		BoosterPanel buy = Add<BoosterPanel>("BoosterPanel", null, 0, 0, -5);
		Transform bp = buy.transform;
		buy.bg = Art("bg", bp);
		buy.closebtn = Button("closebtn", bp, 6, 6);
		buy.boostername_title = Text("boostername_title", bp, 0, 5).gameObject;
		buy.booster1 = Art("booster1", bp, 0, 2);
		buy.booster2 = Art("booster2", bp, 0, 2);
		buy.booster3 = Art("booster3", bp, 0, 2);
		buy.boosterDetails = Text("boosterDetails", bp, 0, -1);
		Click(Button("BuyButton", bp, 0, -5), buy.PurchaseBooster);
		Click(buy.closebtn, buy.OnClose);
		for (int i = 0; i < 3; i++)
		{
			string name = slots[i];
			Click(parts[i, 1], () => buy.DisplayBooster(name));
		}
		buy.TotalCoins = coins.gameObject;
		buy.allObjs = new[] { buy.bg, buy.closebtn, buy.booster1, buy.booster2, buy.booster3 };

		// The lives button: its timer and lives texts.
		GameObject livesBtn = Button("LivesButton", null, 8, 12);
		livesBtn.AddComponent<Buttonlives>();
		livesBtn.AddComponent<LifeTimer>().maintime = 0.5f;
		livesBtn.AddComponent<Getlives>().disptimer = Text("lifeTimer", livesBtn.transform, 0, -2);
		UpdateLives update = livesBtn.AddComponent<UpdateLives>();
		update.TimerTexts = new[] { Text("livesTime", livesBtn.transform, 2, 0).gameObject };
		update.LivesTexts = new[] { Text("livesCount", livesBtn.transform, 0, 0).gameObject };

		BoosterAlertLS alert = Add<BoosterAlertLS>("BoosterAlert", null, 0, 0, -6);
		alert.pwers = Arts("pwer", alert.transform, 3);
		alert.title = Text("title", alert.transform, 0, 4);
		alert.Description = Text("Description", alert.transform, 0, -4);

		SliderControlHorizontal slider = Add<SliderControlHorizontal>("ScoreSlider", null, 0, -1.6f, -5);
		slider.ScrollCamera = Add<Camera>("ScrollCamera", slider.transform);
		parseScoreLoaderScript scores = Add<parseScoreLoaderScript>("ScoreLoader", null);
		FBTileDetails tile = Add<FBTileDetails>("FBTile", prefabs);
		tile.BG = Art("BG", tile.transform);
		tile.ProfilePic = Art("ProfilePic", tile.transform);
		Text("score", tile.transform, 0, -1);
		scores.TilePrefab = tile;
	}

	/// <summary>
	/// The board: GameManager (object "GameManager", cells from BalaLevelParserXML.currentLevel),
	/// the booster bar (object "BoosterPanel", buttons named as StoreManager's booster names), the
	/// goal sets, popups and effects.
	/// </summary>
	public static void BuildInGame()
	{
		GameObject cam = MainCamera();
		Player();
		CoinsLabel();
		Transform prefabs = Prefabs();
		GameObject store = Store();

		// The pieces: per kind (0 plain, 1 horizontal, 2 vertical, 3 bomb) one template a colour;
		// special five and treasure have one each.
		GameObject gmObject = Make("GameManager", null, -12.5f, -12.5f);
		PieceDefinition[] kinds = {
			gmObject.AddComponent<PieceDefinition>(), gmObject.AddComponent<HorizontalPiece>(), gmObject.AddComponent<VerticalPiece>(),
			gmObject.AddComponent<BombPiece>(), gmObject.AddComponent<SpecialFive>(), gmObject.AddComponent<PieceDefinition>() };
		string[] suffix = { "", "_H", "_V", "_Bomb" };
		for (int k = 0; k < 4; k++)
		{
			kinds[k].skin = new GameObject[Colours.Length];
			for (int c = 0; c < Colours.Length; c++)
			{
				kinds[k].skin[c] = Art(Colours[c] + "_Gem" + suffix[k], prefabs);
				kinds[k].skin[c].GetComponent<SpriteRenderer>().sprite = new Sprite { name = Colours[c] + suffix[k] };
			}
		}
		kinds[4].skin = new[] { Art("SpecialFive", prefabs) };
		kinds[5].skin = new[] { Art("Treasure", prefabs) };
		BoardSounds sounds = Add<BoardSounds>("BoardSounds", null);
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.switchSoundFx = sounds.gameObject.AddComponent<SoundFx>();
		sounds.switchSoundFx.clip = new AudioClip { name = "switch" };
		GameManager gm = gmObject.AddComponent<GameManager>();
		gm.pieceTypes = kinds;
		gm.panelTile = Art("Tile", prefabs);
		gm.frostCover = Art("FrostCover", prefabs);
		gm.audioScript = sounds;
		gm.selecetedcandyobj = Art("SelectedCandy", null);

		// The booster bar: eight buttons in powerPacks order, each with its count text.
		string[] boosters = { StoreManager.LOLYPOP, StoreManager.MAGICBALL, StoreManager.ROCKET_H, StoreManager.ROCKET_V,
			StoreManager.CHOCO_PLUS_PWR, StoreManager.FREESWITCH, StoreManager.CHOCOGRID, StoreManager.COLORCHANGER };
		ExtraPack pack = Add<ExtraPack>("BoosterPanel", null, -14, -18);
		pack.specialPacks_btns = new GameObject[8];
		pack.specialPacks_txt = new TextMesh[8];
		for (int i = 0; i < 8; i++)
		{
			pack.specialPacks_btns[i] = Button(boosters[i], pack.transform, i * 4);
			pack.specialPacks_btns[i].AddComponent<Extrapack_btns>();
			pack.specialPacks_txt[i] = Text("count", pack.specialPacks_btns[i].transform, 1, -1);
		}
		pack.colorchangerPwr = Art("colorchangerPwr", pack.specialPacks_btns[7].transform);

		BoosterStrip strip = Add<BoosterStrip>("BoosterStrip", null);
		strip.lolipopanim = Hidden(Art("lolipopanim", null, 0, 0, -7));
		strip.lolipopanim.AddComponent<AnimFalse>().GamePlayCam = cam;
		strip.lolipopanimeffect = Art("lolipopanimeffect", prefabs);
		strip.purchaseConform = Make("purchaseConform", null, 0, 0, -6);
		strip.purchasePicture = Add<SpriteRenderer>("purchasePicture", strip.purchaseConform.transform);
		Click(Button("ConfirmBtn", strip.purchaseConform.transform, 0, -4), Extrapack_btns.ConformPurchasesBooster);
		strip.purchasePictures = Sprites("purchase", 9);

		PopUpNavigator nav = Add<PopUpNavigator>("PopUpNavigator", null);
		nav.blackbg = Hidden(Art("blackbg", null, 0, 0, -3));
		nav.levelComplete = Hidden(Art("LevelCOmplete", null, 0, 0, -6));

		Add<WinningConditions>("WinningConditions", null);

		// The goal sets above the board: 0-5 colours, 6 score, 7 treasure, 8 rock, 9 lock, 10 frozen.
		PlayAreaController area = Add<PlayAreaController>("PlayArea", null, 0, 20);
		Transform at = area.transform;
		area.gm = gm;
		area.boardToAnim = gmObject;
		area.BoosterPaneltoAnim = pack.gameObject;
		area.PlayAreaFade = Art("PlayAreaFade", at, 0, 0, -2);
		area.DestinationPoint = Make("DestinationPoint", at, 150, 0);
		area.collapsEffect = Art("collapsEffect", prefabs);
		area.textLabels = new GameObject[5];
		area.tickMarks = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			area.textLabels[i] = Text("label" + (i + 1), at, 42 + 20 * i, -3).gameObject;
			area.tickMarks[i] = Art("tick" + (i + 1), at, 42 + 20 * i, -3);
		}
		area.targetSets = new PlayAreaController.TargetSet[11];
		area.pets = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			PlayAreaController.TargetSet set = area.targetSets[i] = new PlayAreaController.TargetSet();
			set.set = Make("set" + i, at, 10 * i);
			set.character = area.pets[i] = Art("character" + i, set.set.transform, 0, 2);
			set.character.AddComponent<Animator>();
			// DestroyRow keeps a child named with "All": the holder stays while its boxes go.
			set.targetBoxes = Make("AllBoxes", set.set.transform);
			set.boxes = Arts("box", set.targetBoxes.transform, 3);
			set.targetMetrial = new Material();
		}

		NewUserHelp help = Add<NewUserHelp>("NewUserHelp", null, 0, 0, -5);
		Transform ht = help.transform;
		help.arrowsTexture = Sprites("arrow", 4);
		help.messageTexture = Sprites("message", 8);
		help.arrowdirection = Art("arrowdirection", ht);
		help.messagebox = Art("messagebox", ht, 0, 8);
		help.topPatch = Art("topPatch", ht, 0, 30);
		help.bottomPatch = Art("bottomPatch", ht, 0, -30);
		help.SecondPatch = Art("SecondPatch", ht);
		help.okbtn = Button("okbtn", ht, 0, 5);
		help.Skipbt = Button("Skipbt", ht, 8, -14);

		TextMesh combo = Text("ComboPopUp", null, 0, 0, -7);
		combo.gameObject.AddComponent<ComboPopUp>().skin = Arts("Combo", prefabs, 4);

		bar stars = Add<bar>("bar", null, 0, 16);
		Art("Barscale", stars.transform);
		stars.Stars = Arts("Star", stars.transform, 3);
		stars.effect = Art("effect", stars.transform);

		// Popups; the ones that hide themselves in Awake are found through their static handles.
		GameObject popups = Make("Popups", null, 0, 0, -6);
		PausePage pause = Add<PausePage>("PausePage", popups.transform);
		pause.allObjs = Arts("item", pause.transform, 3);
		pause.settings = Button("settings", pause.transform, 0, -4);
		Art("board", Add<QuitBoard>("QuitBoard", popups.transform).transform);
		RestartBoard restart = Add<RestartBoard>("RestartBoard", popups.transform);
		restart.allObjs = Arts("item", restart.transform, 3);
		restart.levNumber = Text("levNumber", restart.transform, 0, 5);
		Arts("item", Hidden(Add<NoTimeUI>("NoTimePopup", popups.transform).gameObject).transform, 4);
		Arts("item", Hidden(Add<NomovesUI>("NoMovesObjects", popups.transform).gameObject).transform, 4);
		Add<ShuffleAnimation>("ShuffleAnimation", null);
	}
}
