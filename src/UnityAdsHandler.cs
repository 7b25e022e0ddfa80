/*
 * Initializes ads with the configured id on Start and shows the default or rewardedVideo placement
 * only when it reports ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHandler : MonoBehaviour {
	public string UnityAdsId;
	// Use this for initialization
	void Start () {
		Advertisement.Initialize (UnityAdsId);
	}
	
	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady ("rewardedVideo"))
			Advertisement.Show ("rewardedVideo");
	}

	public void ShowAd() {
		if (Advertisement.IsReady ())
			Advertisement.Show ();
	}
}
