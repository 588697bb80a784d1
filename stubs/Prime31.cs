// Stand-in for the Play Games sign-in and Google billing plug-ins (Prime31): signing in always works,
// achievements, scores and snapshots are kept and printed, and every purchase answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { Manual, LongestPlaytime, LastKnownGood, MostRecentlyModified }

	public static class PlayGameServices
	{
		static bool signedIn = false;
		public static HashSet<string> achievements = new HashSet<string>();
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

		public static void authenticate() { signedIn = true; Debug.Log("Play Games: signed in"); }
		public static bool isSignedIn() { return signedIn; }
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { achievements.Add(achievementId); }
		public static void showAchievements() { Debug.Log("Achievements: " + string.Join(", ", achievements)); }
		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			long best;
			if (!scores.TryGetValue(leaderboardId, out best) || score > best) scores[leaderboardId] = score;
		}
		public static void showLeaderboard(string leaderboardId)
		{
			long best;
			Debug.Log("Leaderboard " + leaderboardId + ": " + (scores.TryGetValue(leaderboardId, out best) ? best.ToString() : "no score"));
		}
		/// <summary>
		/// Unlike Play Games, which saves to the player's cloud account, this stub ignores
		/// createIfMissing, the description and the conflict policy and just replaces the stored
		/// bytes.
		/// </summary>
		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots[snapshotName] = data;
		}
		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			Debug.Log(title + " " + string.Join(", ", snapshots.Keys));
		}
		public static void loadSnapshot(string snapshotName)
		{
			byte[] data;
			Debug.Log("Snapshot " + snapshotName + ": " + (snapshots.TryGetValue(snapshotName, out data) ? System.Text.Encoding.UTF8.GetString(data) : "none"));
		}
	}

	public static class GoogleIAB
	{
		public static void purchaseProduct(string sku) { Debug.Log("Purchase " + sku + ": not bought"); }
	}
}

namespace GooglePlayGames { class Placeholder { } }
namespace GooglePlayGames.BasicApi { class Placeholder { } }
namespace Google2u { class Placeholder { } }
