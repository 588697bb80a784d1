/*
 * Animates the level-fail screen and handles the continue prompt's buttons. SlideInPanel slides
 * the panel in, then after a delay the home, more and retry buttons at 0.15 s steps, and 0.85 s
 * later PopFbBtn scales mg_fail up; when that tween ends the menu state becomes LevelFail. A fully
 * watched Unity Ads rewarded video resumes the run through GameManager, while the close button
 * ends the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class LevelFailTween : MonoBehaviour
{
    public static LevelFailTween staticscript;

    [Header("Fail GameObjects")]
    public GameObject mg_fail;

    [Header("Slide UI")]
    public SlideUI script_Panel;
    public SlideUI script_more;
    public SlideUI script_home;
    public SlideUI script_retry;

    [Header("Slide Position")]
    public Vector2 mv_Panel;
    public Vector2 mv_more;
    public Vector2 mv_home;
    public Vector2 mv_retry;

    private UnityEngine.UI.Image mImg_alpha;
    
    private void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    private void OnDisable()
    {
        if(staticscript != null)
        {
            staticscript = null;
        }
    }

    void Start()
    {
        mImg_alpha = gameObject.GetComponent<UnityEngine.UI.Image>();
    }

    public void PopFbBtn()
    {
        // iTween calls StateChange on this object by name when the elastic scale finishes.
        iTween.ScaleTo(mg_fail, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic, "OnComplete", "StateChange", "OnCompleteTarget", gameObject));
    }

    private void StateChange()
    {
        StaticVariables.enum_MenuState = e_MenuState.LevelFail;

    }

    public IEnumerator SlideInPanel(float _delay)
    {
        script_Panel.SetSlideValue(1.0f, 0.15f, mv_Panel);
        yield return new WaitForSeconds(_delay);
        script_home.SetSlideValue(1.0f, 0.15f, mv_home);
        script_more.SetSlideValue(1.0f, 0.3f, mv_more);
        script_retry.SetSlideValue(1.0f, 0.45f, mv_retry);
        Invoke("PopFbBtn", 0.85f);
    }

    public void Fade(float _fromvalue, float _toValue)
    {
        // Tweens alpha between the two values over 0.35 s after 0.12 s, with FadeValue applying
        // each step to this object's Image; Start must have run to cache it.
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
    }

    private void FadeValue(float _value)
    {
        mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
    }

    public void AddReward()
    {
        GameManager.staticscript.checkLevelFailVideo = true;
        GameManager.staticscript.RewardVideoAndGo();
    }

    public void ContinueButtonClicked()
    {
        Debug.Log("continue button clicked");
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {

                resultCallback = result =>

                {
                    Debug.Log("UnityAdsss=" + result.ToString());
                    // Only a finished video gives the reward; skipped or failed results do
                    // nothing.
                    if (result.ToString() == "Finished")
                    {
                        AddReward();
                    }
                }
            }
          );
        }
        else
        {
            // With no video ready, it initializes the ads service if needed and shows a wait
            // toast; the player has to press again.
            if (!Advertisement.isInitialized)
            {
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            }

            if (gameConfigs.mee)
            {
                gameConfigs.mee.jarToast("Video is getting ready, please wait");
            }
        }
    }

    public void CloseButtonClicked()
    {
        Debug.Log("close button clicked");
        GameManager.staticscript.LevelFail();
    } // to close PREFAIL window 
    private void ShowLFAd() { }
    public void WatchVideoFree()
    {

    }
}
