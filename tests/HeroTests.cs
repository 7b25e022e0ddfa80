/*
 * Drives the hero's move controller and web handler through their input handlers on a scene that
 * each test builds anew. It then checks animator flags and states, positions and static flags
 * after stepping the loop by set times. Both builders wire the component's camera and UI objects
 * and step one frame first. The web builder also adds a building tagged Buildings and a ground
 * slab, then throws the web at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeroTests : SceneTest {
	/// <summary>
	/// The default camera pose (0, 2, -5) is where onRun must put the camera back.
	/// </summary>
	static SpidermanAnimationController Moves () {
		SpidermanAnimationController moves = Hero ().AddComponent<SpidermanAnimationController> ();
		moves.cam = Make ("Camera");
		moves.cameraOriginalTransform = Make ("CameraDefault").transform;
		moves.cameraOriginalTransform.position = new Vector3 (0, 2, -5);
		EngineLoop.Frame (0.1f);
		return moves;
	}

	/// <summary>
	/// Reads the current state of animator layer 0.
	/// </summary>
	static bool Playing (Component hero, string state) => hero.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (state);

	[Fact]
	public void APunchHitsForOneSecondAndNoKickStartsMeanwhile () {
		SpidermanAnimationController moves = Moves ();
		Animator animator = moves.GetComponent<Animator> ();
		moves.OnPunch (true);
		// The kick arrives while the punch is still on, so Kicking is expected to stay false.
		moves.OnKick (true);
		Assert.True (Playing (moves, "Punch") && animator.GetBool ("Punching") && !animator.GetBool ("Kicking") && SpidermanHandler.punched);
		EngineLoop.Run (1.0f);
		Assert.False (SpidermanHandler.punched);
	}

	[Fact]
	public void AJumpLiftsTheHeroThreeUnitsNineTenthsOfASecondLater () {
		SpidermanAnimationController moves = Moves ();
		moves.OnJump (true);
		// The hero is still on the ground at 0.8 s; the 3-unit lift shows only after the next 0.1
		// s frame.
		EngineLoop.Run (0.8f);
		Assert.Equal (0, moves.transform.position.y);
		EngineLoop.Frame (0.1f);
		Assert.Equal (3, moves.transform.position.y, 3);
	}

	[Fact]
	public void TheJoystickRunsTheHeroAndResetsTheCameraThenStopReturnsToIdleOrWallIdle () {
		SpidermanAnimationController moves = Moves ();
		Animator animator = moves.GetComponent<Animator> ();
		// Axes (1, 0.5) give the expected step (0.05, 0, 0.025), which is the axes scaled by 0.05.
		Input.axes ["Horizontal"] = 1;
		Input.axes ["Vertical"] = 0.5f;
		moves.cam.transform.position = new Vector3 (9, 9, 9);
		moves.onRun ();
		Near (new Vector3 (0.05f, 0, 0.025f), moves.transform.position);
		Near (new Vector3 (0, 2, -5), moves.cam.transform.position);
		moves.OnPunch (true);
		Assert.True (animator.GetBool ("isRunning") && Playing (moves, "Run"));
		moves.OnNotRun ();
		Assert.True (!animator.GetBool ("isRunning") && Playing (moves, "Idle"));
		// While wall crawling, stopping should go to Wall Idle instead of Idle.
		animator.SetBool ("Wall Crawling", true);
		moves.OnNotRun ();
		Assert.True (!animator.GetBool ("Wall Crawling") && animator.GetBool ("OnWall Idle") && Playing (moves, "Wall Idle"));
	}

	[Fact]
	public void BackOnTheJoystickTurnsTheHeroTowardAHalfTurn () {
		SpidermanAnimationController moves = Moves ();
		EngineLoop.Frame (0.02f);
		moves.OnBackJoystick ();
		// 36 degrees is a fifth of the half turn, reached from one call.
		Assert.Equal (36, moves.transform.eulerAngles.y, 2);
	}

	static SpidermanHandler Web (Vector3 at, Vector3 aim) {
		GameObject hero = Hero ();
		hero.transform.position = at;
		SpidermanHandler web = hero.AddComponent<SpidermanHandler> ();
		web.spiderman = hero;
		web.myCamera = Make ("Camera").AddComponent<Camera> ();
		web.cameraOriginalTransform = Make ("CameraDefault").transform;
		web.canvas = Make ("Canvas");
		web.joystick = Make ("Joystick");
		web.crawlButton = Make ("CrawlButton", false);
		web.webAim = Make ("WebAim").transform;
		web.webAim.parent = hero.transform;
		// The aim ray starts one unit above the hero's position.
		web.webAim.localPosition = Vector3.up;
		web.webAim.rotation = Quaternion.LookRotation (aim);
		Box ("Building", new Vector3 (0, 5, 12), new Vector3 (4, 10, 4), "Buildings");
		// The ground's top sits at y = 0.
		Box ("Ground", new Vector3 (0, -0.5f, 0), new Vector3 (100, 1, 100), "Ground");
		EngineLoop.Frame (0.1f);
		web.OnWebThrow ();
		return web;
	}

	[Fact]
	public void AWebOntoABuildingClimbsToTheHitAndClingsToTheWall () {
		// From (0, 1, 0) along (0, 0.5, 1), the ray meets the building's near face, z = 10, at
		// height 6.
		SpidermanHandler web = Web (Vector3.zero, new Vector3 (0, 0.5f, 1));
		Assert.False (web.canvas.activeSelf);
		EngineLoop.Run (1.2f);
		Near (new Vector3 (0, 6, 10), web.transform.position);
		Animator animator = web.GetComponent<Animator> ();
		Assert.True (animator.GetBool ("OnWall Idle") && !animator.GetBool ("FlyingUp") && Playing (web, "Wall Idle"));
		Assert.Equal ((false, true, false, true), (web.GetComponent<CharacterController> ().enabled, web.canvas.activeSelf, web.joystick.activeSelf, web.crawlButton.activeSelf));
	}

	[Fact]
	public void AWebOntoTheGroundFliesDownAndLandsInIdle () {
		// From (0, 7, 10) along (0, -1, -1), the ray meets the ground top at z = 3.
		SpidermanHandler web = Web (new Vector3 (0, 6, 10), new Vector3 (0, -1, -1));
		// The controller is switched off as it is after clinging, so landing must turn it back on.
		web.GetComponent<CharacterController> ().enabled = false;
		EngineLoop.Run (1.9f);
		Near (new Vector3 (0, 0, 3), web.transform.position);
		Assert.True (!web.GetComponent<Animator> ().GetBool ("FlyingDown") && Playing (web, "Idle"));
		Assert.Equal ((true, true, false), (web.GetComponent<CharacterController> ().enabled, web.joystick.activeSelf, web.crawlButton.activeSelf));
	}

	[Fact]
	public void AMissedWebOnlyClearsTheWallStates () {
		// Aiming straight up hits nothing here, so the second throw only clears the wall flag and
		// leaves the hero in place.
		SpidermanHandler web = Web (Vector3.zero, Vector3.up);
		web.GetComponent<Animator> ().SetBool ("OnWall Idle", true);
		web.OnWebThrow ();
		EngineLoop.Frame (0.1f);
		Assert.Equal ((false, true, Vector3.zero), (web.GetComponent<Animator> ().GetBool ("OnWall Idle"), web.canvas.activeSelf, web.transform.position));
	}

	[Fact]
	public void BumpingABuildingIsLoggedAndOtherBumpsAreNot () {
		List<string> log = new List<string> ();
		Application.LogCallback keep = (message, stackTrace, type) => log.Add (message);
		Application.logMessageReceived += keep;
		GameObject hero = Hero ();
		hero.AddComponent<SpidermanColliderHandler> ();
		// This box is Untagged, so bumping it logs nothing.
		Box ("Wall", new Vector3 (0, 0, 5), new Vector3 (2, 2, 2));
		Box ("Building", new Vector3 (0, 0, 10), new Vector3 (2, 2, 2), "Buildings");
		Walk (hero, 5);
		Assert.Empty (log);
		Walk (hero, 10);
		// The handler is unsubscribed before asserting so it does not outlive the test.
		Application.logMessageReceived -= keep;
		Assert.Equal (new [] { "Spiderman has started colliding with the building" }, log);
	}
}
