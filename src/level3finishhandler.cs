/*
 * Adds 20 health on Start. When the gangster becomes inactive it shows an ad, waits two seconds,
 * raises the unlock count if the level number exceeds it and shows the finish screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class level3finishhandler : MonoBehaviour {
public GameObject gangster;
public GameObject levelfinish;
bool once;

	void Start ()
	{
		once = false;
		AttributesHandler.remainingHealth+= 20;
	}
	 
	void Update () 
	{
		if (!gangster.activeSelf && !once ) {
			once = true;
			StartCoroutine (finishwait());
		}
	}

	IEnumerator finishwait()
	{
		GameObject.Find ("AdsMaster").GetComponent<UnityAdsHandler>().ShowAd();
		yield return new WaitForSeconds (2.0f);
		if (LevelManager.levelnum > PlayerPrefs.GetInt("Lockimg")) {
			PlayerPrefs.SetInt("Lockimg" , PlayerPrefs.GetInt("Lockimg")+1);
		}
		levelfinish.SetActive (true);

	}
}
