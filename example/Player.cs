using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: starts the game at the menu, and turns each typed line into a player's touch
/// or a game event, then runs its frames.
/// </summary>
public static class Player
{
	/// <summary>A fresh start: clean engine, empty prefs, the menu loaded and its first second run.</summary>
	public static void Start()
	{
		Host.Reset(typeof(GameManager).Assembly);
		Host.sceneNames.AddRange(Scenes.names);
		Host.build = Scenes.Build;
		Host.Load("MenuScene");
		Host.Run(1);
	}

	/// <summary>Carries out one line, runs a second of frames (or the seconds waited) and returns the status.</summary>
	public static string Do(string line)
	{
		var words = line.Trim().Split(' ');
		try
		{
			Touch(words);
		}
		catch (Exception e)
		{
			// As Unity does, an exception in a script is logged and the frames go on.
			Debug.LogError(e.Message);
		}
		Host.Run(words[0] == "wait" ? float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) : 1);
		return Status();
	}

	static void Touch(string[] words)
	{
		switch (words[0])
		{
			case "ok": Scenes.tutorial.TutorialStart(); break;
			case "continue": Scenes.failPanel.ContinueButtonClicked(); break;
			case "close": Scenes.failPanel.CloseButtonClicked(); break;
			case "gear":
				GameObject.Find(words[1]).GetComponent<Toggle>().isOn = true;
				GearTogglesUI.Instance.GetActiveToggle(Scenes.gears);
				break;
			case "park": Host.Trigger(Car(), Host.objects.First(g => g.activeInHierarchy && g.tag == "Parking")); break;
			case "savepoint": Host.Trigger(Car(), Scenes.savePoint); break;
			case "crash": Host.Trigger(Scenes.aiCar, Car()); break;
			case "swipe": Swipe(words[1] == "left" ? -300 : 300); break;
			case "wait": break;
			default: UnityEngine.Object.FindObjectOfType<UIInputHandler>().InputRecieved(words[0]); break;
		}
	}

	static GameObject Car()
	{
		return PlayerManager.staticscript.gameObject;
	}

	// A drag across the screen over eleven frames, before the line's second runs.
	static void Swipe(float distance)
	{
		for (int i = 0; i <= 10; i++)
		{
			Input.Feed(i == 0, i < 10, i == 10, 500 + distance * i / 10);
			Host.Frame();
		}
		Input.Feed(false, false, false, 0);
	}

	public static string Status()
	{
		string s = Host.scene + " | game " + StaticVariables.enum_GameState + " | menu " + StaticVariables.enum_MenuState
			+ " | cash " + PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + " | levels " + PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels);
		if (SwipeControl.mee) s += " | level shown " + (SwipeControl.mee.currentValue + 1);
		if (GameManager.staticscript) s += " | level " + StaticVariables.sv_ilevelSelected + " | timer " + GameManager.staticscript.mtext_timer.text;
		return s;
	}

	static void Main()
	{
		Start();
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line);
			Console.WriteLine(Player.Do(line));
		}
	}
}
