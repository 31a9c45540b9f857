// The "Gameplay" scene: the menu and every screen ScreenHandler names (the menu active, the others
// hidden), the managers, and the player on a short track of coins and one obstacle.
using NinjaMission;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

public static class GameplayScene
{
	/// <summary>
	/// Creates all of the scene's objects in one pass and wires their references before any of them
	/// runs. When Host.LoadScene runs this as the scene builder, no Awake or OnEnable fires until
	/// it returns, so a field assigned after Make is already set when its component wakes.
	/// </summary>
	public static void Build()
	{
		Make<EventSystem>("EventSystem");
		Make<GameManager>("GameManager");
		ScreenHandler handler = Make<ScreenHandler>("ScreenHandler");
		BuildAudio();
		Transform canvas = Make("Canvas").transform;

		handler.loadingScreen = Make("Loading", canvas);
		handler.mainMenuScreen = Make<MenuScreenScript>("Menu", canvas);
		handler.gameplayScreen = BuildHud(canvas).gameObject;
		handler.pauseScreen = Fill(Hidden<PauseScreen>("Pause", canvas));
		handler.popupScreen = BuildPopup(canvas);
		// GameOver and Leaderboard point at each other. GameOver is made first so BuildLeaderboard
		// can store it as scoreScreen, the back link lbScreen is set next, and BuildGameOver fills
		// in the rest of GameOver only after that.
		handler.gameOverScreen = Hidden<GameoverScreen>("GameOver", canvas);
		handler.leaderboardScreen = BuildLeaderboard(canvas, handler.gameOverScreen);
		handler.gameOverScreen.lbScreen = handler.leaderboardScreen;
		BuildGameOver(handler.gameOverScreen, canvas);
		// BuildCharacters needs the popup made already, since it gives the character screen the
		// popup and gives the popup a listener that points back at the screen.
		handler.characterScreen = BuildCharacters(canvas, handler.popupScreen);
		handler.settingsScreen = Hidden<SettingsScreen>("Settings", canvas);
		handler.settingsScreen.frame = handler.settingsScreen.gameObject.AddComponent<UITweenPosition>();
		Fill(handler.settingsScreen);
		handler.storeScreen = Hidden<StoreScreenScript>("Store", canvas);
		handler.storeScreen.frame = handler.storeScreen.gameObject.AddComponent<UITweenPosition>();
		handler.storeScreen.noVideoAdsPopUp = Make<UITweenPosition>("NoVideoPopup", handler.storeScreen.transform, false).gameObject;
		Make<Text>("message", handler.storeScreen.noVideoAdsPopUp.transform).text = "No video available";
		Fill(handler.storeScreen);
		// Arrows and the label line read the transforms of leftButton, rightButton and
		// removeAdsFrame, which nothing here assigns, so they must be non-null by then or these
		// lines throw.
		Arrows(handler.storeScreen.leftButton, handler.storeScreen.rightButton);
		Make<Text>("label", handler.storeScreen.removeAdsFrame).text = "Remove ads";
		handler.quitGameScreen = Hidden<GameQuitScreen>("Quit", canvas);
		handler.reviewGameScreen = Hidden<RateGameHotfoot>("Review", canvas).gameObject;
		handler.achievementScreen = BuildAchievements("Achievements", canvas, false);
		handler.achievementForWindowsAndEditor = BuildAchievements("MenuAchievements", canvas, true).gameObject;
		handler.shareGameScreen = Hidden<ShareScreen>("Share", canvas);
		handler.statsScreen = Hidden<StatsScreenScripts>("Stats", canvas);
		handler.statsScreen.frame = handler.statsScreen.gameObject.AddComponent<UITweenPosition>();
		Fill(handler.statsScreen);
		handler.userMessageLabel = Make<Text>("UserMessage", handler.mainMenuScreen.transform);

		// Level selection starts inactive and is linked to the menu; leftBtn is switched off at
		// once, so it starts hidden while rightBtn keeps whatever state it has.
		LevelSelectionScript levels = Fill(Make<LevelSelectionScript>("LevelSelect", canvas, false));
		levels.leftBtn.gameObject.SetActive(false);
		Make<Text>("label", levels.leftBtn.transform).text = "<";
		Make<Text>("label", levels.rightBtn.transform).text = ">";
		handler.mainMenuScreen.levelSelection = levels;
		DateTimeCalculator gift = Fill(Make<DateTimeCalculator>("FreeGift", handler.mainMenuScreen.transform));
		gift.target.name = "GiftReady";
		ColorPingPong pulse = Make<Image>("Pulse", handler.mainMenuScreen.transform).gameObject.AddComponent<ColorPingPong>();
		pulse.toColor = Color.yellow;

		Make<ScoreVelrinorManager>("Score");
		// RenderingEngine is wired only after every screen exists, because its coin labels and
		// tabs are fields of those screens: the store, character and game-over totals, the
		// leaderboard as gameOverTab, and a ScrollRect added to the store's own object.
		RenderingEngine engine = Make<RenderingEngine>("RenderingEngine");
		engine.storeScreenTotalCoins = handler.storeScreen.moneyLabel;
		engine.powerScreenTotalCoins = handler.characterScreen.totalMoneyLabel;
		engine.gameOverScreentotalCoins = handler.gameOverScreen.totalStarsLabel;
		engine.homeScreenSettingKidsButtonOn = Make("KidsOn", handler.settingsScreen.transform, false);
		engine.homeScreenSettingKidsButtonOFF = Make("KidsOff", handler.settingsScreen.transform);
		engine.scrollRectStore = handler.storeScreen.gameObject.AddComponent<ScrollRect>();
		engine.gameOverTab = handler.leaderboardScreen;

		GameData data = Make<GameData>("GameData");
		// Three characters priced 0, 500 and 2000, one for each CharacterFrame made in
		// BuildCharacters; the first is free.
		data.characterData = new[] { Character("Hero", 0), Character("Heroine", 500), Character("Hero2", 2000) };
		Make<VelrinorBoard>("Board");
		Make<AnalyticsDemo>("Analytics");
		backgroundColorChange background = Make<backgroundColorChange>("Background");
		background.image = background.gameObject.AddComponent<Image>();
		background.colors = new[] { new Color(0.2f, 0.6f, 1f), new Color(1f, 0.5f, 0.2f), new Color(0.4f, 0.8f, 0.3f) };

		PlayerMoveX player = BuildPlayer();
		Make<GameController>("GameController").hero = player;
		BuildTrack();
		GameObject camera = Make("Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<RageCamera>();
	}

	/// <summary>
	/// Makes the component on an inactive child of the canvas; Host gives it no Awake or OnEnable
	/// until it is activated.
	/// </summary>
	static T Hidden<T>(string name, Transform canvas) where T : Component
	{
		return Make<T>(name, canvas, false);
	}

	static GameData.GameCharacter Character(string name, int price)
	{
		return new GameData.GameCharacter { name = name, moneyToPurchase = price };
	}

	/// <summary>Every source AudioManager names, each with a silent placeholder clip.</summary>
	static void BuildAudio()
	{
		AudioManager audio = Make<AudioManager>("AudioManager");
		audio.coin = new AudioSource[3];
		for (int i = 0; i < audio.coin.Length; i++)
			audio.coin[i] = Make<AudioSource>("coin" + i, audio.transform);
		Fill(audio);
		// With includeInactive true, this reaches every AudioSource on the manager and below it,
		// inactive ones too, so each gets a clip whatever its state.
		foreach (AudioSource source in audio.GetComponentsInChildren<AudioSource>(true))
		{
			// Only gameplayMusic, mainMenuMusic and wind count as music and get a 60 s looping
			// clip; every other source, such as coin0, gets a 0.5 s clip that plays once.
			bool music = source == audio.gameplayMusic || source == audio.mainMenuMusic || source == audio.wind;
			source.clip = AudioClip.Create(source.name, music ? 60f : 0.5f);
			source.loop = music;
		}
		audio.gameplayMusic.gameObject.SetActive(false);
	}

	static HudScreen BuildHud(Transform canvas)
	{
		HudScreen hud = Make<HudScreen>("HUD", canvas, false);
		hud.resumeTimeLabel = Make<Text>("resumeTimeLabel", hud.transform, false);
		hud.controlRivet = Make("BestScoreEffect", hud.transform, false);
		hud.scoreTextMesh = Make<TextMesh>("scoreTextMesh", hud.transform);
		hud.counterColors = new[] { Color.green, Color.yellow, Color.red };
		return Fill(hud);
	}

	static PopupScreen BuildPopup(Transform canvas)
	{
		PopupScreen popup = Hidden<PopupScreen>("Popup", canvas);
		popup.frame = popup.gameObject.AddComponent<UITweenPosition>();
		return Fill(popup);
	}

	static void BuildGameOver(GameoverScreen over, Transform canvas)
	{
		over.thisTween = over.gameObject.AddComponent<UITweenPosition>();
		over.watchVideoAdsTween = Make<UITweenPosition>("WatchVideo", over.transform);
		over.bestScoreAlert = Make("BestScoreAlert", over.transform, false);
		over.noVideoAdsPanel = Make<UITweenPosition>("NoVideo", over.transform, false);
		Make<Text>("message", over.noVideoAdsPanel.transform).text = "No video available";
		// The gift popup hangs under the canvas, not under GameOver, so its activeInHierarchy does
		// not depend on the game-over screen being shown.
		over.freeGiftPopup = Make<UITweenPosition>("GiftPopup", canvas, false);
		Make<Text>("giftText", over.freeGiftPopup.transform).text = "Free gift: 20 coins";
		over.scoreScaleAnim = Make<UIScaleEffect>("scoreScaleAnim", over.transform);
		// With enabled false, Host neither runs OnEnable for this behaviour nor includes it in
		// Update.
		over.scoreScaleAnim.enabled = false;
		Fill(over);
	}

	static LeaderboardScreen BuildLeaderboard(Transform canvas, GameoverScreen over)
	{
		LeaderboardScreen board = Hidden<LeaderboardScreen>("Leaderboard", canvas);
		board.frame = board.gameObject.AddComponent<UITweenPosition>();
		board.scoreScreen = over;
		// Five global rows G1 to G5 sit in an active holder and three social rows S1 to S3 in a
		// hidden one. With GlobalTab shown and SocialTab hidden, the board opens on the global
		// list.
		board.globalEntries = Rows("Global", "G", board.transform, 5, true);
		board.socialEntries = Rows("Social", "S", board.transform, 3, false);
		board.globalBtnIndicator = Make("GlobalTab", board.transform);
		board.socialBtnIndicator = Make("SocialTab", board.transform, false);
		board.editScreen = Fill(Make<LBEditScreen>("LBEdit", board.transform, false));
		return Fill(board);
	}

	/// <summary>A list of rows under one parent; each row has its rank badges under their own objects.</summary>
	static LBEntryStub[] Rows(string list, string prefix, Transform parent, int count, bool active)
	{
		Transform holder = Make(list, parent, active).transform;
		var rows = new LBEntryStub[count];
		for (int i = 0; i < count; i++)
		{
			LBEntryStub row = Make<LBEntryStub>(prefix + (i + 1), holder);
			// Each row keeps the Text inside a badge whose object starts hidden, so the rank text
			// shows only once its badge is activated.
			row.upArrowRank = Make<Text>("up", Make("UpBadge", row.transform, false).transform);
			row.downArrowRank = Make<Text>("down", Make("DownBadge", row.transform, false).transform);
			rows[i] = Fill(row);
		}
		return rows;
	}

	static CharacterSelectScreen BuildCharacters(Transform canvas, PopupScreen popup)
	{
		CharacterSelectScreen screen = Hidden<CharacterSelectScreen>("Characters", canvas);
		screen.frame = screen.gameObject.AddComponent<UITweenPosition>();
		screen.popupScreen = popup;
		// The cast is non-null only because GameObject's constructor here gives every object a
		// RectTransform; as returns null for a plain Transform.
		screen.itemHolderRect = Make("CharHolder", screen.transform).transform as RectTransform;
		screen.characters = new CharacterFrame[3];
		for (int i = 0; i < screen.characters.Length; i++)
		{
			CharacterFrame frame = Make<CharacterFrame>("Char" + i, screen.itemHolderRect);
			frame.characterImage = Make<UITweenScale>("image", frame.transform).transform as RectTransform;
			screen.characters[i] = Fill(frame);
		}
		Fill(screen);
		Arrows(screen.leftButton, screen.rightButton);
		popup.gameObject.AddComponent<PopupYesListener>().characters = screen;
		return screen;
	}

	/// <summary>A page's arrow buttons show as "<" and ">" while they are active.</summary>
	static void Arrows(GameObject left, GameObject right)
	{
		Make<Text>("label", left.transform).text = "<";
		Make<Text>("label", right.transform).text = ">";
	}

	static AchievementScreen BuildAchievements(string name, Transform canvas, bool mainMenu)
	{
		AchievementScreen screen = Hidden<AchievementScreen>(name, canvas);
		screen.MAIN_MENU = mainMenu;
		screen.frame = screen.gameObject.AddComponent<UITweenPosition>();
		Transform list = Make(mainMenu ? "MenuRows" : "Rows", screen.transform).transform;
		// A single inactive template row, with its tick hidden, becomes the screen's skeleton; the
		// list holding it is named MenuRows or Rows.
		AchievementStub row = Fill(Make<AchievementStub>("Row", list, false));
		row.tickGO.SetActive(false);
		screen.skeleton = row.gameObject;
		return Fill(screen);
	}

	static PlayerMoveX BuildPlayer()
	{
		GameObject go = Make("Player");
		// Rigidbody and BoxCollider go on before PlayerMoveX. Host's physics tests a rigidbody
		// through its own BoxCollider, and without one it would treat the player as a point.
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		PlayerMoveX player = go.AddComponent<PlayerMoveX>();
		player.rb = go.GetComponent<Rigidbody>();
		PenguinAnimation penguin = go.AddComponent<PenguinAnimation>();
		// No Animation is added in this method, so GetComponent must find one once
		// PenguinAnimation is added, or the loop below throws; each of the four clips is stored
		// under its own name.
		Animation animation = go.GetComponent<Animation>();
		foreach (string clip in new[] { "Idle", "Jump", "fall_anim", "dash" })
			animation.AddClip(new AnimationClip { name = clip }, clip);
		penguin.pAnimation = animation;
		penguin.dashTransform = Make("Dash", go.transform, false).transform;
		penguin.dashMaterial = new Material();
		penguin.dashTextures = new[] { new Texture(), new Texture() };
		return player;
	}

	/// <summary>Coins at x 3, 5 and 7 and the obstacle at x 12, in the player's lane.</summary>
	static void BuildTrack()
	{
		foreach (int x in new[] { 3, 5, 7 })
		{
			// Coins and the obstacle carry a BoxCollider but no Rigidbody. Host only tests
			// rigidbody objects against boxes, so these collide with the player and never with
			// each other.
			GameObject coin = Make("Coin" + x);
			coin.tag = "Coin";
			coin.transform.position = new Vector3(x, 0, 0);
			coin.AddComponent<BoxCollider>();
		}
		GameObject obstacle = Make("Obstacle");
		obstacle.tag = "Obstacle";
		obstacle.transform.position = new Vector3(12, 0, 0);
		obstacle.AddComponent<BoxCollider>();
	}
}
