/*
 * Creates every object of a scene in code; Player.Start gives Build to Host as its scene builder.
 * Each scene first gets the publisher SDK objects, then the name picks one builder, and any name
 * other than the first four builds the game scene, so both Game_Theme scenes get the same layout.
 * Obj is the one place that sets name, tag, parent and active state, and Add puts a component on a
 * fresh object through it. Only the game builder fills the static fields that Player reads to
 * press the fail panel, start the tutorial, pick gears and fire the save-point and crash triggers,
 * so they keep pointing at the last game scene built.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code as its scene file would: objects, components, public fields, tags and
/// which objects start inactive.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Player.Start adds these to Host's scene list; Build matches the first four by name and
	/// treats any other as a game scene.
	/// </summary>
	public static readonly string[] names = { "MenuScene", "LoadScene", "CarSelection", "LevelSelection", "Game_Theme_1", "Game_Theme_2" };

	// The buttons of the pre-fail popup call this fail panel's script.
	public static LevelFailTween failPanel;
	/// <summary>
	/// Set only while a game scene is built; Player's ok, gear, savepoint and crash lines read
	/// these.
	/// </summary>
	public static TutorialHandler tutorial;
	public static ToggleGroup gears;
	public static GameObject aiCar, savePoint;

	/// <summary>
	/// The SDK objects come first so they exist whichever scene loads.
	/// </summary>
	public static void Build(string name)
	{
		Obj("gameConfigs").AddComponent<gameConfigs>();
		Obj("PlusButtons").AddComponent<PlusButtonsAPIExample>();
		if (name == "MenuScene") Menu();
		else if (name == "LoadScene") Loading();
		else if (name == "CarSelection") CarSelection();
		else if (name == "LevelSelection") LevelSelection();
		else Game();
	}

	/// <summary>
	/// Default tag is Untagged; active false makes the object and its children inactive from the
	/// start, as an unticked object in a saved scene would be.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Returns the component, not the object, so callers can set its fields directly and reach the
	/// object through gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Each of the five sounds gets its own AudioSource on the same object, so SoundManager can
	/// play or stop one without touching the others.
	/// </summary>
	static SoundManager Sounds(GameObject g)
	{
		var s = g.AddComponent<SoundManager>();
		s.mAudio_inGameMusic = g.AddComponent<AudioSource>();
		s.mAudio_crash = g.AddComponent<AudioSource>();
		s.mAudio_levelFail = g.AddComponent<AudioSource>();
		s.mAudio_levelWin = g.AddComponent<AudioSource>();
		s.mAudio_carClick = g.AddComponent<AudioSource>();
		return s;
	}

	/// <summary>
	/// Children are named after the panel and numbered from 1: panel LevelFail with count 4 gives
	/// LevelFailSlide1 to LevelFailSlide4.
	/// </summary>
	static SlideUI[] Slides(GameObject panel, int count)
	{
		return Enumerable.Range(1, count).Select(i => Add<SlideUI>(panel.name + "Slide" + i, panel)).ToArray();
	}

	/// <summary>
	/// A row of targets 100 apart at height y: Places(-800, 3) gives (0,-800), (100,-800) and
	/// (200,-800).
	/// </summary>
	static Vector2[] Places(float y, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Vector2(i * 100, y)).ToArray();
	}

	static void Menu()
	{
		var g = Obj("MenuManager");
		var menu = g.AddComponent<MenuManager_New>();
		menu.mg_settingsPanel = Obj("SettingsPanel", null, false);
		menu.mg_storePanel = Obj("StorePanel", null, false);
		menu.mg_aboutPanel = Obj("AboutPanel", null, false);
		// UIInputHandler gets its own NewStore object, separate from the StorePanel that
		// MenuManager_New switches.
		g.AddComponent<UIInputHandler>().StoreObj = Obj("NewStore", null, false);
		g.AddComponent<GSConfig>();
	}

	static void Loading()
	{
		var rotater = Add<loadRotater>("Loading");
		rotater.loadingTxt = rotater.gameObject.AddComponent<TextMesh>();
		rotater.bg = Obj("LoadingBg");
		rotater.gameObject.AddComponent<LoadSceneHandler>();
	}

	static void CarSelection()
	{
		var g = Obj("CarSelection");
		// All three show cars start active; CameraHandler's Start then leaves only the first one
		// on.
		g.AddComponent<CameraHandler>().mg_cars = Enumerable.Range(1, 3).Select(i => Obj("ShowCar" + i)).ToArray();
		var ui = g.AddComponent<CarSelectionUIHandler>();
		// Prices by car index; car 0 costs nothing and is also the slot CarSelectionUIHandler
		// marks bought on a fresh pref.
		ui.mi_carPrices = new[] { 0, 5000, 10000 };
		ui.mg_storePanel = Obj("CarStorePanel", null, false);
		ui.mtext_cash = Add<Text>("Cash");
		Sounds(g);
		g.AddComponent<UIInputHandler>();
	}

	static void LevelSelection()
	{
		var g = Obj("LevelSelection");
		g.AddComponent<LevelSelectionManager>().mg_storePanel = Obj("LevelStorePanel", null, false);
		// 24 matches the 24 levels that Game builds, so swiping stops at level 24 (currentValue
		// 23).
		g.AddComponent<SwipeControl>().mi_levelCount = 24;
		g.AddComponent<UIInputHandler>();
	}

	static void Game()
	{
		var rig = Obj("Car Camera Rig");
		rig.AddComponent<AutoCam>();
		rig.AddComponent<RCC_Camera>();
		rig.AddComponent<CameraTouchMovementControl>();

		var g = Obj("GameManager");
		var gm = g.AddComponent<GameManager>();
		var playArea = Obj("PlayArea");
		// The timer sits in TimerPanel under PlayArea; Player's status line prints its text.
		gm.mtext_timer = Add<Text>("Timer", Obj("TimerPanel", playArea));
		gm.fadeImage = Add<Image>("Fade");
		gm.helpImage = Add<Image>("Help");
		gm.fadeImageRetry = Add<Image>("RetryFade");
		gm.fadeImageRetry.enabled = false;
		gm.checkPointText = Obj("CheckPointText", playArea, false);
		gm.handHelp = Obj("HandHelp", playArea, false);
		gm.mainCamera = Obj("Main Camera").transform;
		// Watch_Video and Unlock_Resume are active under the inactive popup, so they show as soon
		// as it opens, while Resume_Text stays hidden.
		gm.mg_preLevelFailUI = Obj("PreFailPopUp", null, false);
		gm.Watch_Video = Obj("Watch_Video", gm.mg_preLevelFailUI);
		gm.Unlock_Resume = Obj("Unlock_Resume", gm.mg_preLevelFailUI);
		gm.Resume_Text = Obj("Resume_Text", gm.mg_preLevelFailUI, false);

		// The cars start inactive, and PlayerManager.staticscript, which Player treats as the car,
		// is set by the first car to become enabled. Only index 1 gets a Trailer child, so the
		// trailer array holds null at 0 and 2.
		gm.mg_playerCarArray = new GameObject[3];
		gm.mg_playerCarArrayTrailer = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var car = Obj("PlayerCar" + (i + 1), null, false, "Player");
			car.AddComponent<RCC_CarControllerV3>();
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			car.AddComponent<PlayerManager>();
			car.AddComponent<SavePointHandler>();
			gm.mg_playerCarArray[i] = car;
			if (i != 1) continue;
			var trailer = Obj("Trailer", car);
			trailer.AddComponent<ConfigurableJoint>();
			trailer.AddComponent<Rigidbody>();
			gm.mg_playerCarArrayTrailer[i] = trailer;
		}

		var levels = g.AddComponent<LevelManager>();
		// Level(n) runs for n = 1 to 24, so array index i holds level i + 1.
		levels.mg_levelDataArray = Enumerable.Range(1, 24).Select(Level).ToArray();
		// The SavePoint tag is what SavePointHandler checks when the car's trigger meets this
		// object.
		savePoint = Obj("SavePoint", null, true, "SavePoint");
		savePoint.AddComponent<Collider>();
		savePoint.transform.position = new Vector3(50, 0, 50);
		// Player's crash line fires a trigger from this object against the car.
		aiCar = Obj("AiCar");
		aiCar.AddComponent<Collider>();
		aiCar.AddComponent<AiDestroyer>();

		var ui = g.AddComponent<UIHandler>();
		ui.mg_playArea = playArea;
		ui.mg_parkBetterUI = Obj("ParkBetter");
		// Hidden by a zero scale rather than by SetActive, so the object stays active while
		// unseen.
		ui.mg_parkBetterUI.transform.localScale = Vector3.zero;
		ui.mtext_warningText = Add<Text>("Warning", ui.mg_parkBetterUI);

		ui.mg_levelFailUI = Obj("LevelFail", null, false);
		ui.mg_levelFailUI.AddComponent<Image>();
		failPanel = ui.mg_levelFailUI.AddComponent<LevelFailTween>();
		var slides = Slides(ui.mg_levelFailUI, 4);
		// The slides map in order to panel, more, home and retry, and the positions below put the
		// three buttons in a row 200 below the panel.
		failPanel.script_Panel = slides[0];
		failPanel.script_more = slides[1];
		failPanel.script_home = slides[2];
		failPanel.script_retry = slides[3];
		failPanel.mv_Panel = new Vector2(0, 0);
		failPanel.mv_more = new Vector2(-100, -200);
		failPanel.mv_home = new Vector2(0, -200);
		failPanel.mv_retry = new Vector2(100, -200);
		failPanel.mg_fail = Obj("FailPop", ui.mg_levelFailUI);
		// The fail popup starts hidden at zero scale.
		failPanel.mg_fail.transform.localScale = Vector3.zero;

		ui.mg_levelCompleteUI = Obj("LevelComplete", null, false);
		ui.mg_levelCompleteUI.AddComponent<Image>();
		var win = ui.mg_levelCompleteUI.AddComponent<LevelWinTween>();
		// Three slides with targets (0,0), (100,0) and (200,0).
		win.script_slides = Slides(ui.mg_levelCompleteUI, 3);
		win.mv_in = Places(0, 3);
		// Stars start off; LevelWinTween.Badge turns on the first ones.
		win.mg_stars = Enumerable.Range(1, 3).Select(i => Obj("Star" + i, ui.mg_levelCompleteUI, false)).ToArray();
		ui.mtext_cashEarned = Add<Text>("CashEarned", ui.mg_levelCompleteUI);
		ui.mtext_playerMoney = Add<Text>("PlayerMoney", ui.mg_levelCompleteUI);
		// The handler sits on GameManager, but its text lives on the level-complete panel.
		g.AddComponent<WatchVideoLSHandlerNew>().mtext_unlockStatus = Add<Text>("UnlockStatus", ui.mg_levelCompleteUI);

		ui.mg_pauseUI = Obj("Pause", null, false);
		ui.mg_pauseUI.AddComponent<Image>();
		var pause = ui.mg_pauseUI.AddComponent<PauseUITween>();
		pause.script_slides = Slides(ui.mg_pauseUI, 3);
		pause.mv_in = Places(0, 3);
		// The out positions drop the same row to y -800.
		pause.mv_out = Places(-800, 3);

		Sounds(g);
		g.AddComponent<AchievementHandler>();
		g.AddComponent<UIInputHandler>();

		tutorial = g.AddComponent<TutorialHandler>();
		tutorial.tutorialPannel = Obj("TutorialPanel");
		// The tutorial page and its four finger images start inactive; the D, R, P and Control
		// objects are active under PlayArea.
		tutorial.mg_tutorialPage = Obj("TutorialPage", tutorial.tutorialPannel, false);
		tutorial.mg_btnOk = Obj("Ok", tutorial.mg_tutorialPage);
		tutorial.mtext_instructions = Add<Text>("Instructions", tutorial.mg_tutorialPage);
		tutorial.mImg_finger1 = Add<Image>("Finger1", tutorial.mg_tutorialPage, false);
		tutorial.mImg_finger2 = Add<Image>("Finger2", tutorial.mg_tutorialPage, false);
		tutorial.mImg_finger3 = Add<Image>("Finger3", tutorial.mg_tutorialPage, false);
		tutorial.mImg_finger4 = Add<Image>("Finger4", tutorial.mg_tutorialPage, false);
		tutorial.mg_btnD = Obj("D", playArea);
		tutorial.mg_btnR = Obj("R", playArea);
		tutorial.mg_btnP = Obj("P", playArea);
		tutorial.mg_btnControl = Obj("Control", playArea);
		tutorial.mg_tutorialAlpha = Obj("TutorialAlpha", tutorial.tutorialPannel, false);

		// The toggles are named "1" to "4", the names Player's gear line looks up, and only "1"
		// starts on.
		gears = Add<ToggleGroup>("Gears", playArea);
		for (int i = 1; i <= 4; i++)
		{
			var toggle = Add<Toggle>(i.ToString(), gears.gameObject);
			toggle.group = gears;
			toggle.isOn = i == 1;
		}
		g.AddComponent<GearTogglesUI>().GearToggles = gears;

		var icon1 = Add<type1Script>("HudIcon1", playArea);
		icon1.gameObject.AddComponent<SpriteRenderer>();
		// Four sprites named Sprite0 to Sprite3.
		icon1.type1SpirteList = Enumerable.Range(0, 4).Select(i => new Sprite { name = "Sprite" + i }).ToArray();
		icon1.arrowImg = Obj("Arrow", playArea);
		icon1.arrowImg.transform.position = new Vector3(1.08f, 0, 0);
		Add<type2script>("HudIcon2", playArea);
	}

	// Every sixth level is a Crash mission; the others are timed. Levels have two or three spots.
	static GameObject Level(int n)
	{
		var level = Obj("Level" + n, null, false);
		var data = level.AddComponent<LevelData>();
		// Levels 6, 12, 18 and 24 are Crash missions.
		data.enum_missionType = n % 6 == 0 ? e_MissionType.Crash : e_MissionType.TimerBased;
		data.mt_startPosition = Obj("Start", level).transform;
		data.mt_startPosition.position = new Vector3(n * 10, 0, 0);
		// Odd levels get 3 spots and even levels 2; level 5 gets timers 90, 75 and 60.
		data.mi_numberOfParkings = 2 + n % 2;
		data.mf_timer = Enumerable.Range(0, data.mi_numberOfParkings).Select(i => 90f - 15 * i).ToArray();
		// Only the first spot starts active, and the level itself is inactive, so Player's park
		// line finds a spot only once the level is turned on.
		data.mg_parkingPathArray = Enumerable.Range(0, data.mi_numberOfParkings).Select(i => Obj("Parking" + (i + 1), level, i == 0, "Parking")).ToArray();
		foreach (var spot in data.mg_parkingPathArray) spot.AddComponent<Collider>();
		return level;
	}
}
