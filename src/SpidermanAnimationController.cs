/*
 * Drives the character's Animator from UI callbacks for punch, kick, jump, run, stop and turning.
 * Each action is guarded by Animator bool parameters so it cannot start while a conflicting one is
 * set. Punch and kick raise the static SpidermanHandler.punched or kicked flag and start a
 * one-second coroutine that clears both flags. Jump plays its animation and, after 0.9 seconds,
 * lifts the CharacterController. Running snaps the camera back to a stored transform and then
 * moves the controller by the joystick axes.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

public class SpidermanAnimationController : MonoBehaviour {

	/// <summary>
	/// Static, so its value is shared by every instance, and Start sets it back to false each time
	/// a component starts.
	/// </summary>
	public static bool rotateSpidey = false;

	public GameObject cam;
	public Transform cameraOriginalTransform;
	public float cameraRotateSpeed = 10.0f;

	void Start () 
	{
		rotateSpidey = false;
	}

	public void OnPunch (bool isPunch) 
	{
		// Inside the guard, punched and the damage timer are set for both true and false calls,
		// and the Punching bool follows isPunch; only the Play call depends on isPunch being true.
		if (!GetComponent<Animator>().GetBool("Kicking") && !GetComponent<Animator>().GetBool("isRunning") &&  !GetComponent<Animator>().GetBool("Jumping") && !GetComponent<Animator>().GetBool("OnWall Idle") && !GetComponent<Animator>().GetBool("Wall Crawling")) {
			if (isPunch) {
				GetComponent<Animator> ().Play ("Punch");
			}
			SpidermanHandler.punched = true;
			StartCoroutine (WaitforDamage ());
			GetComponent<Animator> ().SetBool ("Punching", isPunch);
		} 
	}
		
	public void OnKick (bool isKick) 
	{
		if (!GetComponent<Animator>().GetBool("Punching") && !GetComponent<Animator>().GetBool("isRunning") && !GetComponent<Animator>().GetBool("Jumping") && !GetComponent<Animator>().GetBool("OnWall Idle") && !GetComponent<Animator>().GetBool("Wall Crawling")) {
			if (isKick) {
				GetComponent<Animator> ().Play ("Kick");
			}
			SpidermanHandler.kicked = true;
			StartCoroutine (WaitforDamage ());
			GetComponent<Animator> ().SetBool ("Kicking", isKick);
		}
	}
		
	public void OnJump (bool isJumping) 
	{
		// Unlike punch and kick, isJumping is part of the guard, so a false call does nothing; no
		// Jumping bool is set here.
		if (!GetComponent<Animator>().GetBool("Punching") && !GetComponent<Animator>().GetBool("isRunning") &&  !GetComponent<Animator>().GetBool("Kicking") && !GetComponent<Animator>().GetBool("OnWall Idle") && !GetComponent<Animator>().GetBool("Wall Crawling") && isJumping) {
			GetComponent<Animator> ().Play ("Jump");
			StartCoroutine (JumpWait ());
		}

	}
		
	IEnumerator JumpWait () {
		yield return new WaitForSeconds (0.9f);
		// After the 0.9 s wait the character is moved 3 units along its own up axis in a single
		// Move call, not spread over frames.
		Vector3 jumpUp = transform.TransformDirection (Vector3.up) * 3.0f;
		GetComponent<CharacterController>().Move(jumpUp);
	}
		
	public void OnBackJoystick () 
	{
		// Each call turns only a fraction (deltaTime × cameraRotateSpeed) of the way toward 180°
		// yaw, so it must be called every frame; at 60 fps and speed 10 that is about a sixth of
		// the remaining angle per call.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 180, 0), Time.deltaTime*cameraRotateSpeed);
	}

	public void onRun ()
	{
		// The camera is reset before the guard, so it snaps back even when running is refused.
		cam.transform.position = cameraOriginalTransform.transform.position;
		cam.transform.eulerAngles = cameraOriginalTransform.transform.eulerAngles;
		if (!GetComponent<Animator>().GetBool("Punching") && !GetComponent<Animator>().GetBool("Kicking") && !GetComponent<Animator>().GetBool("Jumping") && !GetComponent<Animator>().GetBool("FlyingUp") && !GetComponent<Animator>().GetBool("FlyingDown")) {
			float joystickX = CrossPlatformInputManager.GetAxis ("Horizontal");
			float joystickY = CrossPlatformInputManager.GetAxis ("Vertical");
			// Axis values scaled by 0.05 give at most 0.05 world units per call in X and Z,
			// regardless of frame time or facing.
			GetComponent<CharacterController> ().Move (new Vector3 (joystickX * 0.05f, 0.0f, joystickY * 0.05f));

			GetComponent<Animator>().Play("Run");
			GetComponent<Animator>().SetBool("isRunning", true);
		} 
	}

	public void OnNotRun () 
	{
		// While wall crawling, stopping switches to wall idle; the Wall Crawl Play is overridden
		// by the Wall Idle Play in the same call.
		if (GetComponent<Animator> ().GetBool ("Wall Crawling")) {
			GetComponent<Animator> ().Play ("Wall Crawl");
			GetComponent<Animator> ().SetBool ("Wall Crawling", false);
			GetComponent<Animator> ().Play ("Wall Idle");
			GetComponent<Animator> ().SetBool ("OnWall Idle", true);
		} else {
			Debug.Log ("Testing this code");
			GetComponent<Animator> ().SetBool ("isRunning", false);
			GetComponent<Animator> ().Play ("Idle");
		}

	}
		
	/// <summary>
	/// Clears both hit flags one second after any punch or kick; overlapping coroutines each clear
	/// both flags on their own schedule.
	/// </summary>
	IEnumerator WaitforDamage () {
		yield return new WaitForSeconds (1.0f);
		SpidermanHandler.kicked = false;
		SpidermanHandler.punched = false;
	}

}
