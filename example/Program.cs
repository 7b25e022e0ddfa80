// Unity's part, played by the engine stand-in: the level select and level 1 built from the game's
// own components with their fields set as the scenes set them, then played frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

static class Example {
	static GameObject Make (string name, bool active = true, GameObject parent = null) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent?.transform;
		made.SetActive (active);
		return made;
	}

	// A trigger box on the hero's path with its minimap marker as its first child.
	static GameObject Zone (string name, float z) {
		// The box keeps the default size of one, so a zone reaches half a unit either side of its
		// z: the start zone at z 2 covers 1.5 to 2.5.
		GameObject zone = Make (name);
		zone.transform.position = new Vector3 (0, 0, z);
		zone.AddComponent<BoxCollider> ().isTrigger = true;
		Make (name + " marker", true, zone).AddComponent<bl_MiniMapItem> ();
		return zone;
	}

	static void Main () {
		LevelManager select = Make ("LevelManager").AddComponent<LevelManager> ();
		select.locks = Enumerable.Range (1, 5).Select (i => Make ("Lock " + i)).ToArray ();
		// Scripts added now start only in the next Frame, so this frame runs Start on the level
		// select; the line after lists whichever locks are inactive afterwards.
		EngineLoop.Frame (0.02f);
		Console.WriteLine ("Level select: locks hidden: " + string.Join (", ", select.locks.Where (l => !l.activeSelf).Select (l => l.name)));
		select.levels (1);
		EngineLoop.Frame (0.02f);
		Console.WriteLine ($"Level 1 pressed: rewarded ads shown {HZIncentivizedAd.shown}, interstitials {HZInterstitialAd.shown}; level {Application.loadedLevel} loaded; levelnum {LevelManager.levelnum}");

		GameObject hero = Make ("Spiderman");
		hero.tag = "Player";
		Animator animator = hero.AddComponent<Animator> ();
		// Only a character controller is checked against boxes for entries, so without it the hero
		// would never set off the zones' triggers.
		hero.AddComponent<CharacterController> ();
		SpidermanAnimationController moves = hero.AddComponent<SpidermanAnimationController> ();
		moves.cam = Make ("Main Camera");
		moves.cameraOriginalTransform = Make ("Camera default").transform;
		GameObject canvas = Make ("Canvas");
		canvas.AddComponent<AudioSource> ();
		AttributesHandler hud = canvas.AddComponent<AttributesHandler> ();
		hud.spiderman = hero;
		hud.healthBar = Make ("Health bar", true, canvas).AddComponent<Image> ();
		hud.staminaBar = Make ("Stamina bar", true, canvas).AddComponent<Image> ();
		hud.gameSaveAds = Make ("Save offer", false, canvas);
		hud.gameOver = Make ("Game over", false, canvas);
		hud.canvasButtons = Make ("Buttons", true, canvas);
		SpidermanHandler web = hero.AddComponent<SpidermanHandler> ();
		web.spiderman = hero;
		// This camera shares the object of moves.cam, which is left untagged, so Camera.main finds
		// no camera in this scene.
		web.myCamera = moves.cam.AddComponent<Camera> ();
		web.cameraOriginalTransform = moves.cameraOriginalTransform;
		web.webAim = Make ("Web aim", true, hero).transform;
		web.canvas = hud.canvasButtons;
		web.joystick = Make ("Joystick", true, hud.canvasButtons);
		web.crawlButton = Make ("Crawl button", false, hud.canvasButtons);
		Make ("AdsMaster").AddComponent<UnityAdsHandler> ().UnityAdsId = "1234567";
		Make ("Level 1").AddComponent<level1handler> ();
		GameObject finish = Zone ("Finish", 6);
		level1finishHandler end = finish.AddComponent<level1finishHandler> ();
		end.levelCompleteScreen = Make ("Level complete", false, canvas);
		end.rescued = Make ("Person", false);
		// Deactivated after its handler and marker are added, the finish box is left out of
		// contacts until something shows it again; the start zone holds it as its finish.
		finish.SetActive (false);
		Zone ("Start", 2).AddComponent<level1starthandler> ().finish = finish;
		Zone ("Rescue", 4).AddComponent<level1rescuehandler> ().rescuePerson = end.rescued;

		HashSet<string> told = new HashSet<string> ();
		// Each pass is one 0.02 s frame, so Play (1.6f) is about 80 frames; the hero is told to
		// run on every frame it is still short of toZ, and the set told lets each observation
		// print only once.
		void Play (float seconds, float toZ = 0) {
			for (int frame = 0; frame < seconds / 0.02f; frame++) {
				if (hero.transform.position.z < toZ)
					moves.onRun ();
				EngineLoop.Frame (0.02f);
				foreach ((string what, bool seen) in new [] { ("the finish is shown", finish.activeSelf), ("the person is rescued", end.rescued.activeSelf),
					("a Unity ad is shown", Advertisement.shown.Count > 0),
					("\"Lockimg\" saved as " + PlayerPrefs.GetInt ("Lockimg"), PlayerPrefs.GetInt ("Lockimg") > 0), ("the level complete screen shows", end.levelCompleteScreen.activeSelf) })
					if (seen && told.Add (what))
						Console.WriteLine ($"{Time.time:F2} s, hero at z {hero.transform.position.z:F2}: {what}; health {AttributesHandler.remainingHealth:F1}, stamina {AttributesHandler.remainingStamina:F1}");
			}
		}
		Input.axes ["Vertical"] = 1;
		// Running is asked for only until z 3, past the start box (1.5 to 2.5) and short of the
		// rescue box, which begins at z 3.5.
		Play (1.6f, 3);
		moves.OnNotRun ();
		moves.OnPunch (true);
		Play (0.5f);
		Console.WriteLine ($"{Time.time:F2} s: stopped and punched: Punching {animator.GetBool ("Punching")}, punched {SpidermanHandler.punched}; stamina {AttributesHandler.remainingStamina:F1}");
		moves.OnPunch (false);
		// The run now aims just past the finish at z 6, inside its box from 5.5 to 6.5.
		Play (1.6f, 6.05f);
		moves.OnNotRun ();
		Play (2.5f);
		Console.WriteLine ($"{Time.time:F2} s: health {AttributesHandler.remainingHealth:F1} (bar {hud.healthBar.fillAmount:F3}), stamina {AttributesHandler.remainingStamina:F1} (bar {hud.staminaBar.fillAmount:F3})");
	}
}
