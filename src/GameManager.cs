/*
 * Runs one level. LevelManager hands it a LevelData object through SetLevelData, which places the
 * selected car at the start transform, copies the parking paths and, for timer missions, loads the
 * first time limit. While the shared StaticVariables.enum_GameState is Gameplay, Update counts the
 * timer down toward LevelFail or counts crash-mission play time up. Outside callers drive the
 * rest: CheckIfParkingComplete advances paths, LevelComplete grades and saves progress, and
 * PreLevelFail opens a continue prompt that either restores the run or ends in LevelFail.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake and cleared in OnDisable; other classes reach the running
	/// manager through it.
	/// </summary>
	public static GameManager staticscript;

	public Text mtext_timer;
	public GameObject[] mg_playerCarArray;
	public int mi_carSelected;

	/// <summary>
	/// Seconds left for the current parking; counts down only in timer missions and is reloaded per
	/// parking by StartNextPath.
	/// </summary>
	private float mf_remainingTime;
	private float mf_playTime;
	[HideInInspector]
	public int mi_numberOfParkings;
	private GameObject[] mg_parkingSpots;
	/// <summary>
	/// Limit the current parking started with; LevelComplete divides the remaining time by it to
	/// grade stars.
	/// </summary>
	private float mf_timeSetInitial;

	#region Fading Images UI
	public Image fadeImage;
	public Image helpImage;
	public Image fadeImageRetry;
	public GameObject checkPointText;
	public GameObject handHelp;
	public bool checkLevelFailVideo;
	public Transform mainCamera;
	public GameObject mg_preLevelFailUI;

	public GameObject Watch_Video;
	public GameObject Unlock_Resume;
	public GameObject Resume_Text;

	public GameObject Watch_Video_InGame;
	#endregion

	public GameObject[] mg_playerCarArrayTrailer;

	private Rigidbody RCCCUrrentTrailerRigidBody;
	private LevelData script_levelData;
	private RCC_CarControllerV3 RCCCUrrentCar;
	private ConfigurableJoint RCCCUrrentTrailer;

	#region MonoBehaviour Methods

	/// <summary>
	/// Shows the continue prompt. With the UnlockResumes key saved, the resume runs by itself after
	/// one second and the video and unlock buttons are hidden; otherwise a one-second countdown
	/// starts that fails the level after five ticks unless stopped.
	/// </summary>
	public void PreLevelFailUI()
	{
		mg_preLevelFailUI.SetActive(true);

		if (PlayerPrefs.HasKey("UnlockResumes"))
		{
			checkLevelFailVideo = true;
			Invoke("RewardVideoAndGo", 1);
			Watch_Video.SetActive(false);
			Unlock_Resume.SetActive(false);
			Resume_Text.SetActive(true);
		}
		else
		{
			StartCoroutine("ClosePrefailPopUpAutomatic");
		}
	}

	/// <summary>
	/// Stops the countdown before hiding the prompt, so a resumed run is not failed by a pending
	/// tick.
	/// </summary>
	public void PreLevelFailUIOFF()
	{
		Debug.Log("prelevefailui off");
		StopCountCoroutine();
		mg_preLevelFailUI.SetActive(false);
	}
	
    /// <summary>
    /// Starts the screen fade-in and the timed AutoCam shutdown, shows the help sequence only while
    /// the help pref is 0, registers the singleton and sets the state to None so Update does
    /// nothing until Gameplay is set.
    /// </summary>
    void Awake()
    {
        fadeImage.GetComponent<Image>().enabled = true;
        StartCoroutine("ImageFadeOne");
        StartCoroutine("AutoCamDeactivate");
       
        // Help only appears while the pref is unset, so the first level played shows it.
        if (PlayerPrefs.GetInt(StaticVariables.sv_helpShow) == 0)
        {
            PlayerPrefs.SetInt(StaticVariables.sv_helpShow, 1);
            StartCoroutine("fadeInHelpImage");
        }
        else
        {
            helpImage.GetComponent<Image>().enabled = false;
        }
        if(staticscript == null)
        {
            staticscript = this;
        }
        StaticVariables.enum_GameState = e_GameState.None;
     
    } // oveeride of Awake 
      //Helping hand coroutine
    IEnumerator fadeInHelpImage()
    {
        // Help timeline: after 2 s the image fades in over 0.5 s, is held 3 s and fades out, then
        // the hand hint shows for 5 s.
        yield return new WaitForSeconds(2.0f);
        Debug.Log("show help here");
        helpImage.GetComponent<Image>().enabled = true;
        helpImage.CrossFadeAlpha(1f, 0.5f, false);
        StartCoroutine("fadeOutHelpImage");
    }
    IEnumerator fadeOutHelpImage()
    {
        yield return new WaitForSeconds(3.0f);
        helpImage.CrossFadeAlpha(0f, 0.5f, false);
        ShowHandHelp();

    }
    void ShowHandHelp()
    {
        handHelp.SetActive(true);
        Invoke("HideHandHelp", 5f);
    }

    void HideHandHelp()
    {
        handHelp.SetActive(false);
    }

    /// <summary>
    /// Needs an object named Car Camera Rig with an AutoCam component, which is disabled five
    /// seconds in.
    /// </summary>
    IEnumerator AutoCamDeactivate()
    {
        yield return new WaitForSeconds(5.0f);
        GameObject.Find("Car Camera Rig").GetComponent<AutoCam>().enabled = false;
    }
    /// <summary>
    /// Fades the overlay to full alpha over 0.5 s; ImageFadeZero then waits 0.6 s and fades it out
    /// over 1 s, uncovering the scene.
    /// </summary>
    public IEnumerator ImageFadeOne()
    {
        yield return new WaitForSeconds(0.0f);
        fadeImage.CrossFadeAlpha(1f, 0.5f, false);
        StartCoroutine("ImageFadeZero");
    }

    IEnumerator ImageFadeZero()
    {
        yield return new WaitForSeconds(0.6f);
        fadeImage.CrossFadeAlpha(0f, 1f, false);

    }

    void OnDisable()
    {
        if(staticscript != null)
        {
            staticscript = null;
        }
    }

	void Start()
	{
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 2);
		}
	} // override of Start Method 

	// Update is called once per frame
	void Update()
	{
		// Timers run only in Gameplay, so the None state between parkings and the end states
		// freeze them.
		if (StaticVariables.enum_GameState == e_GameState.Gameplay)
		{
			if (script_levelData.enum_missionType == e_MissionType.TimerBased)
			{
				DeductionOfTime();
			}
			else if (script_levelData.enum_missionType == e_MissionType.Crash)
			{
				CalculationGameTime();
			}
		}
	} // oveeride of Update

	#endregion

	#region GameManagement
	public Image closeBtn;

	private int cnt;

	// level data has to be sent on start from level manager 
	public void SetLevelData(GameObject _levelDataGameObject)
	{
		// sv_iselectedCar is 1-based, hence the minus one; both car arrays need an entry for every
		// selectable car. The camera is given the car before it is moved to the level start.
		UnityEngine.Object.FindObjectOfType<RCC_Camera>().SetPlayerCar(mg_playerCarArray[StaticVariables.sv_iselectedCar - 1]);

		// Level Data assigned
		mf_remainingTime = mf_playTime = 0.0f;
		script_levelData = _levelDataGameObject.GetComponent<LevelData>();

		mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].SetActive(true);
		mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].transform.position = script_levelData.mt_startPosition.position;
		mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].transform.rotation = script_levelData.mt_startPosition.rotation;

		mi_numberOfParkings = script_levelData.mi_numberOfParkings;

		mg_parkingSpots = new GameObject[script_levelData.mg_parkingPathArray.Length];
		for (int i = 0; i < mg_parkingSpots.Length; i++)
		{
			mg_parkingSpots[i] = script_levelData.mg_parkingPathArray[i];
		}

		if (script_levelData.enum_missionType == e_MissionType.TimerBased)
		{
			// Loads the limit for parking 0; mf_timer needs one entry per parking, since
			// StartNextPath indexes it by parking number.
			mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer[0];
		}
		else if (script_levelData.enum_missionType == e_MissionType.Crash)
		{
			mtext_timer.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			Debug.LogError("Mission Type Not Set");
		}

		RCCCUrrentCar = mg_playerCarArray[StaticVariables.sv_iselectedCar - 1].GetComponent<RCC_CarControllerV3>();
		if (mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1] != null)
		{
			RCCCUrrentTrailer = mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1].GetComponent<ConfigurableJoint>();
			RCCCUrrentTrailerRigidBody = mg_playerCarArrayTrailer[StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody>();
		}

	} //SetLevelData

	#region Popup based on MissionType
	/// <summary>
	/// The Gameplay guard makes repeated triggers grade once; it then shows stars, keeps the best
	/// star count, unlocks the next level, awards achievements and, when gameConfigs.mee exists,
	/// submits the saved money total as score.
	/// </summary>
	public void LevelComplete()
	{
		Debug.Log("LevelCompleted");
		if (StaticVariables.enum_GameState != e_GameState.Gameplay)
		{
			return;
		}
		StaticVariables.enum_GameState = e_GameState.LevelComplete;
		if (script_levelData.enum_missionType == e_MissionType.Crash)
		{
			// Every Crash branch below gives 3 stars whatever the play time.
			// For rank and score based on play time
			if(mf_playTime <= 45f)
			{
				UIHandler.staticscript.LevelCompleteUI(3);
				PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), 3);
				StarCheck(3);
			}
			else if (mf_playTime > 45f && mf_playTime <= 90f)
			{
				UIHandler.staticscript.LevelCompleteUI(3);

				PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), 3);
				StarCheck(3);
			}
			else if(mf_playTime > 90f)
			{
				UIHandler.staticscript.LevelCompleteUI(3);

				PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), 3);
				StarCheck(3);
			}
		}
		else if (script_levelData.enum_missionType == e_MissionType.TimerBased)
		{
			// Stars come from the percent of time left, truncated to int: 6 s of 60 is 10% for 1
			// star, 12 s of 60 is 20% for 2, 40 s of 60 is 66% for 3.
			if ((int)((mf_remainingTime / mf_timeSetInitial) * 100) <= 10)
			{
				UIHandler.staticscript.LevelCompleteUI(1);
				StarCheck(1);
			}
			else if ((int)((mf_remainingTime / mf_timeSetInitial) * 100) > 10 && (int)((mf_remainingTime / mf_timeSetInitial) * 100) <= 60)
			{
				UIHandler.staticscript.LevelCompleteUI(2);
				StarCheck(2);
			}
			else if ((int)((mf_remainingTime / mf_timeSetInitial) * 100) > 60)
			{
				UIHandler.staticscript.LevelCompleteUI(3);
				StarCheck(3);
			}
		}

		#region Level_Unlock_Code

		// Stores sv_ilevelSelected + 1 unless a higher value is saved: clearing level 5 with 3
		// saved writes 6, with 9 saved leaves 9.
		if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) <= StaticVariables.sv_ilevelSelected + 1)
            PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, StaticVariables.sv_ilevelSelected + 1);

        #endregion

        WatchVideoLSHandlerNew._instance.UpdateStatusOfUnlock(StaticVariables.sv_ilevelSelected + 1);
        if (StaticVariables.sv_ilevelSelected == 3)
			AchievementHandler.staticscript.ThirdLevelComplete();
		else if (StaticVariables.sv_ilevelSelected == 12)
			AchievementHandler.staticscript.TwelveLevelsComplete();
		else if (StaticVariables.sv_ilevelSelected == 24)
			AchievementHandler.staticscript.GameComplete();

		bool _check = true;
		// Levels 1 to 24; one level without 3 stored stars blocks the all-gold achievement.
		for (int i = 1; i < 25; i++)
		{
			if (PlayerPrefs.GetInt(StaticVariables._levelStarsData + i.ToString()) != 3)
				_check = false;
		}
		
		
		if (_check)
			AchievementHandler.staticscript.AllLevelsGoldMedal();

		if (gameConfigs.mee)
		{
			GSConfig.CheckAchievments();
			Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned), string.Empty);
		}
	} // Has to be called Externally

	/// <summary>
	/// Only ever raises the stored count, so 2 stars on a level saved at 3 leaves 3.
	/// </summary>
	public void StarCheck(int _star)
	{
		if (PlayerPrefs.GetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString()) < _star)
		{
			PlayerPrefs.SetInt(StaticVariables._levelStarsData + StaticVariables.sv_ilevelSelected.ToString(), _star);
		}
	}
	#endregion

	#region GameStates
	/// <summary>
	/// The LEVELFAIL page actions run before the state guard, so they run on every call; the prompt
	/// and sounds come only while still in Gameplay.
	/// </summary>
	public void PreLevelFail()
	{
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 2);
		}
		if (StaticVariables.enum_GameState != e_GameState.Gameplay)
		{
			return;
		}
		Debug.Log("pre game fail");
		PreLevelFailUI();
		SoundManager.staticscript.LevelFail();
		SoundManager.staticscript.StopIngameSound();
		Debug.Log("sound off ");
	} // has to be called externally
	
	/// <summary>
	/// Each tick adds one to cnt and starts the next tick; at 5 it resets cnt, StopCountCoroutine
	/// halts the ticks by name and LevelFail ends the level about five seconds after the prompt.
	/// </summary>
	public IEnumerator ClosePrefailPopUpAutomatic()
	{
		yield return new WaitForSeconds(1.0f);
		cnt = cnt + 1;
		StartCoroutine("ClosePrefailPopUpAutomatic");

		if(cnt >= 5)
		{
			cnt = 0;
			StopCountCoroutine();
			staticscript.LevelFail();
		}
		
	}
	public void StopCountCoroutine()
	{
		cnt = 0;
		StopCoroutine("ClosePrefailPopUpAutomatic");
	}

	/// <summary>
	/// Stops the countdown and in-game sound, leaves Gameplay so Update and LevelComplete stop
	/// acting, and shows the fail screen.
	/// </summary>
	public void LevelFail()
	{
		Debug.LogError("Show level fail");
		StopCountCoroutine();

		SoundManager.staticscript.StopIngameSound();
		StaticVariables.enum_GameState = e_GameState.LevelFail;
		UIHandler.staticscript.LevelFailUI();
	}

	private void ShowLFAd() { }
	
	public void Resume()
	{
	}

	public void Pause()
	{
	} // Has to be externally called
	#endregion

	#region Timer
	/// <summary>
	/// Fails the level once at zero: LevelFail leaves Gameplay, so Update stops calling here.
	/// </summary>
	private void DeductionOfTime()
	{
		mf_remainingTime -= Time.deltaTime;

		if (mf_remainingTime <= 0.0f)
		{
			if (StaticVariables.enum_GameState == e_GameState.Gameplay)
			{
				LevelFail();
			}
		}
		else
		{
			// m:ss display: 75.4 s gives min 1 and sec 15.4, shown as 1:15.
			float _min = Mathf.Floor(mf_remainingTime / 60);
			float _sec = mf_remainingTime % 60;
			mtext_timer.text = string.Format("{0:0}:{1:00}", _min, _sec);
		}
	}

	private void CalculationGameTime()
	{
		mf_playTime += Time.deltaTime;
	}

	#endregion

	/// <summary>
	/// Returns true when no parkings remain; otherwise it moves to the next path and returns false.
	/// Switching to None lets this advance once per finished parking, and StartNextPath sets
	/// Gameplay again.
	/// </summary>
	public bool CheckIfParkingComplete()
    {
		if (mi_numberOfParkings > 0)
		{
			Debug.Log("Park number: " + mi_numberOfParkings);
			if (StaticVariables.enum_GameState != e_GameState.None)
			{
				StaticVariables.enum_GameState = e_GameState.None;
				StartNextPath();
				Debug.Log("Next Target");
			}
			
			return false;
		}
		return true;
    }

    void StartNextPath()
    {
	    Debug.Log("StartNextPath");
		PlayerManager.staticscript.ResetParkingFlags();
		// With total N and remaining r, the finished path is N-(r+1) and the next is N-r: for N=3,
		// r=2 it hides path 0, shows path 1 and loads mf_timer[1].
		mg_parkingSpots[script_levelData.mi_numberOfParkings - (mi_numberOfParkings + 1)].SetActive(false);
        if (script_levelData.enum_missionType == e_MissionType.TimerBased)
        {
            mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer[script_levelData.mi_numberOfParkings - mi_numberOfParkings];
        }

        mg_parkingSpots[script_levelData.mi_numberOfParkings - mi_numberOfParkings].SetActive(true);
        StaticVariables.enum_GameState = e_GameState.Gameplay;
    }

    public IEnumerator DelayInGameStart(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        StaticVariables.enum_GameState = e_GameState.Gameplay;
        if (SoundManager.staticscript != null)
        {
            SoundManager.staticscript.InGameMusic();
        }
    }

    public void FadeRetryImageOn()
    {
        print("change cam values");
        fadeImageRetry.GetComponent<Image>().enabled = true;
        Invoke("FadeRetryImageOff", 1.2f);
    }

    public void FadeRetryImageOff()
    {
        fadeImageRetry.CrossFadeAlpha(0f, 1f, false);
        Invoke("DeactivateRetryFadeImage", 2f);

    }

    void DeactivateRetryFadeImage()
    {
        fadeImageRetry.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Restores the run after a continue. Without a save point the scene reloads. With a car save
    /// point and no trailer save point, the car is repaired, braked, stopped and placed there with
    /// gravity off until UndoingResets frees it a second later. A cached trailer gets its joint
    /// locked and motion cleared for 0.2 s.
    /// </summary>
    public void WatchVideoToResumePreFail()
    {
        FadeRetryImageOn();

            if (SavePointHandler._instance.LastSavePointTransform == null)
            {
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {
                if (SavePointHandler._instance.LastSavePointTransformTrailer == null)
                {

                    RCCCUrrentCar.repairNow = true;
                    RCCCUrrentCar.handbrakeInput = 1000000;
                    RCCCUrrentCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    Invoke("UndoingResets", 1);
                    RCCCUrrentCar.transform.position = SavePointHandler._instance.LastSavePointTransform.position;
                    RCCCUrrentCar.transform.rotation = SavePointHandler._instance.LastSavePointTransform.rotation;
                    RCCCUrrentCar.GetComponent<Rigidbody>().useGravity = false;
                }
            }

        // Unity's object truth test is false for a missing or destroyed joint, so cars without a
        // trailer skip this.
        if (RCCCUrrentTrailer && RCCCUrrentTrailer.gameObject != null)
        {
            RCCCUrrentTrailer.angularXMotion = ConfigurableJointMotion.Locked;
            RCCCUrrentTrailer.angularYMotion = ConfigurableJointMotion.Locked;
            RCCCUrrentTrailerRigidBody.velocity = Vector3.zero;
            RCCCUrrentTrailerRigidBody.angularVelocity = Vector3.zero;
            RCCCUrrentTrailerRigidBody.useGravity = false;
            Invoke("ResettingTrailers", 0.2f);
        }

    }

    void ResettingTrailers()
    {
        RCCCUrrentTrailer.angularXMotion = ConfigurableJointMotion.Limited;
        RCCCUrrentTrailer.angularYMotion = ConfigurableJointMotion.Limited;
        RCCCUrrentTrailerRigidBody.useGravity = true;
    }

    void UndoingResets()
    {
        RCCCUrrentCar.repairNow = false;
        RCCCUrrentCar.handbrakeInput = 0;
        RCCCUrrentCar.GetComponent<Rigidbody>().useGravity = true;
    }

    public RCC_CarControllerV3[] selectableVehicles;
    int selectedCarIndex;

    public void SelectVehicle(int index)
    {
        selectedCarIndex = index;
    }

    /// <summary>
    /// True resumes music, stops the fail sound, closes the prompt with its countdown and restores
    /// the run; false ends the level.
    /// </summary>
    public void RewardVideoAndGo()
    {
        if (checkLevelFailVideo)
        {
            Debug.Log("Game continued");
            SoundManager.staticscript.InGameMusic();
            SoundManager.staticscript.StopLevelFailSound();
            PreLevelFailUIOFF();
            WatchVideoToResumePreFail();
        }
        else
        {
            Debug.Log("game fail");
            LevelFail();
        }

    }
    #endregion
}
