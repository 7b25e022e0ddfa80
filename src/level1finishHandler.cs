/*
 * Shows its minimap marker on Start. When the player enters while rescued is active, it hides that
 * object, shows an ad and, two seconds later, hides the marker, may raise the saved unlock count
 * and shows the completion screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level1finishHandler : MonoBehaviour {
public GameObject levelCompleteScreen;
public GameObject rescued;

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
		 	if (rescued.activeSelf) {
		 		rescued.SetActive (false);
		 		StartCoroutine (finishwait());
		 	}
		 }
	}

	IEnumerator finishwait  () 
	{
		GameObject.Find ("AdsMaster").GetComponent<UnityAdsHandler>().ShowAd();
		yield return new WaitForSeconds (2);
		transform.GetChild(0).GetComponent<bl_MiniMapItem>().HideItem();
		// Uses >=, so the count also rises when the level number equals it.
		if (LevelManager.levelnum >= PlayerPrefs.GetInt("Lockimg")) {
			PlayerPrefs.SetInt("Lockimg" , PlayerPrefs.GetInt("Lockimg")+1);
		}
		levelCompleteScreen.SetActive (true);
	}

}
