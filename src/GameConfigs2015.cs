/// <summary>
/// What GSConfig asked to show while a Play Games sign-in it started was under way.
/// </summary>
public class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn = false;
	public static bool ShowLeaderBoardsOnSignIn = false;
	public static bool ShowSavedGamessOnSignIn = false;
}
