using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class ControlTests : SceneTest {
	[Fact]
	public void CameraSwitchCyclesItsThreePositions () {
		cameraswitchhandler switcher = Make ("CameraSwitch").AddComponent<cameraswitchhandler> ();
		switcher.cam = Make ("Camera");
		switcher.camPositions = Enumerable.Range (0, 3).Select (i => Make ("Slot" + i).transform).ToArray ();
		for (int i = 0; i < 3; i++)
			switcher.camPositions [i].localPosition = new Vector3 (i, 0, 0);
		EngineLoop.Frame (0.1f);
		// Four presses walk the slots 0, 1 and 2, then wrap back to slot 0.
		float[] seen = Enumerable.Range (0, 4).Select (i => { switcher.OnCameraSwitch (); return switcher.cam.transform.localPosition.x; }).ToArray ();
		Assert.Equal (new float [] { 0, 1, 2, 0 }, seen);
	}

	[Fact]
	public void TheInputAxesTurnTheCameraFiftyDegreesASecond () {
		TempCameraRotation rotation = Make ("CameraRotation").AddComponent<TempCameraRotation> ();
		rotation.cam = Make ("Camera").AddComponent<Camera> ();
		Input.axes ["Vertical"] = 1;
		Input.axes ["Horizontal"] = 0.5f;
		EngineLoop.Frame (0.1f);
		// In 0.1 s at fifty degrees a second, the full Vertical axis gives -5 degrees about x,
		// read back as 355, and the half Horizontal axis gives 2.5 degrees about y.
		Near (new Vector3 (355, 2.5f, 0), rotation.cam.transform.eulerAngles);
	}

	[Fact]
	public void ADragTurnsTheCameraButNotWhileTheHeroRuns () {
		GameObject hero = Hero ();
		GameObject pivot = Make ("CameraPivot");
		pivot.AddComponent<SwipeRemoveonRunHandler> ().spiderman = hero;
		CameraSwipeHandler swipe = pivot.AddComponent<CameraSwipeHandler> ();
		Input.axes ["Mouse X"] = 2;
		Input.keys.Add (KeyCode.Mouse0);
		EngineLoop.Frame (0.1f);
		// Mouse X 2 times swipeSpeed 5 turns the pivot 10 degrees in the frame, with no scaling by
		// frame time.
		Assert.Equal (10, pivot.transform.eulerAngles.y, 3);
		hero.GetComponent<Animator> ().SetBool ("isRunning", true);
		EngineLoop.Frame (0.1f);
		// Scripts are asked in turn within a frame, so the swipe script, turned off earlier in
		// this same frame, is skipped and the angle stays 10.
		Assert.Equal ((false, 10f), (swipe.enabled, pivot.transform.eulerAngles.y));
		hero.GetComponent<Animator> ().SetBool ("isRunning", false);
		EngineLoop.Frame (0.1f);
		Input.keys.Clear ();
		EngineLoop.Frame (0.1f);
		Assert.True (swipe.enabled);
		// The drag still held in the frame after running stops adds another 10 degrees; the frame
		// with the finger lifted adds nothing, which gives 20.
		Assert.Equal (20, pivot.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TheFollowerWalksToItsTargetAndStandsInsideTheStoppingDistance () {
		AICharacterControl follower = Make ("Follower").AddComponent<AICharacterControl> ();
		follower.target = Make ("Target").transform;
		follower.target.position = new Vector3 (0, 0, 1);
		follower.GetComponent<NavMeshAgent> ().stoppingDistance = 0.45f;
		EngineLoop.Run (1.0f);
		// Standing at z 0.6 leaves 0.4 to the target at z 1, inside the stopping distance of 0.45.
		Near (new Vector3 (0, 0, 0.6f), follower.transform.position);
	}

	[Fact]
	public void TheStickMovesAlongTheMainCameraFlattenedAndAJumpPressJumpsOnce () {
		GameObject cam = Make ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ().transform.eulerAngles = new Vector3 (30, 90, 0);
		GameObject player = Make ("Player");
		player.AddComponent<ThirdPersonUserControl> ();
		Input.axes ["Vertical"] = 1;
		Input.buttonsDown.Add ("Jump");
		Input.keys.Add (KeyCode.C);
		EngineLoop.Run (1.0f);
		// The camera's yaw of 90 points the stick along x once its pitch is flattened away, so one
		// second at one unit a second gives x 1; the jump press is cleared after the first frame,
		// so it lifts the player only once.
		Near (new Vector3 (1, 1, 0), player.transform.position);
		Assert.True (player.GetComponent<Animator> ().GetBool ("Crouch"));
	}

	[Fact]
	public void WithNoMainCameraTheStickMovesAlongTheWorldAxes () {
		GameObject player = Make ("Player");
		player.AddComponent<ThirdPersonUserControl> ();
		Input.axes ["Horizontal"] = 1;
		EngineLoop.Run (1.0f);
		// No camera is tagged MainCamera here, so Horizontal moves along world x.
		Near (new Vector3 (1, 0, 0), player.transform.position);
	}
}
