/*
 * Each OnCameraSwitch call copies the local position and rotation of the current camPositions
 * entry onto the camera, then advances the index.
 */
using UnityEngine;

public class cameraswitchhandler : MonoBehaviour {

	public Transform[] camPositions;
	public GameObject cam;
	int currentPosition;

	// Use this for initialization
	void Start () {
		currentPosition = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnCameraSwitch () 
	{
		cam.transform.localPosition = camPositions [currentPosition].transform.localPosition;
		cam.transform.localEulerAngles = camPositions [currentPosition].transform.localEulerAngles;

		// Wraps after index 2 whatever the array length, giving 0, 1, 2, 0, and so on.
		if (currentPosition < 2) {
			currentPosition++;
		} 
		else {
			currentPosition = 0;
		}
	}
}
