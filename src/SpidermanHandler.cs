/*
 * Moves the character along a web shot. A raycast from webAim picks a target on a Ground or
 * Buildings collider, and Update then steps the character toward the hit point each frame until it
 * arrives. Reaching a building puts the character in wall idle with the CharacterController
 * disabled and the crawl button shown; reaching the ground restores the controller, joystick and
 * idle animation. The canvas is hidden during flight and shown on arrival. kicked and punched are
 * static flags set from outside, and spideyReference publishes the character statically.
 */
using UnityEngine;

public class SpidermanHandler : MonoBehaviour {

	public Camera myCamera;
	public GameObject spiderman;
	public static GameObject spideyReference;
	public GameObject canvas;
	public static bool kicked;
	public static bool punched;
	public Transform webAim;
	/// <summary>
	/// Result of the latest raycast; Update keeps steering toward its point, so a new OnWebThrow
	/// changes the target mid-flight.
	/// </summary>
	private RaycastHit hit;
	public static bool webThrown;
	private bool webThrownup;
	private bool webThrowndown;
	private Quaternion upRightSpidermanRotation;
	private Quaternion spidermanRotationReference;
	public Transform cameraOriginalTransform;
	public GameObject joystick;
	public GameObject crawlButton;
	// Use this for initialization
	void Start () 
	{
		webThrownup = false;
		webThrowndown = false;
		upRightSpidermanRotation = spiderman.transform.rotation;
		spideyReference = spiderman;
		kicked = false;
		punched = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (webThrownup) 
		{
			// Steps up to 0.9 units per frame on localPosition toward the world-space hit point,
			// then forces Y to the hit height; the arrival check uses Vector3 ==, which Unity
			// treats as approximate equality.
			spiderman.transform.localPosition = Vector3.MoveTowards (spiderman.transform.localPosition, hit.point, 0.9f);
			spiderman.transform.position = new Vector3 (spiderman.transform.position.x, hit.point.y, spiderman.transform.position.z);

			if (spiderman.transform.localPosition == hit.point) 
			{
				webThrownup = false;
				webThrown = false;
				spiderman.GetComponent<Animator> ().SetBool ("FlyingUp", false);
				spiderman.GetComponent<Animator> ().Play ("Wall Idle");
				spiderman.GetComponent<Animator> ().SetBool ("OnWall Idle", true);
				spiderman.GetComponent<CharacterController> ().enabled = false;
				// Sets pitch to -3 degrees while keeping yaw and roll from the LookAt.
				spiderman.transform.eulerAngles = new Vector3(-3,spiderman.transform.eulerAngles.y , spiderman.transform.eulerAngles.z);
				canvas.SetActive (true);
				joystick.SetActive (false);
				crawlButton.SetActive (true);
			}
		}
		if (webThrowndown) 
		{
			// Descent moves 0.5 units per frame in world space with no deltaTime scaling, so its
			// speed follows the frame rate.
			spiderman.transform.position = Vector3.MoveTowards (spiderman.transform.position, hit.point, 0.5f);

			if (spiderman.transform.position == hit.point) 
			{
				webThrowndown = false;
				webThrown = false;

				// Clears the pitch and roll left by LookAt so the character stands upright on
				// landing.
				spiderman.transform.eulerAngles = new Vector3(0, spiderman.transform.eulerAngles.y, 0);
				spiderman.GetComponent<CharacterController> ().enabled = true;
				spiderman.GetComponent<Animator> ().SetBool ("FlyingDown", false);
				spiderman.GetComponent<Animator> ().Play ("Idle");
				canvas.SetActive (true);
				joystick.SetActive (true);
				crawlButton.SetActive (false);
			}
		}

		// Once the controller reports grounded while wall idle is still set, control returns to
		// the joystick and the idle animation.
		if (spiderman.GetComponent<CharacterController> ().isGrounded && spiderman.GetComponent<Animator>().GetBool("OnWall Idle")) {
			joystick.SetActive (true);
			crawlButton.SetActive (false);
			spiderman.GetComponent<Animator>().Play("Idle");
			spiderman.GetComponent<Animator>().SetBool ("OnWall Idle", false);
		}
	}

	public void OnWebThrow () 
	{
		// Every throw first clears the wall states, even when the ray hits nothing or a collider
		// with another tag.
		spiderman.GetComponent<Animator> ().SetBool ("OnWall Idle", false);
		spiderman.GetComponent<Animator> ().SetBool ("Wall Crawling", false);
		Debug.DrawRay (webAim.position, webAim.forward, Color.green, 10000.0f);
		// No maximum distance is given, so the ray reaches any collider along webAim's forward
		// direction.
		if (Physics.Raycast (webAim.position, webAim.forward, out hit)) 
		{
			if (hit.collider.tag == "Ground") 
			{
				spiderman.transform.LookAt (hit.point);
				webThrowndown = true;
				webThrown = true;
				spiderman.GetComponent<Animator> ().Play ("Fly Down");
				spiderman.GetComponent<Animator> ().SetBool ("FlyingDown", true);
				myCamera.transform.position = cameraOriginalTransform.transform.position;
				myCamera.transform.eulerAngles = cameraOriginalTransform.transform.eulerAngles;
				canvas.SetActive (false);
			} 
			else if (hit.collider.tag == "Buildings") 
			{
				spidermanRotationReference = spiderman.transform.rotation;
				spiderman.transform.LookAt (hit.point);
				// Height is snapped to the hit point before flight begins.
				spiderman.transform.position = new Vector3 (spiderman.transform.position.x, hit.point.y, spiderman.transform.position.z);
				spiderman.GetComponent<Animator> ().Play ("Fly Up");
				spiderman.GetComponent<Animator> ().SetBool ("FlyingUp", true);
				myCamera.transform.position = cameraOriginalTransform.transform.position;
				myCamera.transform.eulerAngles = cameraOriginalTransform.transform.eulerAngles;
				canvas.SetActive (false);
				webThrownup = true;
				webThrown = true;
			}
		}
	}

}
