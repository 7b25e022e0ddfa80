/*
 * On player contact, enables the finish object, hides its own minimap marker and deactivates
 * itself.
 */
using UnityEngine;

public class level1starthandler : MonoBehaviour {

public GameObject finish;
	void Start ()
	{
		transform.GetChild(0).GetComponent<bl_MiniMapItem>().ShowItem();
	}
	

	 
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			finish.SetActive (true);
			transform.GetChild(0).GetComponent<bl_MiniMapItem>().HideItem();
			gameObject.SetActive (false);
		}
	}
}
