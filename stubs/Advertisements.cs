// A stand-in for Unity Ads (UnityEngine.Advertisements), not the service: it shows no ad, only
// keeps the placements that it showed once initialised.
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static readonly List<string> shown = new List<string> ();
		public static string gameId;
		public static bool isInitialized => gameId != null;

		public static void Initialize (string gameId) => Advertisement.gameId = gameId;
		public static bool IsReady (string placementId = "video") => isInitialized;
		public static void Show (string placementId = "video") {
			if (isInitialized)
				shown.Add (placementId);
		}
	}
}
