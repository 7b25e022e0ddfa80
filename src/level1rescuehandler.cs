/*
 * When the player enters this trigger, the rescue person appears and this object deactivates.
 */
using UnityEngine;

public class level1rescuehandler : MonoBehaviour {

public GameObject rescuePerson;
	
	void Start ()
	{
		
	}
	

	 
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			rescuePerson.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
