/*
 * Runs a first-play tutorial as a step machine in which each call to TutorialStart advances
 * mi_step by one and shows that step's finger, tween and instruction text. The PlayerPrefs key
 * sv_ipreftutorial set to 1 marks the tutorial as done. With that key set, Start skips the
 * tutorial and begins the game after a 3 second delay. After step 6, the next call ends the
 * tutorial, saves the flag and loads LoadScene with MenuScene as the target. FuelInstruction and
 * TrafficInstructions reuse the same page outside the step sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialHandler : MonoBehaviour 
{
	private bool mb_tutShow;

	public GameObject mg_tutorialPage;
	public GameObject mg_btnOk;
	public Text mtext_instructions;

	public Image mImg_finger1;
	public Image mImg_finger2;
	public Image mImg_finger3;
	public Image mImg_finger4;

	public GameObject mg_btnD;
	public GameObject mg_btnR;
	public GameObject mg_btnP;
	public GameObject mg_btnControl;

	public GameObject mg_tutorialAlpha;

	public int mi_step;

	public GameObject tutorialPannel;

	void Start () 
	{
		if(PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial)!=1)
		{
			// Starts at 0 so that the increment inside TutorialStart lands on case 1.
			mi_step=0;
			TutorialStart();
			StaticVariables.enum_GameState=e_GameState.Tutorial;
		}
		else
		{
			StartCoroutine(GameManager.staticscript.DelayInGameStart(3f)); //delay for 3 seconds to start cars atumatically
		}
	}

	public void TutorialStart()
	{
		// Once the tutorial is completed, a call only hides the page and mi_step stays where it
		// is.
		if (PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial) == 1) 
		{
			RemoveTuts();
		} 
		else 
		{
			mi_step++;
			switch(mi_step)
			{
			case 1:
				Debug.Log("case:"+mi_step);
				StaticVariables.enum_GameState=e_GameState.Tutorial;
				mg_tutorialPage.SetActive(true);
				mImg_finger1.gameObject.SetActive(true);
				mg_tutorialAlpha.SetActive(true);
				break;

			case 2:
				mImg_finger1.gameObject.SetActive(false);
				mImg_finger2.gameObject.SetActive(true);
				mtext_instructions.text="Tap and Hold the Accelerator to move ahead";
				break;
			case 3:
				// Step 3 reuses the same finger image, moving it to a fixed local position over
				// the brake control.
				mImg_finger2.transform.localPosition=new Vector3(370.8f,-342f,0);
				mtext_instructions.text="Tap and Hold the Brake to Deccelerate Or Reverse";

				break;

			case 4:
				// Removes any running tween on mg_btnP before its scale is set to 4, so the tween
				// cannot override that scale.
				if(mg_btnP.GetComponent<iTween>())
				{
					Destroy(mg_btnP.GetComponent<iTween>());
				}
				mImg_finger2.gameObject.SetActive(false);

				mg_btnP.transform.localScale=new Vector3(4f,4f,4f);
				// The control button pulses to 1.25 scale and back every 0.5 s until step 5
				// removes the tween.
				iTween.ScaleTo(mg_btnControl,iTween.Hash("Name","Control_btn","x",1.25f,"y",1.25f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"Time",0.5));

				mtext_instructions.text="Tap this button to change controls to steering or button depending on the icon shown.";
				break;

			case 5:
				// Removing the pulse and resetting the scale to 1 keeps the button from freezing
				// part-way through a pulse.
				if(mg_btnControl.GetComponent<iTween>())
				{
					Destroy(mg_btnControl.GetComponent<iTween>());
				}
				mg_btnControl.transform.localScale=new Vector3(1f,1f,1f);

				mImg_finger3.gameObject.SetActive(false);
				mtext_instructions.text="Swipe the center of the screen to rotate camera for a better viewing angle.";

				mImg_finger4.gameObject.SetActive(true);
				iTween.MoveAdd(mImg_finger4.gameObject,iTween.Hash("x",200,"time",2,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
				break;

			case 6:
				// ShowTutorialCompleted runs 0.2 seconds later, after the OK button is hidden below. It then
				// shows the button again with the completion text.
				Invoke("ShowTutorialCompleted",0.2f);
				mImg_finger4.gameObject.SetActive(false);
				mg_btnOk.SetActive(false);

				// The action call is skipped when gameConfigs.mee is null.
				if(gameConfigs.mee)
				{
					gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
				}
				break;

			// Reached on the call after step 6, when mi_step is 7 or higher. It clears the finger
			// tween, hides the panel and saves completion. It then starts the delayed game start
			// and leaves for the menu.
			default:
				Debug.LogError("endddd");
				if(mImg_finger4.GetComponent<iTween>())
				{
					Destroy(mImg_finger4.GetComponent<iTween>());
				}
				mImg_finger4.gameObject.SetActive(false);
				tutorialPannel.SetActive(false);
				EndTutorial();
				StartCoroutine(GameManager.staticscript.DelayInGameStart(1f));

				// The target scene name is stored in sv_sLoadScene before LoadScene is loaded, the
				// same pairing used by the menu buttons.
				StaticVariables.sv_sLoadScene = "MenuScene";
				SceneManager.LoadScene ("LoadScene");
				break;
			}
		}
	}

	void ShowTutorialCompleted()
	{
		mg_btnOk.SetActive(true);
		mtext_instructions.text="Congratulations . Tutorial Completed.";
	}

	public void EndTutorial()
	{
		mg_tutorialPage.SetActive(false);
		// Saving this flag makes Start take the non-tutorial branch on later runs.
		PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial,1);

		mg_tutorialAlpha.SetActive(false);
	}

	public void RemoveTuts()
	{
		mg_tutorialPage.SetActive(false);
	}
	/// <summary>
	/// Shows the page without touching mi_step, so these hints do not move the tutorial sequence
	/// forward.
	/// </summary>
	public void FuelInstruction()
	{
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text="When your fuel is low Drive to the nearest Gas Station.";
	}

	public void TrafficInstructions()
	{
		mg_tutorialPage.SetActive(true);
		mtext_instructions.text="Observe the traffic light, you will be penalised for breaking the law.";
	}
}
