/*
 * Checks the level-select manager, the loading spinner and the Unity Ads wrapper. Level select
 * hides the locks up to the Lockimg count and loads a level after an ad. The ads wrapper shows
 * nothing until a frame has passed.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest {
	static LevelManager LevelSelect () {
		LevelManager manager = Make ("LevelManager").AddComponent<LevelManager> ();
		manager.locks = Enumerable.Range (0, 5).Select (i => Make ("Lock" + i)).ToArray ();
		return manager;
	}

	[Fact]
	public void LevelSelectHidesTheOpenLocksAndLoadsTheChosenLevelAfterTheRewardedAd () {
		PlayerPrefs.SetInt ("Lockimg", 2);
		LevelManager manager = LevelSelect ();
		EngineLoop.Frame (0.1f);
		// Lockimg 2 hides locks 0 to 2 and leaves 3 and 4 shown.
		Assert.Equal (new [] { false, false, false, true, true }, manager.locks.Select (l => l.activeSelf));
		manager.levels (2);
		EngineLoop.Frame (0.1f);
		// After the frame, choosing level 2 shows the rewarded ad and loads scene index 3.
		Assert.Equal ((1, 0, 2, 3), (HZIncentivizedAd.shown, HZInterstitialAd.shown, LevelManager.levelnum, Application.loadedLevel));
	}

	[Fact]
	public void WithNoFetchedAdBothButtonsShowTheInterstitialAndBackLoadsLevelOne () {
		LevelManager manager = LevelSelect ();
		// No frame has run, so both calls show the interstitial instead; back loads scene 1.
		manager.levels (2);
		manager.backbtn ();
		EngineLoop.Frame (0.1f);
		Assert.Equal ((0, 2, 1), (HZIncentivizedAd.shown, HZInterstitialAd.shown, Application.loadedLevel));
	}

	[Fact]
	public void LoadingScreenSpinsAndLoadsGameTwoSecondsIn () {
		Transform spinner = Make ("Loading").AddComponent<rotateloadig> ().transform;
		EngineLoop.Run (2.0f);
		// Two seconds of spinning leave z at 350, and Game loads only on the next frame.
		Assert.Equal (350, spinner.localEulerAngles.z, 2);
		Assert.Null (SceneManager.GetActiveScene ().name);
		EngineLoop.Frame (0.1f);
		Assert.Equal ("Game", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void AdsMasterInitialisesUnityAdsThenShowsBothAds () {
		UnityAdsHandler ads = Make ("AdsMaster").AddComponent<UnityAdsHandler> ();
		ads.UnityAdsId = "1234567";
		// Before the first frame this call shows nothing.
		ads.ShowAd ();
		Assert.Empty (Advertisement.shown);
		EngineLoop.Frame (0.1f);
		ads.ShowAd ();
		ads.ShowRewardedAd ();
		Assert.Equal ("1234567", Advertisement.gameId);
		Assert.Equal (new [] { "video", "rewardedVideo" }, Advertisement.shown);
	}
}
