/*
 * Each call unlocks one of four Play Games achievements through Prime31, with the completion
 * notice shown. staticscript points to the first enabled instance and becomes null when any
 * instance is disabled.
 */
using UnityEngine;
using Prime31;

public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler staticscript;

	public static string ACH_ThirdLevel = "YOUR_ACHIEVEMENT_ID_6";
	public static string ACH_TwelveLevels = "YOUR_ACHIEVEMENT_ID_7";
	public static string ACH_GameComplete = "YOUR_ACHIEVEMENT_ID_8";
	public static string ACH_AllGold = "YOUR_ACHIEVEMENT_ID_9";

	void OnEnable()
	{
		if (staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if (staticscript != null)
		{
			staticscript = null;
		}
	}

	public void ThirdLevelComplete()
	{
		PlayGameServices.unlockAchievement(ACH_ThirdLevel, true);
	}

	public void TwelveLevelsComplete()
	{
		PlayGameServices.unlockAchievement(ACH_TwelveLevels, true);
	}

	public void GameComplete()
	{
		PlayGameServices.unlockAchievement(ACH_GameComplete, true);
	}

	public void AllLevelsGoldMedal()
	{
		PlayGameServices.unlockAchievement(ACH_AllGold, true);
	}
}
