/*
 * Routes named button presses from the menus, car and level selection, and gameplay to their
 * actions. These cover scene changes, store panels, rewarded ads, in-app purchases and Play Games
 * screens. Start initializes Unity Ads if needed and, half a second later, signs the player in to
 * Play Games on first launch only. InputRecieved ignores every press while the menu state is Null.
 * Scene changes store the target name in sv_sLoadScene and then load LoadScene. Pause freezes time
 * after a delay, and Retry, Home and Resume set Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using Prime31;

public class UIInputHandler : MonoBehaviour
{
	public SelectedLevel selectedLevelRefs; //selected level script

	public GameObject StoreObj;
	void Start ()
	{
		
		if(!Advertisement.isInitialized)
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}
		Invoke("CheckSignIn",0.5f);
	}
	void CheckSignIn()
	{
		Debug.Log("CheckSignInn");
		// The key is written right after authenticate is called, so automatic sign-in is tried
		// once per install whether or not it succeeds.
		if(!PlayerPrefs.HasKey("PlayingForFirstTime"))
		{
			PlayGameServices.authenticate();
			PlayerPrefs.SetInt("PlayingForFirstTime",1);
		}
	}
	/// <summary>
	/// Inputs the recieved.
	/// normal inpu
	/// use switch case to assign code for each button indivduallly
	/// </summary>
	/// <param name="_inputName">_input name.</param>
	public void InputRecieved(string _inputName)
	{
		// A Null menu state blocks every button, including gameplay ones such as Pause and Resume.
		if(StaticVariables.enum_MenuState==e_MenuState.Null)
		{
			return;
		}
		switch(_inputName)
		{
		case "Video200": 
			Debug.LogError("Show reward Video");
			if (Advertisement.IsReady("rewardedVideo")) 
			{
				Advertisement.Show ("rewardedVideo", new ShowOptions
				                    {
					resultCallback = result => 
					{
						Debug.Log("UnityAdsss="+result.ToString());

						// Only a "Finished" result adds 1000 to the stored money. A skipped or
						// failed video gives nothing, and no money text is refreshed here.
						if(result.ToString()=="Finished")
						{
							PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned,PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned)+1000);
						}
					}
				});
			}
			else
			{
				// When no video is ready, Ads is initialized if needed and a toast asks the player
				// to wait. The player has to press the button again.
				if(!Advertisement.isInitialized)
				{
					Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
				}
				if(gameConfigs.mee)
				{
					gameConfigs.mee.jarToast("Video is getting ready, please wait");
				}
			}
			break;

		case "Settings":
			if(StaticVariables.enum_MenuState==e_MenuState.Menu)
			{
				StartCoroutine(MenuManager_New.staticscript.SettingsIn(0.15f));
			}
			break;

		case "Store":
			Debug.Log("store ");
			if(StaticVariables.enum_MenuState==e_MenuState.Menu)
			{
				StartCoroutine(MenuManager_New.staticscript.StoreIn(0.15f));
				Debug.Log("store ");
			}
			break;

		case "MenuHome":
			if(StaticVariables.enum_MenuState==e_MenuState.Settings)
			{
				MenuManager_New.staticscript.SettingsOut();
			}
			else if(StaticVariables.enum_MenuState==e_MenuState.Store)
			{
				MenuManager_New.staticscript.StoreOut();
			}
			break;

		case "Play":
			if(gameConfigs.mee)
			{
				PlusButtonsAPIExample.mee.HideButtons();
			}
			StaticVariables.sv_sLoadScene="CarSelection";
			SceneManager.LoadScene("LoadScene");
			break;

		case "RateUs":
			Debug.Log("rate here");
			break;

		case "About":
			if(MenuManager_New.staticscript.b_about==false)
			{
				MenuManager_New.staticscript.AboutInfoIn();
			}
			else
			{
				MenuManager_New.staticscript.AboutInfoOut();
			}
			break;

		case "LevelSelect":
			// The swipe index is zero-based while level numbers start at 1. For example,
			// currentValue 2 selects level 3 and needs at least 3 unlocked levels.
			if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= SwipeControl.mee.currentValue+1)
			{
				StaticVariables.sv_iInitialLevel=SwipeControl.mee.currentValue+1;
				LevelSelectionManager.staticscript.ThemeLoad();
			}

			break;

		case "LevelBack":
			StaticVariables.sv_sLoadScene="CarSelection";
			SceneManager.LoadScene("LoadScene");
			break;

		case "NextCar":
			SoundManager.staticscript.NextCarClick();
			CameraHandler.staticscript.NextCar();
			break;

		case "PrevCar":
			SoundManager.staticscript.NextCarClick();
			CameraHandler.staticscript.PrevCar();
			break;

		case "CarBack":
			StaticVariables.sv_sLoadScene="MenuScene";
			SceneManager.LoadScene("LoadScene");
			break;
			
		case "CarSelect":
			StaticVariables.sv_iselectedCar=CameraHandler.staticscript.CarSelected();
			// Unlike the other scene changes, this one loads LevelSelection directly without going
			// through LoadScene.
			Application.LoadLevel("LevelSelection");
			break;

		case "BuyCar":
			// The value passed to BuyVehicle is one less than the value CarSelect stores in
			// sv_iselectedCar.
			CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected()-1);
			break;

		case "CarStore":
			break;

		case "CloseStore":
			CarSelectionUIHandler.staticscript.StoreOut();
			break;

		case "LevelStore":
			Debug.Log("store levelselection");
			LevelSelectionManager.staticscript.StoreIn();
			break;
		case "CloseStoreLevel":
			LevelSelectionManager.staticscript.StoreOut();
			break;

		case "Retry":
			// Restores normal time because Pause sets timeScale to 0. Only themes 1 and 2 reload a
			// level; any other theme number does nothing more.
			Time.timeScale = 1;
			
			if(StaticVariables.sv_iThemeNumber==1)
			{
				StaticVariables.sv_sLoadScene="Game_Theme_1";
				SceneManager.LoadScene("LoadScene");
			}
			else if (StaticVariables.sv_iThemeNumber==2)
			{
				StaticVariables.sv_sLoadScene="Game_Theme_2";
				SceneManager.LoadScene("LoadScene");
			}
			break;

		case "Home":
			Time.timeScale = 1;
			StaticVariables.sv_sLoadScene="MenuScene";
			SceneManager.LoadScene("LoadScene");
			break;

		case "Resume":
			Time.timeScale = 1;
			PlayerManager.staticscript.StartCar();
			UIHandler.staticscript.ResumeUI();
			break;

		case "Pause":
			Debug.Log("pause");
			PlayerManager.staticscript.StopCar();
			UIHandler.staticscript.PauseUI();
			// Time freezes 2.5 s after the pause panel starts its fade and slide. Freezing at once
			// would stop time-scaled tweens and delays.
			Invoke("MakePauseTimescale",2.5f);
			break;

		case "Next":
			StaticVariables.sv_sLoadScene="LevelSelection";
			SceneManager.LoadScene("LoadScene");
			Debug.LogError("level is ::"+StaticVariables.sv_ilevelSelected);

			// Both calls load the same LoadScene scene. For levels 25 and 26, sv_sLoadScene
			// already holds MenuScene by the time the load completes.
			if(StaticVariables.sv_ilevelSelected==25 ||StaticVariables.sv_ilevelSelected==26 )
			{
				Debug.Log("scene menu");
				StaticVariables.sv_sLoadScene="MenuScene";
				SceneManager.LoadScene("LoadScene");
			}
			break;

		case "Upgrade":
			StaticVariables.sv_sLoadScene="CarSelection";
			SceneManager.LoadScene("LoadScene");
			break;

		case "MoreGames":
			Application.OpenURL("market://search?q=pub:Example Game Studio");
			break;
			
		case "NoAds":
			// allSkus indexes are 0 for no ads, 1 for all cars, 2 for all levels and 3 for levels
			// and cars together.
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
			break;
			
		case "UnlockAllLevels":
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
			break;
			
		case "UnlockAllCars":
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
			break;

		case "unlockalllevelscars":
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
			break;

		case "NewStore":
			StoreObj.SetActive(true);
			break;
			
		case "Achievement":
			GSConfig.ShowAchievements();
			break;
			
		case "Leaderboard":
			GSConfig.ShowLeaderBoard();
			break;

		case "Restore":
			break;

		}
		
	}


	void MakePauseTimescale()
	{
		// Called only through the delayed Invoke from the Pause case.
		Time.timeScale = 0;
	}
	void Resumee()
	{
		// Does the same as the Resume case except that Time.timeScale is left unchanged.
		PlayerManager.staticscript.StartCar();
		UIHandler.staticscript.ResumeUI();
	}

}
