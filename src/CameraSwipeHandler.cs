using UnityEngine;

public class CameraSwipeHandler : MonoBehaviour {

	public float swipeSpeed = 5.0f;

	// Update is called once per frame
	void Update () {
		// While the finger is down, a horizontal drag turns this object about the vertical axis.
		if (Input.GetMouseButton (0)) {
			transform.Rotate (0, Input.GetAxis ("Mouse X") * swipeSpeed, 0);
		}
	}
}
