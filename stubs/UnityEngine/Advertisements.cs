// A plain stand-in for the Unity ads service, not the service: every ad is ready, is logged by its
// placement and counts as watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady(string placementId) { return true; }
		public static void Show(string placementId, ShowOptions showOptions = null) {
			Debug.Log("Ad shown: " + placementId);
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
