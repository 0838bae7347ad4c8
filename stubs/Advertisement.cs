// Plain stand-in for the Unity Ads service: shows nothing, prints a line naming the ad and reports
// it watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static void Show(string placementId, ShowOptions options = null) {
			Console.WriteLine("ad: " + placementId);
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
