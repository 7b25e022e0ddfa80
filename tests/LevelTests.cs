/*
 * Plays each level's handlers on a scene of zones and enemy objects, then checks what finishing a
 * level does. Finishing saves the Lockimg unlock in PlayerPrefs, shows the complete screen, shows
 * ads and changes health. Levels 1 and 4 move the hero through trigger zones with Walk. Levels 2,
 * 3 and 5 only switch enemy objects off and step the loop. Tests set health and most set levelnum
 * and Lockimg first, because these are shared statics or saved prefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : SceneTest {
	/// <summary>
	/// A zone's minimap marker is its first child, as Zone builds it.
	/// </summary>
	static bool Marked (GameObject zone) => zone.transform.GetChild (0).GetComponent<bl_MiniMapItem> ().isShown;

	// Level 1 from the level select: the start, the rescue zone and the person, the finish.
	static level1finishHandler Level1 (GameObject hero) {
		LevelManager.levelnum = 1;
		PlayerPrefs.SetInt ("Lockimg", 1);
		AttributesHandler.remainingHealth = 100;
		AdsMaster ();
		Make ("Level").AddComponent<level1handler> ();
		level1finishHandler finish = Zone ("Finish", 30).AddComponent<level1finishHandler> ();
		finish.levelCompleteScreen = Make ("LevelComplete", false);
		finish.rescued = Make ("Person", false);
		// The finish starts inactive; entering the start zone is what turns it on.
		finish.gameObject.SetActive (false);
		level1starthandler start = Zone ("Start", 10).AddComponent<level1starthandler> ();
		start.finish = finish.gameObject;
		Zone ("Rescue", 20).AddComponent<level1rescuehandler> ().rescuePerson = finish.rescued;
		EngineLoop.Frame (0.1f);
		Assert.True (Marked (start.gameObject));
		return finish;
	}

	[Fact]
	public void Level1FinishWithThePersonUnlocksTheNextLevelTwoSecondsAfterTheAd () {
		GameObject hero = Hero ();
		level1finishHandler finish = Level1 (hero);
		GameObject start = GameObject.Find ("Start");
		// Entering the start hides it, unmarks it and turns on the finish.
		Walk (hero, 10);
		Assert.True (finish.gameObject.activeSelf && !Marked (start) && !start.activeSelf);
		// The rescue zone shows the person, can no longer be found and marks the finish.
		Walk (hero, 20);
		Assert.True (finish.rescued.activeSelf && GameObject.Find ("Rescue") == null && Marked (finish.gameObject));
		Walk (hero, 30);
		Assert.Equal (new [] { "video" }, Advertisement.shown);
		// Health drops 0.3 by 1.9 s, while the complete screen waits the full 2 s.
		EngineLoop.Run (1.9f);
		Assert.Equal ((99.7f, false), (AttributesHandler.remainingHealth, finish.levelCompleteScreen.activeSelf));
		EngineLoop.Frame (0.1f);
		Assert.Equal ((2, true, false), (PlayerPrefs.GetInt ("Lockimg"), finish.levelCompleteScreen.activeSelf, Marked (finish.gameObject)));
	}

	[Fact]
	public void Level1FinishWithoutThePersonDoesNothing () {
		GameObject hero = Hero ();
		level1finishHandler finish = Level1 (hero);
		// The finish is forced on without the rescue, so the person stays hidden and nothing
		// follows.
		finish.gameObject.SetActive (true);
		Walk (hero, 30);
		EngineLoop.Run (2.1f);
		Assert.Equal ((0, 1, false), (Advertisement.shown.Count, PlayerPrefs.GetInt ("Lockimg"), finish.levelCompleteScreen.activeSelf));
	}

	[Fact]
	public void Level2EndsWhenBothRobbersAreDown () {
		LevelManager.levelnum = 2;
		PlayerPrefs.SetInt ("Lockimg", 1);
		AttributesHandler.remainingHealth = 50;
		level2handler level = Make ("Level").AddComponent<level2handler> ();
		level.robber1 = Make ("Robber1", false);
		level.robber2 = Make ("Robber2");
		level.levelCompleteScreen = Make ("LevelComplete", false);
		// While robber2 is up, 2.1 s raises health from 50 to 80 and the level does not end.
		EngineLoop.Run (2.1f);
		Assert.Equal ((80f, false), (AttributesHandler.remainingHealth, level.levelCompleteScreen.activeSelf));
		level.robber2.SetActive (false);
		EngineLoop.Run (2.1f);
		Assert.Equal ((2, true), (PlayerPrefs.GetInt ("Lockimg"), level.levelCompleteScreen.activeSelf));
	}

	[Fact]
	public void Level3EndsWithAnAdWhenTheGangsterIsDown () {
		LevelManager.levelnum = 3;
		PlayerPrefs.SetInt ("Lockimg", 2);
		AttributesHandler.remainingHealth = 50;
		AdsMaster ();
		level3finishhandler level = Make ("Level").AddComponent<level3finishhandler> ();
		level.gangster = Make ("Gangster", false);
		level.levelfinish = Make ("LevelFinish", false);
		// With the gangster already down, one frame gives 20 health and one ad; the unlock to 3
		// waits 2 s.
		EngineLoop.Frame (0.1f);
		Assert.Equal ((70f, 1), (AttributesHandler.remainingHealth, Advertisement.shown.Count));
		EngineLoop.Run (2.0f);
		Assert.Equal ((3, true), (PlayerPrefs.GetInt ("Lockimg"), level.levelfinish.activeSelf));
	}

	// Level 4: two people to bring from the start zone to the finish zone.
	[Fact]
	public void Level4EndsOnTheSecondDelivery () {
		LevelManager.levelnum = 4;
		PlayerPrefs.SetInt ("Lockimg", 3);
		AttributesHandler.remainingHealth = 50;
		GameObject hero = Hero ();
		AdsMaster ();
		level4handler level = Make ("Level").AddComponent<level4handler> ();
		level.levelCompleteScreen = Make ("LevelComplete", false);
		// This finish is a box made a trigger by hand, with its minimap item on itself rather than
		// on a child.
		level4finishhandler finish = Box ("Finish", new Vector3 (0, 0, 20), new Vector3 (2, 2, 2)).gameObject.AddComponent<level4finishhandler> ();
		finish.GetComponent<BoxCollider> ().isTrigger = true;
		finish.gameObject.AddComponent<bl_MiniMapItem> ();
		finish.rescuePerson = Make ("Person");
		level4starthandler start = Zone ("Start", 10).AddComponent<level4starthandler> ();
		start.finish = finish.gameObject;
		finish.start = start.gameObject;
		finish.levelCompleteScreen = level.levelCompleteScreen;
		EngineLoop.Frame (0.1f);
		// Walking to the finish first only adds 15 health and shows the person; remainingRescue
		// stays at 2.
		Walk (hero, 20);
		Assert.Equal ((65f, 2, true), (AttributesHandler.remainingHealth, level4handler.remainingRescue, finish.rescuePerson.activeSelf));
		// Each round trip sets entered and turns on the finish. Reaching the finish then counts
		// one rescue down, turns the start back on and hides the person.
		for (int delivery = 1; delivery <= 2; delivery++) {
			Walk (hero, 10);
			Assert.True (level4starthandler.entered && finish.gameObject.activeSelf);
			EngineLoop.Run (1.0f);
			Walk (hero, 20);
			Assert.Equal ((2 - delivery, true, false), (level4handler.remainingRescue, start.gameObject.activeSelf, finish.rescuePerson.activeSelf));
			EngineLoop.Run (1.0f);
		}
		// One more second after the second delivery ends the level with one ad and Lockimg 4, and
		// health sits at 60, below the 65 seen earlier.
		EngineLoop.Run (1.0f);
		Assert.Equal ((1, 4, true), (Advertisement.shown.Count, PlayerPrefs.GetInt ("Lockimg"), level.levelCompleteScreen.activeSelf));
		Assert.Equal (60f, AttributesHandler.remainingHealth);
	}

	[Fact]
	public void Level5EndsWithAnAdWhenAllThreeSoldiersAreDown () {
		AttributesHandler.remainingHealth = 50;
		AdsMaster ();
		level5handler level = Make ("Level").AddComponent<level5handler> ();
		level.soldier1 = Make ("Soldier1", false);
		level.soldier2 = Make ("Soldier2", false);
		level.soldier3 = Make ("Soldier3");
		level.levelfinish = Make ("LevelFinish", false);
		// With Soldier3 still up, 2.1 s adds 10 health and shows no ad.
		EngineLoop.Run (2.1f);
		Assert.Equal ((60f, 0), (AttributesHandler.remainingHealth, Advertisement.shown.Count));
		level.soldier3.SetActive (false);
		EngineLoop.Run (2.1f);
		Assert.Equal ((1, true), (Advertisement.shown.Count, level.levelfinish.activeSelf));
	}
}
