/*
 * Static helpers connect the game to Google Play Games through Prime31: achievements, the
 * leaderboard and saved-game snapshots. Start loads the collected-object counts from PlayerPrefsX,
 * or writes the default array when nothing is stored. ShowAchievements, ShowLeaderBoard and
 * ShowSavedGames share one pattern. When the player is signed in, each clears its pending flag in
 * GameConfigs2015 and opens the UI. Otherwise each sets that flag and starts authentication,
 * leaving the request marked as pending. isSignG is updated by the two authentication handlers,
 * and Awake keeps the live instance in obj.
 */
using UnityEngine;
using Google2u;
using Prime31;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Text;

public class GSConfig : MonoBehaviour {

	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	
		public static string ACH_1 ="YOUR_ACHIEVEMENT_ID_1";
		public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
		public static string ACH_3 ="YOUR_ACHIEVEMENT_ID_3";
		public static string ACH_4 ="YOUR_ACHIEVEMENT_ID_4";
		public static string ACH_5 ="YOUR_ACHIEVEMENT_ID_5";
		
		public static string[] Ach_all={};

	/// <summary>
	/// Holds 18 zeros until Start replaces it with the stored array, so its length after Start is
	/// whatever length was saved.
	/// </summary>
	public static int[] objCollectList=new int[18];
	public static int[] UnlockAchievementLevel={5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups={50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters={1,3,4,1,4};


	private static GSConfig obj;
	public static bool isSignG=false;

	// Use this for initialization
	void Start () {
	
		Debug.Log("------- GSCOnfig start::"+objCollectList.Length);
		print("------- GSCOnfig start 11::"+objCollectList.Length);

		// An empty stored array counts as no saved data. In that case the 18 default zeros are
		// written, so later runs take the first branch.
		if(PlayerPrefsX.GetIntArray("objCollectedCount").Length>0)
		{
			Debug.Log("--GSConfig already have data");
			objCollectList=PlayerPrefsX.GetIntArray("objCollectedCount");

		}
		else
		{
			Debug.Log("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray("objCollectedCount",objCollectList);
		}
		print("------- GSCOnfig start 22::"+objCollectList.Length);
	}
	
	void Awake()
	{
		obj=this;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{
	}


	#region GPG
	void authenticationSucceededEvent(string param){
		// The string parameter is never read; only the success or failure of the event matters to
		// isSignG.
		isSignG = true;
	}
	
	
	void HandleAuthenticationFailedEvent(string param)
	{
	
				Debug.Log("Sign in failed GPG");
		isSignG = false;
	}

		#endregion

	/// <summary>
	/// Checks the achievments.
	/// </summary>
	public static void CheckAchievments()
	{
		
		// Achievements are only checked when gameConfigs.ForMobile is set.
		if (gameConfigs.ForMobile) 
		{
			// The bought string holds one character per vehicle, and "1" marks a purchase.
			// Positions 2, 7, 15, 19 and 22 map to ACH_1 to ACH_5. The string must be at least 23
			// characters long, or Substring throws.
			string charactersBought= PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
			 if (charactersBought.Substring( 2, 1)=="1")
			{
				PlayGameServices.unlockAchievement(ACH_1,true);
			}
			 if (charactersBought.Substring( 7, 1)=="1")
			{
				PlayGameServices.unlockAchievement(ACH_2,true);
			}
			 if (charactersBought.Substring( 15, 1)=="1")
			{
				PlayGameServices.unlockAchievement(ACH_3,true);
			}
			 if (charactersBought.Substring( 19, 1)=="1")
			{
				PlayGameServices.unlockAchievement(ACH_4,true);
			}
			 if (charactersBought.Substring( 22, 1)=="1")
			{
				PlayGameServices.unlockAchievement(ACH_5,true);
			}
			} 
	}
	
	public static void ShowAchievements() {
	
		// When the player is not signed in, the flag records that achievements were requested, and
		// authenticate is called instead of showing them.
		if (Prime31.PlayGameServices.isSignedIn()) {
						GameConfigs2015.ShowAchievementsOnSignIn=false;
			Prime31.PlayGameServices.showAchievements();
		} else {
			GameConfigs2015.ShowAchievementsOnSignIn=true;
			Prime31.PlayGameServices.authenticate();
		}
		
	}
	
	public static void ShowLeaderBoard() {
		if (Prime31.PlayGameServices.isSignedIn()) {
			//  means player is Signed to google Palygames....
			GameConfigs2015.ShowLeaderBoardsOnSignIn=false;
			Prime31.PlayGameServices.showLeaderboard(LeaderBoardID);
			} else {
			GameConfigs2015.ShowLeaderBoardsOnSignIn=true;
			Prime31.PlayGameServices.authenticate();
			}
		}

	//This fuction is called for saving the file...
	public static void SaveMyDataSavedGames()
	{
		
		// Each value falls back to 1 when its key is missing. For example, best distance 1200, 300
		// coins and 5 gems give "1200_300_5".
		string ScoreString=
			PlayerPrefs.GetInt("bestDistance", 1) + "_" + PlayerPrefs.GetInt("totalCoins", 1) + "_"+ PlayerPrefs.GetInt("totalGems", 1) ;
		
		//Encoding it to UTF-8 encoding Type
		byte[] saveData= System.Text.Encoding.UTF8.GetBytes(ScoreString); // Converting a string into byte type
		string description = PlayerPrefs.GetInt("bestDistance", 1) +" Best Distance, "
			+ PlayerPrefs.GetInt("totalCoins", 1) +" Coins, "
				+ PlayerPrefs.GetInt("totalGems", 1) +" Total Gems";
		
		// Writes under the same fixed key that ShowSavedGames loads from, so a save and a later
		// load refer to one snapshot.
		PlayGameServices.saveSnapshot("trainsimSavedKey", true, saveData, description, GPGSnapshotConflictPolicy.LastKnownGood);
		
	}
	//This fuction is called for searching the saved progress....
	public static void ShowSavedGames()
	{
		
			if (Prime31.PlayGameServices.isSignedIn()) {
				GameConfigs2015.ShowSavedGamessOnSignIn=false;
				// After opening the snapshot list, a load of the snapshot saved by
				// SaveMyDataSavedGames is also started.
				Prime31.PlayGameServices.showSnapshotList(5,"Saved Game Progress..",false,false);
				Prime31.PlayGameServices.loadSnapshot("trainsimSavedKey");
			
				} else {
				GameConfigs2015.ShowSavedGamessOnSignIn=true;
				Prime31.PlayGameServices.authenticate();

				}
	}
	public static void checkResqueAndBlockersAchievements()
	{
		
	}
}
