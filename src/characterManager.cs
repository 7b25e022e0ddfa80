using UnityEngine;

public class characterManager : MonoBehaviour {

	// The chosen skin, read by CharaterActivate when the hero starts.
	public static int index;
}
