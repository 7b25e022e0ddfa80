/*
 * Turns the camera each frame by the input axes at up to 50 degrees per second, with pitch
 * inverted.
 */
using UnityEngine;

public class TempCameraRotation : MonoBehaviour {

	public Transform spiderman;
	public Camera cam;
	float x;
	float y;
	// Update is called once per frame
	void Update()
	{
		x = -Input.GetAxis ("Vertical");
		y = Input.GetAxis ("Horizontal");
		cam.transform.Rotate (new Vector3 (x, y, 0) * 50.0f * Time.deltaTime);
	}

}
