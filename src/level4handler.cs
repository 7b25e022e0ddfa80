/*
 * Sets two rescues and adds 15 health on Start, then drains one health per second through a single
 * pending coroutine gated by once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level4handler : MonoBehaviour {

public static int remainingRescue;
 public GameObject levelCompleteScreen;
bool once;
	// Use this for initialization
	void Start ()
	{
		remainingRescue = 2;
		once = false;
		AttributesHandler.remainingHealth += 15;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!once) {
			once = true;
			StartCoroutine (healthwait());
		}
	}

	IEnumerator healthwait () 
	{
		yield return new WaitForSeconds (1);
		AttributesHandler.remainingHealth -= 1;
		once = false;
	}
}
