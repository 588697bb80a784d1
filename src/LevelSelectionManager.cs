/*
 * Menu-scene controller that registers itself in a static slot while enabled and makes sure level
 * 1 is unlocked on first start. It starts a level by writing the level, theme and target scene
 * into StaticVariables and then loading "LoadScene". It also shows and hides the store panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionManager : MonoBehaviour
{
	public static LevelSelectionManager staticscript;

	public GameObject mg_storePanel;
	// Levels up to this one are played in theme 1, the rest in theme 2.
	public int mi_themeOneLevels = 12;

	void OnEnable()
	{
		// Only the first enabled instance takes the slot.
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

	void Awake()
	{
		// Level 1 is open from the first start.
		if (!PlayerPrefs.HasKey(StaticVariables.sv_iprefLevels))
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 1);
		}
	}

	public void ThemeLoad()
	{
		// The level comes from sv_iInitialLevel, so it must be set before this call.
		StaticVariables.sv_ilevelSelected = StaticVariables.sv_iInitialLevel;
		// With 12 theme-one levels, level 12 gives theme 1, while level 13 gives theme 2 and
		// "Game_Theme_2".
		StaticVariables.sv_iThemeNumber = StaticVariables.sv_ilevelSelected <= mi_themeOneLevels ? 1 : 2;
		StaticVariables.sv_sLoadScene = "Game_Theme_" + StaticVariables.sv_iThemeNumber;
		SceneManager.LoadScene("LoadScene");
	}

	public void StoreIn()
	{
		mg_storePanel.SetActive(true);
	}

	public void StoreOut()
	{
		mg_storePanel.SetActive(false);
	}
}
