using UnityEngine;

public class TempCameraRotation : MonoBehaviour {

	public Transform spiderman;
	public Camera cam;
	float x;
	float y;
	// Update is called once per frame
	void Update()
	{
		// Vertical is negated so pushing up pitches the camera up. Full input turns it 50 degrees
		// per second.
		x = -Input.GetAxis ("Vertical");
		y = Input.GetAxis ("Horizontal");
		Vector3 normalizeVal = new Vector3 (x, y, 0);
		cam.transform.Rotate (normalizeVal * 50.0f * Time.deltaTime);
	}

}
