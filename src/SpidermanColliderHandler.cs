/*
 * Logs a message when this object first collides with a collider tagged Buildings.
 */
using UnityEngine;

public class SpidermanColliderHandler : MonoBehaviour {

	void OnCollisionEnter(Collision other)
	{
		if (other.collider.tag == "Buildings") 
		{
			Debug.Log ("Spiderman has started colliding with the building");
		}
	}
}
