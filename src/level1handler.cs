/*
 * Drains 0.3 health every two seconds; once stays true while a timer runs, so only one coroutine
 * is ever pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level1handler : MonoBehaviour {

bool once;
	void Start ()
	{
		once = false;
	}
	 
	void Update ()
	{
		if (!once) {
			once = true;
			StartCoroutine (healthwait());
		}
	}

	IEnumerator healthwait () 
	{
		yield return new WaitForSeconds (2);
		AttributesHandler.remainingHealth -= 0.3f;
		once = false;
	}
}
