/*
 * Adds 30 health on Start. Once both robbers are inactive, it waits two seconds, may raise the
 * saved unlock count and shows the completion screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level2handler : MonoBehaviour {

public GameObject robber1;
public GameObject robber2;
public GameObject levelCompleteScreen;
bool once;

	void Start ()
	{
		AttributesHandler.remainingHealth+= 30;
		once = false;
	}
	

	 
	void Update ()
	{
		if (!robber1.activeSelf && !robber2.activeSelf && !once) {
			once = true;
			StartCoroutine (FinishWait());
		}
	}

	IEnumerator FinishWait () 
	{
		yield return new WaitForSeconds (2);
		// Strict >, so the count rises only when the level number exceeds it.
		if (LevelManager.levelnum > PlayerPrefs.GetInt("Lockimg")) {
			PlayerPrefs.SetInt("Lockimg" , PlayerPrefs.GetInt("Lockimg")+1);
		}
		levelCompleteScreen.SetActive (true);
	}

}
