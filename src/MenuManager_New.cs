/*
 * Switches the main menu panels and records the open one in StaticVariables.enum_MenuState.
 * Settings and store open after a delay as coroutines, while the about panel is tracked only by
 * b_about and leaves the menu state unchanged.
 */
using UnityEngine;
using System.Collections;

public class MenuManager_New : MonoBehaviour
{
	public static MenuManager_New staticscript;

	public GameObject mg_settingsPanel;
	public GameObject mg_storePanel;
	public GameObject mg_aboutPanel;
	/// <summary>
	/// True while the about panel is open.
	/// </summary>
	public bool b_about;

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

	// Buttons act from here on.
	void Start()
	{
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}

	public IEnumerator SettingsIn(float _delay)
	{
		// The menu state changes only after the wait.
		yield return new WaitForSeconds(_delay);
		mg_settingsPanel.SetActive(true);
		StaticVariables.enum_MenuState = e_MenuState.Settings;
	}

	public void SettingsOut()
	{
		mg_settingsPanel.SetActive(false);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}

	public IEnumerator StoreIn(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mg_storePanel.SetActive(true);
		StaticVariables.enum_MenuState = e_MenuState.Store;
	}

	public void StoreOut()
	{
		mg_storePanel.SetActive(false);
		StaticVariables.enum_MenuState = e_MenuState.Menu;
	}

	public void AboutInfoIn()
	{
		mg_aboutPanel.SetActive(true);
		b_about = true;
	}

	public void AboutInfoOut()
	{
		mg_aboutPanel.SetActive(false);
		b_about = false;
	}
}
