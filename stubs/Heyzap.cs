// A stand-in for the Heyzap ad SDK, not the SDK: it shows no ad, only counts the ads it showed.
// As the SDK is asynchronous, a rewarded ad's result reaches the display listener on the next
// frame, after Show() returns: complete, unless a test's own call marked the ad as skipped.
using UnityEngine;

namespace Heyzap {
	public class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);
		static AdDisplayListener listener;
		public static bool fetched, skipped;
		public static int shown;

		public static void Fetch () => fetched = true;
		public static bool IsAvailable () => fetched;
		public static void SetDisplayListener (AdDisplayListener displayListener) => listener = displayListener;
		// A fetched ad is used up by its showing.
		public static void Show () {
			if (!fetched)
				return;
			fetched = false;
			shown++;
			EngineLoop.nextFrame.Add (() => listener?.Invoke (skipped ? "incentivized_result_incomplete" : "incentivized_result_complete", "default"));
		}
	}

	public class HZInterstitialAd {
		public static int shown;
		public static void Show () => shown++;
	}
}
