/*
 * Drives the game from start to finish through Player. Each test issues typed commands with Do,
 * and commands such as "wait 2" let scene changes and timers play out. The tests then check scene
 * names, object activity, PlayerPrefs, StaticVariables and Play Games records through the stub
 * host. A few tests step Host.Frame directly, 0.02 s per frame, or call a script straight away.
 * All tests share static state, so the assembly attribute turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, through the example's scenes and typed commands; then the
/// rules those rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so Player.Start runs before every one of them.
	/// </summary>
	public GameTests()
	{
		Player.Start();
	}

	static string Do(params string[] lines)
	{
		// Runs the lines in order and keeps only the last status, so a call with no lines gives
		// "".
		string status = "";
		foreach (var line in lines) status = Player.Do(line);
		return status;
	}

	static GameObject Obj(string name)
	{
		// Unlike GameObject.Find, this also returns inactive objects, so tests can assert that a
		// panel is off; First throws when no object has the name.
		return Host.objects.First(g => g.name == name);
	}

	static string Output(params string[] lines)
	{
		// The stub's Debug.Log writes to Console, so swapping Console.Out captures what the
		// commands log; finally puts the old writer back even when a command throws.
		var old = Console.Out;
		var writer = new StringWriter();
		Console.SetOut(writer);
		try { Do(lines); } finally { Console.SetOut(old); }
		return writer.ToString();
	}

	static GameObject Car()
	{
		return PlayerManager.staticscript.gameObject;
	}

	// Through car and level selection into a level whose tutorial is done; gameplay starts 3 s on.
	static void Select(int level, int unlocked = 24, int car = 1)
	{
		// With the tutorial flag at 1, LevelSelect skips the tutorial that TutorialOnFirstPlay
		// walks through.
		PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
		PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, unlocked);
		// As ScenesThroughTheLoadingScene shows, Play reaches CarSelection by way of LoadScene
		// only after the 2 s wait.
		Do("Play", "wait 2");
		for (int i = 1; i < car; i++) Do("NextCar");
		Do("CarSelect");
		// The swipe index is zero-based: index 0 loads Game_Theme_1 in LevelSelection, and level
		// 13 is index 12.
		SwipeControl.mee.currentValue = level - 1;
		Do("LevelSelect", "wait 2");
	}

	/// <summary>
	/// LevelStart shows the state going from None to Gameplay over this extra 3 s wait.
	/// </summary>
	static void StartLevel(int level, int unlocked = 24)
	{
		Select(level, unlocked);
		Do("wait 3");
	}

	/// <summary>
	/// Settings, Store and About each open their own panel, with MenuHome returning between them.
	/// After About the menu state is Menu, and NewStore closes the About panel while it opens its
	/// own.
	/// </summary>
	[Fact]
	public void MenuPanels()
	{
		Do("Settings");
		Assert.True(Obj("SettingsPanel").activeSelf);
		Assert.Equal(e_MenuState.Settings, StaticVariables.enum_MenuState);
		Do("MenuHome", "Store");
		Assert.False(Obj("SettingsPanel").activeSelf);
		Assert.True(Obj("StorePanel").activeSelf);
		Do("MenuHome", "About");
		Assert.Equal(e_MenuState.Menu, StaticVariables.enum_MenuState);
		Assert.True(Obj("AboutPanel").activeSelf);
		Do("About", "NewStore");
		Assert.False(Obj("AboutPanel").activeSelf);
		Assert.True(Obj("NewStore").activeSelf);
	}

	/// <summary>
	/// With the menu state Null, neither Settings nor Play has any effect: the panel stays closed
	/// and the scene stays MenuScene.
	/// </summary>
	[Fact]
	public void NoButtonActsWhileMenuStateIsNull()
	{
		StaticVariables.enum_MenuState = e_MenuState.Null;
		Do("Settings", "Play");
		Assert.False(Obj("SettingsPanel").activeSelf);
		Assert.Equal("MenuScene", Host.scene);
	}

	/// <summary>
	/// Play, CarBack and LevelBack pass through LoadScene and need the 2 s wait. CarSelect switches
	/// straight to LevelSelection within the same command.
	/// </summary>
	[Fact]
	public void ScenesThroughTheLoadingScene()
	{
		Do("Play");
		Assert.Equal("LoadScene", Host.scene);
		Do("wait 2");
		Assert.Equal("CarSelection", Host.scene);
		Do("CarBack", "wait 2");
		Assert.Equal("MenuScene", Host.scene);
		Do("Play", "wait 2", "CarSelect");
		Assert.Equal("LevelSelection", Host.scene);
		Do("LevelBack", "wait 2");
		Assert.Equal("CarSelection", Host.scene);
	}

	/// <summary>
	/// Steps one frame at a time while the loading scene is up and records each new text. The dots
	/// grow from one to three and wrap back to one, and the text ends up rotated.
	/// </summary>
	[Fact]
	public void LoadingIndicator()
	{
		Do("Play");
		var text = UnityEngine.Object.FindObjectOfType<TextMesh>();
		var seen = new List<string> { text.text };
		while (Host.scene == "LoadScene")
		{
			Host.Frame();
			if (text.text != seen.Last()) seen.Add(text.text);
		}
		Assert.Equal(new[] { "Loading.", "Loading..", "Loading...", "Loading." }, seen);
		Assert.NotEqual(0, text.transform.rotation.eulerAngles.z);
	}

	/// <summary>
	/// NextCar from car 1 shows car 2 and plays the click sound. CarSelect stores the number of the
	/// car shown in sv_iselectedCar.
	/// </summary>
	[Fact]
	public void CarSelection()
	{
		Do("Play", "wait 2", "NextCar");
		Assert.Equal(2, CameraHandler.staticscript.CarSelected());
		Assert.True(Obj("ShowCar2").activeSelf && !Obj("ShowCar1").activeSelf);
		Assert.True(SoundManager.staticscript.mAudio_carClick.isPlaying);
		Do("PrevCar", "PrevCar", "CarSelect");
		Assert.Equal(3, StaticVariables.sv_iselectedCar);
	}

	/// <summary>
	/// With 6000 cash, BuyCar on car 3 opens the store panel and leaves its flag at index 2 as '0'.
	/// On car 2 it sets index 1 to '1' and leaves 1000, so that car costs 6000 - 1000 = 5000, which
	/// the Cash text shows.
	/// </summary>
	[Fact]
	public void BuyingACar()
	{
		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 6000);
		Do("Play", "wait 2", "NextCar", "NextCar", "BuyCar");
		Assert.True(Obj("CarStorePanel").activeSelf);
		Assert.Equal('0', PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)[2]);
		Do("CloseStore", "PrevCar", "BuyCar");
		Assert.False(Obj("CarStorePanel").activeSelf);
		Assert.Equal('1', PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)[1]);
		Assert.Equal(1000, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal("1000", Obj("Cash").GetComponent<Text>().text);
	}

	/// <summary>
	/// A left swipe moves the index from 0 to 1, and LevelSelect there stays in LevelSelection.
	/// After two right swipes the index is back at 0, and LevelSelect goes to LoadScene with
	/// Game_Theme_1 queued.
	/// </summary>
	[Fact]
	public void LevelSelection()
	{
		Do("Play", "wait 2", "CarSelect", "swipe left");
		Assert.Equal(1, SwipeControl.mee.currentValue);
		Do("LevelSelect");
		Assert.Equal("LevelSelection", Host.scene);
		Do("LevelStore");
		Assert.True(Obj("LevelStorePanel").activeSelf);
		Do("CloseStoreLevel", "swipe right", "swipe right");
		Assert.False(Obj("LevelStorePanel").activeSelf);
		Assert.Equal(0, SwipeControl.mee.currentValue);
		Do("LevelSelect");
		Assert.Equal("LoadScene", Host.scene);
		Assert.Equal("Game_Theme_1", StaticVariables.sv_sLoadScene);
	}

	[Fact]
	public void AnUnlockedLevelLoadsInItsTheme()
	{
		StartLevel(13, 13);
		Assert.Equal("Game_Theme_2", Host.scene);
		Assert.Equal(13, StaticVariables.sv_ilevelSelected);
		Assert.Equal(2, StaticVariables.sv_iThemeNumber);
	}

	/// <summary>
	/// With car 2 on level 1, only PlayerCar2 is active: it sits at x = 10 and the RCC camera
	/// follows it. The first parking spot is on and the fade reads alpha 0. The 3 s wait brings
	/// Gameplay, the music and the first help, which sets sv_helpShow to 1; 2 s later AutoCam is
	/// off.
	/// </summary>
	[Fact]
	public void LevelStart()
	{
		Select(1, 24, 2);
		var car = Obj("PlayerCar2");
		Assert.True(car.activeSelf && !Obj("PlayerCar1").activeSelf);
		Assert.Equal(10, car.transform.position.x);
		Assert.Same(car, UnityEngine.Object.FindObjectOfType<RCC_Camera>().playerCar);
		Assert.True(Obj("Parking1").activeInHierarchy && !Obj("Parking2").activeSelf);
		Assert.Equal(0, Obj("Fade").GetComponent<Image>().crossFadeAlpha);
		Assert.Equal(e_GameState.None, StaticVariables.enum_GameState);
		Do("wait 3");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
		Assert.True(SoundManager.staticscript.mAudio_inGameMusic.isPlaying);
		Assert.True(Obj("Help").GetComponent<Image>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_helpShow));
		Do("wait 2");
		Assert.False(Obj("Car Camera Rig").GetComponent<AutoCam>().enabled);
	}

	/// <summary>
	/// With sv_helpShow already at 1, the help image stays hidden; level 6 also hides the timer
	/// panel.
	/// </summary>
	[Fact]
	public void ACrashLevelHasNoTimerAndHelpShowsOnce()
	{
		PlayerPrefs.SetInt(StaticVariables.sv_helpShow, 1);
		StartLevel(6);
		Assert.False(Obj("TimerPanel").activeSelf);
		Assert.False(Obj("Help").GetComponent<Image>().enabled);
	}

	/// <summary>
	/// Unlike Select, this path sets no tutorial flag, and the first level opens the tutorial. Five
	/// ok presses reach the completion text, and a sixth returns to MenuScene with the flag saved
	/// as 1.
	/// </summary>
	[Fact]
	public void TutorialOnFirstPlay()
	{
		Do("Play", "wait 2", "CarSelect", "LevelSelect", "wait 2");
		Assert.Equal(e_GameState.Tutorial, StaticVariables.enum_GameState);
		Assert.True(Obj("TutorialPage").activeSelf);
		Do("ok", "ok", "ok", "ok", "ok");
		Assert.Equal("Congratulations . Tutorial Completed.", Obj("Instructions").GetComponent<Text>().text);
		Do("ok", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial));
		Assert.Equal("MenuScene", Host.scene);
	}

	/// <summary>
	/// Right after the start the timer reads from 1:20 to 1:29; 90 s more runs it out.
	/// </summary>
	[Fact]
	public void TimerCountsDownToAFail()
	{
		StartLevel(1);
		Assert.Matches(@"^1:2\d$", GameManager.staticscript.mtext_timer.text);
		Do("wait 90");
		Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
	}

	/// <summary>
	/// Gear 1 away from the spot shows Park Better. After park and gear 1, the first spot closes,
	/// the second opens and the timer reads 1:14; three such stages complete level 1.
	/// </summary>
	[Fact]
	public void ParkingStageByStage()
	{
		StartLevel(1);
		Do("gear 1");
		Assert.Equal("Park Better", Obj("Warning").GetComponent<Text>().text);
		Assert.Equal(1, Obj("ParkBetter").transform.localScale.x);
		Do("park", "gear 1");
		Assert.False(Obj("Parking1").activeSelf);
		Assert.True(Obj("Parking2").activeInHierarchy);
		Assert.Equal("1:14", GameManager.staticscript.mtext_timer.text);
		Do("park", "gear 1", "park", "gear 1");
		Assert.Equal(e_GameState.LevelComplete, StaticVariables.enum_GameState);
	}

	/// <summary>
	/// Gear 3 releases the handbrake. Gear 1 sets it again and zeroes the velocity that the test
	/// set to one.
	/// </summary>
	[Fact]
	public void GearTogglesHoldAndReleaseTheCar()
	{
		StartLevel(1);
		var controller = Car().GetComponent<RCC_CarControllerV3>();
		Assert.Equal(1, controller.handbrakeInput);
		Do("gear 3");
		Assert.Equal(0, controller.handbrakeInput);
		Car().GetComponent<Rigidbody>().velocity = Vector3.one;
		Do("gear 1");
		Assert.Equal(1, controller.handbrakeInput);
		Assert.Equal(0, Car().GetComponent<Rigidbody>().velocity.x);
	}

	/// <summary>
	/// Level 3 is finished with all three stars, and cash becomes 500 + 425 * 3 = 1775. That sum is
	/// shown as earned and posted to the leaderboard, and the unlocked count goes from 3 to 4.
	/// </summary>
	[Fact]
	public void LevelComplete()
	{
		StartLevel(3, 3);
		Do("park", "gear 1", "park", "gear 1", "park", "gear 1", "wait 4");
		Assert.Equal(500 + 425 * 3, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal("1775", Obj("CashEarned").GetComponent<Text>().text);
		Assert.Equal(4, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
		Assert.Equal("Level 4 Unlocked", Obj("UnlockStatus").GetComponent<Text>().text);
		Assert.True(Obj("Star3").activeSelf);
		Assert.True(SoundManager.staticscript.mAudio_levelWin.isPlaying);
		Assert.Equal(0.75f, Obj("LevelComplete").GetComponent<Image>().color.a, 2);
		Assert.Contains(AchievementHandler.ACH_ThirdLevel, PlayGameServices.achievements);
		Assert.Equal(1775, PlayGameServices.scores[GSConfig.LeaderBoardID]);
	}

	/// <summary>
	/// Level 2 has two parking stages. Waiting 0, 40 or 70 s between them gives 3, 2 or 1 stars and
	/// cash of 1350, 1050 or 750, so each star lost costs 300.
	/// </summary>
	[Theory]
	[InlineData(0, 3, 1350)]
	[InlineData(40, 2, 1050)]
	[InlineData(70, 1, 750)]
	public void StarsAndCashFromTheTimeLeft(int wait, int stars, int cash)
	{
		StartLevel(2);
		Do("park", "gear 1", "wait " + wait, "park", "gear 1", "wait 4");
		Assert.Equal(stars, PlayerPrefs.GetInt(StaticVariables._levelStarsData + 2));
		Assert.Equal(cash, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Assert.Equal(stars, Enumerable.Range(1, 3).Count(i => Obj("Star" + i).activeSelf));
	}

	/// <summary>
	/// A 3-star run of level 2 is followed by a retry finished after a 70 s wait, the 1-star case
	/// above. The saved stars stay at 3 and the unlocked count stays at 5, so neither is lowered.
	/// </summary>
	[Fact]
	public void AWeakerReplayKeepsTheStarsAndUnlockedLevels()
	{
		StartLevel(2, 5);
		Do("park", "gear 1", "park", "gear 1", "Retry", "wait 5", "park", "gear 1", "wait 70", "park", "gear 1");
		Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables._levelStarsData + 2));
		Assert.Equal(5, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
	}

	/// <summary>
	/// Without any input, the crash sound plays at once and the pre-fail popup shows by 1 s. The
	/// state is still Gameplay at 4 s and turns LevelFail at 6 s.
	/// </summary>
	[Fact]
	public void CrashFailsByItself()
	{
		StartLevel(1);
		Do("crash");
		Assert.True(SoundManager.staticscript.mAudio_crash.isPlaying);
		Do("wait 1");
		Assert.True(Obj("PreFailPopUp").activeSelf);
		Do("wait 3");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
		Do("wait 2");
		Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
	}

	/// <summary>
	/// With the UnlockResumes pref set, a crash after a save point skips the popup. Within 2 s it
	/// shows Resume_Text and puts the car back at x = 50, and play goes on within 6 s more.
	/// </summary>
	[Fact]
	public void UnlockResumesResumesByItself()
	{
		PlayerPrefs.SetInt("UnlockResumes", 1);
		StartLevel(1);
		Do("savepoint", "crash", "wait 2");
		Assert.False(Obj("PreFailPopUp").activeSelf);
		Assert.True(Obj("Resume_Text").activeSelf);
		Assert.Equal(50, Car().transform.position.x);
		Do("wait 6");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
	}

	/// <summary>
	/// After a save point, continue on the pre-fail popup hides the popup and returns the car to x
	/// = 50.
	/// </summary>
	[Fact]
	public void ContinueAtTheLastSavePoint()
	{
		StartLevel(1);
		Do("savepoint", "crash", "wait 1", "continue");
		Assert.False(Obj("PreFailPopUp").activeSelf);
		Assert.Equal(50, Car().transform.position.x);
		Do("wait 6");
		Assert.Equal(e_GameState.Gameplay, StaticVariables.enum_GameState);
	}

	/// <summary>
	/// A video answered Skipped leaves the popup up and the car away from the save point.
	/// </summary>
	[Fact]
	public void ASkippedVideoDoesNotContinue()
	{
		StartLevel(1);
		Advertisement.result = ShowResult.Skipped;
		Do("savepoint", "crash", "wait 1", "continue");
		Assert.True(Obj("PreFailPopUp").activeSelf);
		Assert.NotEqual(50, Car().transform.position.x);
	}

	/// <summary>
	/// With no save point, continue reloads Game_Theme_1: the state is back to None and the car is
	/// at its start, x = 10.
	/// </summary>
	[Fact]
	public void ContinueWithoutASavePointReloadsTheLevel()
	{
		StartLevel(1);
		Do("crash", "wait 1", "continue");
		Assert.Equal("Game_Theme_1", Host.scene);
		Assert.Equal(e_GameState.None, StaticVariables.enum_GameState);
		Assert.Equal(10, Car().transform.position.x);
	}

	/// <summary>
	/// close on the pre-fail popup brings the LevelFail panel and its sound; 3 s later the menu
	/// state is LevelFail too.
	/// </summary>
	[Fact]
	public void LevelFail()
	{
		StartLevel(1);
		Do("crash", "wait 1", "close");
		Assert.Equal(e_GameState.LevelFail, StaticVariables.enum_GameState);
		Assert.True(Obj("LevelFail").activeSelf && !Obj("PreFailPopUp").activeSelf);
		Assert.True(SoundManager.staticscript.mAudio_levelFail.isPlaying);
		Do("wait 3");
		Assert.Equal(e_MenuState.LevelFail, StaticVariables.enum_MenuState);
	}

	/// <summary>
	/// Pause shows the Pause panel and sets the handbrake. The timer text read after 2 s is
	/// unchanged 5 s later, because the stub's deltaTime is frameTime × timeScale, which is 0.02 ×
	/// 0 = 0 here. Resume lets the timer move again.
	/// </summary>
	[Fact]
	public void PauseAndResume()
	{
		StartLevel(1);
		Do("Pause");
		Assert.True(Obj("Pause").activeSelf && !Obj("PlayArea").activeSelf);
		Assert.Equal(1, Car().GetComponent<RCC_CarControllerV3>().handbrakeInput);
		Do("wait 2");
		string timer = GameManager.staticscript.mtext_timer.text;
		Do("wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(timer, GameManager.staticscript.mtext_timer.text);
		Do("Resume", "wait 1");
		Assert.Equal(0, Car().GetComponent<RCC_CarControllerV3>().handbrakeInput);
		Assert.True(!Obj("Pause").activeSelf && Obj("PlayArea").activeSelf);
		Assert.NotEqual(timer, GameManager.staticscript.mtext_timer.text);
	}

	/// <summary>
	/// The first Video200 leaves 1000 cash. With Advertisement.isInitialized false, a second one
	/// only prints the toast, so cash stays at 1000.
	/// </summary>
	[Fact]
	public void RewardedVideo()
	{
		Do("Video200");
		Assert.Equal(1000, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
		Advertisement.isInitialized = false;
		Assert.Contains("Toast: Video is getting ready", Output("Video200"));
		Assert.Equal(1000, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned));
	}

	/// <summary>
	/// Each of the four purchases prints not bought once. The number of split pieces minus one
	/// counts the matches, so "a not bought b" gives 2 - 1 = 1. No levels or vehicles pref is
	/// written.
	/// </summary>
	[Fact]
	public void PurchasesAnsweredUnpaidUnlockNothing()
	{
		string output = Output("NoAds", "UnlockAllLevels", "UnlockAllCars", "unlockalllevelscars");
		Assert.Equal(4, output.Split("not bought").Length - 1);
		Assert.False(PlayerPrefs.HasKey(StaticVariables.sv_iprefLevels));
		Assert.False(PlayerPrefs.HasKey(StaticVariables.sv_prefVehiclesBought));
	}

	/// <summary>
	/// Achievement and Leaderboard print their views, and the saved-game snapshot holds the UTF-8
	/// text 1_1_1. Finishing level 2 with the vehicles string set grants ACH_1 but not ACH_2.
	/// </summary>
	[Fact]
	public void PlayGames()
	{
		Assert.Contains("Achievements:", Output("Achievement"));
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.Contains("Leaderboard", Output("Leaderboard"));
		GSConfig.SaveMyDataSavedGames();
		GSConfig.ShowSavedGames();
		Assert.Equal("1_1_1", System.Text.Encoding.UTF8.GetString(PlayGameServices.snapshots["trainsimSavedKey"]));
		PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "11100000000000000000000");
		StartLevel(2);
		Do("park", "gear 1", "park", "gear 1");
		Assert.Contains(GSConfig.ACH_1, PlayGameServices.achievements);
		Assert.DoesNotContain(GSConfig.ACH_2, PlayGameServices.achievements);
	}

	/// <summary>
	/// The stored collected-count array has 18 entries at the start. After it is set to {5, 6}, a
	/// trip to car selection and back to the menu loads it into GSConfig.objCollectList.
	/// </summary>
	[Fact]
	public void CollectedObjectsRecord()
	{
		Assert.Equal(18, PlayerPrefsX.GetIntArray("objCollectedCount").Length);
		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 5, 6 });
		Do("Play", "wait 2", "CarBack", "wait 2");
		Assert.Equal(new[] { 5, 6 }, GSConfig.objCollectList);
	}

	/// <summary>
	/// Runs 250 frames, which is 5 s at 0.02 s each, collecting sprite names and the y scale of the
	/// flipping icon. Four sprites appear, the scale swings from 0 to 1 within two decimals, and
	/// the arrow ends between x 0.9 and 1.07.
	/// </summary>
	[Fact]
	public void HudHints()
	{
		StartLevel(1);
		var sprite = Obj("HudIcon1").GetComponent<SpriteRenderer>();
		var flip = Obj("HudIcon2").transform;
		var sprites = new HashSet<string>();
		float low = 1, high = 0;
		for (int i = 0; i < 250; i++)
		{
			Host.Frame();
			sprites.Add(sprite.sprite.name);
			low = Math.Min(low, flip.localScale.y);
			high = Math.Max(high, flip.localScale.y);
		}
		Assert.Equal(4, sprites.Count);
		Assert.Equal(0, low, 2);
		Assert.Equal(1, high, 2);
		Assert.InRange(Obj("Arrow").transform.position.x, 0.9f, 1.07f);
	}

	/// <summary>
	/// These buttons only print; the stub's OpenURL logs the link, and none of the buttons leaves
	/// MenuScene.
	/// </summary>
	[Fact]
	public void OtherButtons()
	{
		string output = Output("MoreGames", "RateUs", "Restore", "CarStore");
		Assert.Contains("OpenURL market://search?q=pub:Example Game Studio", output);
		Assert.Contains("rate here", output);
		Assert.Equal("MenuScene", Host.scene);
	}

	/// <summary>
	/// Calls the level's input handler directly and checks only the queued scene name. Retry
	/// follows sv_iThemeNumber, set to 2 by hand, and Upgrade goes to CarSelection. Next goes to
	/// LevelSelection, but to MenuScene once sv_ilevelSelected is 26.
	/// </summary>
	[Fact]
	public void RetryUpgradeAndNextGoWhereTheLevelSays()
	{
		StartLevel(1);
		var input = UnityEngine.Object.FindObjectOfType<UIInputHandler>();
		StaticVariables.sv_iThemeNumber = 2;
		input.InputRecieved("Retry");
		Assert.Equal("Game_Theme_2", StaticVariables.sv_sLoadScene);
		input.InputRecieved("Upgrade");
		Assert.Equal("CarSelection", StaticVariables.sv_sLoadScene);
		input.InputRecieved("Next");
		Assert.Equal("LevelSelection", StaticVariables.sv_sLoadScene);
		StaticVariables.sv_ilevelSelected = 26;
		input.InputRecieved("Next");
		Assert.Equal("MenuScene", StaticVariables.sv_sLoadScene);
		Do("Home", "wait 2");
		Assert.Equal("MenuScene", Host.scene);
	}
}
