// Stand-in for the ad service UnityEngine.Advertisements: ready once initialised; a shown video ends with `result`, Finished unless a test sets it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized = false;
		public static ShowResult result = ShowResult.Finished;
		public static void Initialize(string gameId) { isInitialized = true; }
		public static bool IsReady(string placement) { return isInitialized; }
		public static void Show(string placement, ShowOptions options)
		{
			Debug.Log("Ad shown: " + placement);
			options.resultCallback(result);
		}
	}
}
