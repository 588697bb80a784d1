/*
 * Controls the in-game result and pause panels: level complete with a cash reward, level fail,
 * pause and resume, and a temporary park-better warning. A static staticscript reference is set by
 * the first enabled instance and cleared when an instance is disabled. Result and resume flows
 * work through coroutines with fixed delays. These delays order the sound, the panel fades and
 * slides, and the reactivation of controls. Earned cash is saved to PlayerPrefs first and then
 * counted up on screen with an iTween value tween.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIHandler : MonoBehaviour 
{
	//for staticscript as singleton
	public static UIHandler staticscript;

	[Header("InGame UI")]
	public GameObject mg_playArea;
	public GameObject mg_levelFailUI;
	public GameObject mg_levelCompleteUI;
	public GameObject mg_pauseUI;
	public GameObject mg_parkBetterUI;
	public Text mtext_warningText;
	public Text mtext_cashEarned;

	public GameObject ratePopUp;
	public GameObject sharePopUp;

	public Text mtext_playerMoney;
	private int _cashValue;
	
	void OnEnable()
	{
		// Only the first enabled instance becomes staticscript. OnDisable clears the reference no
		// matter which instance is disabled.
		if(staticscript==null)
		{
			staticscript=this;
		}
	}
	
	void OnDisable()
	{
		if(staticscript!=null)
		{
			staticscript=null;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	//load the level complete UI
	public void LevelCompleteUI(int _starValue)
	{
		PlayerManager.staticscript.StopCar();
		mg_playArea.SetActive(false);
		mg_levelCompleteUI.SetActive(true);
		CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
		
		// The reward is 500 plus a per-level rate of 125, 275 or 425 for 1, 2 or 3 stars. For
		// example, 2 stars on level 4 give 500 + 275 × 4 = 1600. Any other star value keeps the
		// previous _cashValue, which starts at 0.
		if(_starValue==1)
		{
			_cashValue=500+125*StaticVariables.sv_ilevelSelected;
		}
		else if(_starValue==2)
		{
			_cashValue=500+275*StaticVariables.sv_ilevelSelected;
		}
		else if(_starValue==3)
		{
			_cashValue=500+425*StaticVariables.sv_ilevelSelected;
		}
		// Saving the reward before the count-up starts means ShowCashText already shows the new
		// total money on every tick.
		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned,PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned)+_cashValue);
		CashTextTween(_cashValue);
		// The win sound and panel animations start 0.5 s after the panel is activated.
		StartCoroutine(LevelWinDelay(_starValue,0.5f));
	}
	
	public void LevelFailUI()
	{
		// The pre-fail panel owned by GameManager is hidden before the final fail panel is shown.
		GameManager.staticscript.mg_preLevelFailUI.SetActive(false);
		mg_levelFailUI.SetActive(true);
		CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
		StartCoroutine(LevelFailDelay(0.5f));
	}
	
	public void PauseUI()
	{
		mg_playArea.SetActive(false);
		mg_pauseUI.SetActive(true);
		PauseUITween.staticscript.Fade(0f,0.75f);
		StartCoroutine(PauseUITween.staticscript.SlideInPanelIn(0.01f));
		if(GameManager.staticscript.helpImage)
		{
			GameManager.staticscript.helpImage.enabled=false;
		}
	}
	
	public void ResumeUI()
	{
		Debug.Log("ui resume");

		GameManager.staticscript.fadeImage.GetComponent<Image>().enabled=false;
		PauseUITween.staticscript.Fade(0.75f,0f);
		StartCoroutine(PauseUITween.staticscript.SlideInPanelOut(0.15f));
		// The pause panel is hidden after 1 s and play controls return after 1.25 s, once the
		// slide-out has had time to finish.
		StartCoroutine(PauseFalseDelay(1f));
		StartCoroutine(ControlTrueDelay(1.25f));
	}

	public void ParkBetterMessageIn(string _warning)
	{
		mtext_warningText.text=_warning;
		// A new scale-in starts only when no iTween is running on the panel, but the warning text
		// is always replaced. On completion the tween calls ParkBetterMessageOut on this object.
		if(mg_parkBetterUI.GetComponent<iTween>()==null)
		{
			iTween.ScaleTo(mg_parkBetterUI,iTween.Hash("Scale",Vector3.one,"time",0.25f,"easetype",iTween.EaseType.linear,"OnComplete","ParkBetterMessageOut","OnCompleteTarget",gameObject));
		}
	}

	public void ParkBetterMessageOut()
	{
		// The message shrinks back to zero after a 3 s delay.
		iTween.ScaleTo(mg_parkBetterUI,iTween.Hash("Scale",Vector3.zero,"delay",3,"time",0.25,"easetype",iTween.EaseType.linear));
	}
	
	IEnumerator PauseFalseDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mg_pauseUI.SetActive(false);
	}
	
	IEnumerator LevelWinDelay(int _starValue,float _delay)
	{
		yield return new WaitForSeconds(_delay);
		if(SoundManager.staticscript!=null)
		{
			//when level complete sound
			SoundManager.staticscript.StopIngameSound();
			SoundManager.staticscript.LevelWin();
		}

		LevelWinTween.staticscript.Fade(0f,0.75f);
		StartCoroutine(LevelWinTween.staticscript.SlideInPanel(0.15f));
		StartCoroutine(LevelWinTween.staticscript.Badge(_starValue,1.5f));
	}
	
	IEnumerator LevelFailDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		if(SoundManager.staticscript!=null)
		{
			SoundManager.staticscript.LevelFail();
		}
		LevelFailTween.staticscript.Fade(0f,0.75f);
		StartCoroutine(LevelFailTween.staticscript.SlideInPanel(0.15f));
	}
	
	IEnumerator ControlTrueDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mg_playArea.SetActive(true);
	}

	void CashTextTween(int _value)
	{
		// Counts from 0 to the reward over 0.5 s after a 3 s delay, calling ShowCashText with each
		// intermediate value.
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",_value,"time",0.5f,"delay",3f,"onupdatetarget",gameObject,"onupdate","ShowCashText","easeType",iTween.EaseType.linear));
	}

	void ShowCashText(int _value)
	{
		Debug.Log("earning");
		mtext_cashEarned.text=_value.ToString();
		mtext_playerMoney.text=PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	public void UpdateCashText()
	{
		mtext_playerMoney.text=PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}
}
