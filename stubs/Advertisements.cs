// Stand-in for the ad service UnityEngine.Advertisements: ready once initialised; a shown video ends Finished.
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
		public static void Initialize(string gameId) { isInitialized = true; }
		public static bool IsReady(string placement) { return isInitialized; }
		public static void Show(string placement, ShowOptions options)
		{
			Debug.Log("Ad shown: " + placement);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
