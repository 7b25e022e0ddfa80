using UnityEngine;

public class SwipeRemoveonRunHandler : MonoBehaviour {
	public GameObject spiderman;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Camera swiping is off whenever the hero's isRunning bool is set. This is rechecked every
		// frame.
		if (spiderman.GetComponent<Animator> ().GetBool ("isRunning")) {
			GetComponent<CameraSwipeHandler> ().enabled = false;
		} 
		else if (!spiderman.GetComponent<Animator> ().GetBool ("isRunning")) {
			GetComponent<CameraSwipeHandler> ().enabled = true;
		}

	}
}
