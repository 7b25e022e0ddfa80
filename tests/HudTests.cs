/*
 * Checks the HUD component and the skin component. The HUD spends and refills stamina from the
 * hero's animator flags and shows it in the bar's fill. When a value runs low it pauses play with
 * a save offer, then acts on the ad answer. The skin component copies one skin's materials onto
 * the hero's base materials. The values are static fields, so tests set them directly and read
 * them back after stepping the loop.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest {
	static AttributesHandler Hud () {
		GameObject canvas = Make ("Canvas");
		canvas.AddComponent<AudioSource> ();
		AttributesHandler hud = canvas.AddComponent<AttributesHandler> ();
		hud.spiderman = Hero ();
		hud.staminaBar = Make ("StaminaBar").AddComponent<Image> ();
		hud.healthBar = Make ("HealthBar").AddComponent<Image> ();
		hud.gameSaveAds = Make ("SaveOffer", false);
		hud.gameOver = Make ("GameOver", false);
		hud.canvasButtons = Make ("Buttons");
		return hud;
	}

	// Opens the save offer for the value that runs low.
	static AttributesHandler Offer (bool health) {
		AttributesHandler hud = Hud ();
		EngineLoop.Frame (0.1f);
		// Health 4 or stamina 3 is low enough to open the offer on the next frame.
		if (health) AttributesHandler.remainingHealth = 4; else AttributesHandler.remainingStamina = 3;
		EngineLoop.Frame (0.1f);
		return hud;
	}

	[Fact]
	public void KickingCostsOneASecondAndIdlingRefillsTwoTenthsEveryTwoSeconds () {
		AttributesHandler hud = Hud ();
		Animator hero = hud.spiderman.GetComponent<Animator> ();
		hero.SetBool ("Kicking", true);
		// A fill of 0.97 for 97 stamina means the bar shows stamina as a fraction of 100.
		EngineLoop.Run (2.3f);
		Assert.Equal ((97f, 0.97f), (AttributesHandler.remainingStamina, hud.staminaBar.fillAmount));
		hero.SetBool ("Kicking", false);
		// Idling for 2.1 s brings one 0.2 refill, taking 97 to 97.2.
		EngineLoop.Run (2.1f);
		Assert.Equal (97.2f, AttributesHandler.remainingStamina, 3);
	}

	[Fact]
	public void RunningCostsHalfAPointEveryThreeTenths () {
		AttributesHandler hud = Hud ();
		hud.spiderman.GetComponent<Animator> ().SetBool ("isRunning", true);
		// 0.9 s holds three 0.3 s steps of 0.5 each, 1.5 in all.
		EngineLoop.Run (0.9f);
		Assert.Equal ((98.5f, 0.985f), (AttributesHandler.remainingStamina, hud.staminaBar.fillAmount));
	}

	[Fact]
	public void LowStaminaPausesTheGameAndOpensOneOfferThoughHealthIsLowToo () {
		// Health is low too, but the offer must name Stamina, and only one offer opens.
		AttributesHandler.remainingHealth = 4;
		AttributesHandler hud = Offer (false);
		Assert.Equal ((0f, "Stamina", true), (Time.timeScale, AttributesHandler.nameofString, hud.gameSaveAds.activeSelf));
	}

	[Fact]
	public void ACompletedAdAddsFiftyToTheValueOfTheOfferAndPlayResumes () {
		AttributesHandler hud = Offer (true);
		// Play resumes at once; the 50 points arrive one frame later, taking 4 to 54.
		hud.OnYesAd ();
		Assert.Equal ((1f, false), (Time.timeScale, hud.gameSaveAds.activeSelf));
		EngineLoop.Frame (0.1f);
		Assert.Equal ((54f, 1), (AttributesHandler.remainingHealth, HZIncentivizedAd.shown));
	}

	[Fact]
	public void WithNoAdToShowYesOnlyClosesTheOffer () {
		AttributesHandler hud = Offer (true);
		// With no ad fetched, Yes closes the offer and resumes play without changing health.
		HZIncentivizedAd.fetched = false;
		hud.OnYesAd ();
		EngineLoop.Frame (0.1f);
		Assert.Equal ((4f, false, 1f), (AttributesHandler.remainingHealth, hud.gameSaveAds.activeSelf, Time.timeScale));
	}

	[Fact]
	public void AnIncompleteAdAddsNothingAndEndsTheGame () {
		AttributesHandler hud = Offer (false);
		// A skipped ad leaves stamina at 3 and plays Death with the buttons hidden.
		HZIncentivizedAd.skipped = true;
		hud.OnYesAd ();
		EngineLoop.Frame (0.1f);
		Assert.True (hud.spiderman.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Death"));
		Assert.Equal ((3f, false), (AttributesHandler.remainingStamina, hud.canvasButtons.activeSelf));
	}

	[Fact]
	public void NoEndsTheGameWithTheGameOverScreenSixSecondsLater () {
		AttributesHandler hud = Offer (true);
		hud.OnNoAd ();
		Assert.True (hud.spiderman.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Death"));
		Assert.Equal ((false, false, 1f), (hud.canvasButtons.activeSelf, hud.gameSaveAds.activeSelf, Time.timeScale));
		// Game over must still be hidden at 5.9 s and shown by 6.0 s.
		EngineLoop.Run (5.9f);
		Assert.False (hud.gameOver.activeSelf);
		EngineLoop.Frame (0.1f);
		Assert.True (hud.gameOver.activeSelf);
	}

	static CharaterActivate Skin (int index) {
		// The static index is set before the frame below, which is when the skin gets applied.
		characterManager.index = index;
		CharaterActivate skin = Make ("Spiderman").AddComponent<CharaterActivate> ();
		skin.Spiderback = Make ("Spiderback", false);
		skin.SpiderOrgFace = new Material ();
		skin.SpiderOrgbody = new Material ();
		// Only the skin-3 materials carry colours; the base ones start at the default colour, so
		// any copy shows.
		skin.SpiderOrgFace3 = new Material { color = Color.green };
		skin.SpiderOrgbody3 = new Material { color = new Color (0, 0, 1) };
		EngineLoop.Frame (0.1f);
		return skin;
	}

	[Fact]
	public void SkinThreeCopiesItsMaterialsOntoTheHeroAndShowsItsBack () {
		CharaterActivate skin = Skin (3);
		Assert.Equal ((Color.green, new Color (0, 0, 1), true), (skin.SpiderOrgFace.color, skin.SpiderOrgbody.color, skin.Spiderback.activeSelf));
	}

	[Fact]
	public void LeavingTheLevelGivesTheBaseMaterialsTheirOwnLookBack () {
		CharaterActivate skin = Skin (3);
		// Loading another scene should undo the copy and leave both base colours at the default
		// again.
		SceneManager.LoadScene ("Menu");
		EngineLoop.Frame (0.1f);
		Assert.Equal ((new Color (), new Color ()), (skin.SpiderOrgFace.color, skin.SpiderOrgbody.color));
	}

	[Fact]
	public void AnyOtherSkinLeavesTheHeroAsItIs () {
		CharaterActivate skin = Skin (0);
		Assert.Equal ((new Color (), false), (skin.SpiderOrgbody.color, skin.Spiderback.activeSelf));
	}
}
