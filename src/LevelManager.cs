/*
 * Runs the level-select screen: on start it prefetches a rewarded ad and hides lock images up to
 * the saved unlock index, and its buttons show an ad before loading another scene.
 */
using UnityEngine;
using Heyzap;

public class LevelManager : MonoBehaviour {
    public GameObject[] locks;
    public static int levelnum;

	// Use this for initialization
	void Start () {
		Heyzap.HZIncentivizedAd.Fetch();

		locksfun ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void locksfun(){
		// The bound is inclusive, so a saved value of 2 hides locks 0, 1 and 2.
		for (int i=0; i<=PlayerPrefs.GetInt("Lockimg"); i++) {
			locks[i].SetActive(false);
		}
	}
	public void levels(int i){
		if (HZIncentivizedAd.IsAvailable())
			HZIncentivizedAd.Show ();
		else
			HZInterstitialAd.Show();

		// Static, so the chosen level outlives the scene load below.
		levelnum = i;
		Application.LoadLevel(3);
        
	}
	public void backbtn(){
		if (HZIncentivizedAd.IsAvailable())
			HZIncentivizedAd.Show ();
		else
			HZInterstitialAd.Show();

		Application.LoadLevel(1);
	}
}
