public enum e_GameState { None, Tutorial, Gameplay, LevelComplete, LevelFail }
public enum e_MenuState { Null, Menu, Settings, Store, LevelFail }
public enum e_MissionType { TimerBased, Crash }

/// <summary>
/// Pref keys and the values that scenes hand on to each other.
/// </summary>
public class StaticVariables
{
	public static string sv_prefVehiclesBought = "VehiclesBought";
	public static string sv_helpShow = "HelpShow";
	// The level number follows this prefix.
	public static string _levelStarsData = "LevelStars";
	public static string sv_iprefLevels = "LevelsUnlocked";
	public static string sv_iprefMoneyEarned = "MoneyEarned";
	public static string sv_ipreftutorial = "TutorialDone";

	public static e_GameState enum_GameState = e_GameState.None;
	public static e_MenuState enum_MenuState = e_MenuState.Null;
	public static int sv_ilevelSelected = 1;
	public static int sv_iselectedCar = 1;
	public static int sv_iInitialLevel = 1;
	public static int sv_iThemeNumber = 1;
	public static string sv_sLoadScene = "";
}
