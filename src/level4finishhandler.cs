/*
 * Drop-off point for several rescues, counted by level4handler.remainingRescue. A player arriving
 * after level4starthandler.entered is set lowers the count, hides the rescued person and
 * reactivates start with its marker. While rescues remain, this object hides its marker and
 * deactivates after one second. At zero it shows an ad and, two seconds later, the completion
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level4finishhandler : MonoBehaviour {
 public GameObject start;
 public GameObject levelCompleteScreen;
public GameObject rescuePerson;
	void Start ()
	{
		GetComponent<bl_MiniMapItem>().ShowItem();
	}
	

	 
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && level4starthandler.entered) {
			if (level4handler.remainingRescue > 0) {
				start.SetActive (true);
				start.transform.GetChild(0).GetComponent<bl_MiniMapItem>().ShowItem();
				rescuePerson.SetActive (false);
				level4handler.remainingRescue--;
				if (level4handler.remainingRescue > 0) {
					StartCoroutine (waiting ());
				}
			}
			// Checked after the decrement, so the last delivery also finishes the level; starting
			// from 2, the second delivery goes 1 → 0 and starts finishwait.
			if (level4handler.remainingRescue == 0) {
				StartCoroutine (finishwait ());
			}
		
		}
	}

	IEnumerator finishwait () 
	{
		GameObject.Find ("AdsMaster").GetComponent<UnityAdsHandler>().ShowAd();
		Debug.Log ("Level Finish Wait");
		rescuePerson.SetActive (false);
		yield return new WaitForSeconds (2);
		GetComponent<bl_MiniMapItem>().HideItem();
		level4starthandler.entered = false;
		GetComponent<bl_MiniMapItem>().HideItem();
		if (LevelManager.levelnum > PlayerPrefs.GetInt("Lockimg")) {
			PlayerPrefs.SetInt("Lockimg" , PlayerPrefs.GetInt("Lockimg")+1);
		}
		levelCompleteScreen.SetActive (true);
	}

	IEnumerator waiting () {
		Debug.Log ("Level next rescue Wait");
		yield return new WaitForSeconds (1);
		GetComponent<bl_MiniMapItem>().HideItem();
		level4starthandler.entered = false;
		gameObject.SetActive (false);
	}



}
