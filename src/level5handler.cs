/*
 * Each frame, checks whether all three soldiers are inactive; when they are, shows an ad and
 * activates the level-finish object two seconds later. Starting the level also adds 10 to the
 * shared remaining health.
 */
using UnityEngine;

public class level5handler : MonoBehaviour {

    public GameObject levelfinish;
    public GameObject soldier1, soldier2, soldier3;


    private bool once;


    // Use this for initialization
    void Start() {
        once = false;
        AttributesHandler.remainingHealth += 10;
    }

    // Update is called once per frame
    void Update() {

        if (!soldier1.activeSelf && !soldier2.activeSelf && !soldier3.activeSelf && !once) {
            // Set before starting the coroutine so later frames, where all soldiers stay inactive,
            // don't start it again.
            once = true;
            StartCoroutine(FinishWait());
        }
    }

    System.Collections.IEnumerator FinishWait() {
        GameObject.Find("AdsMaster").GetComponent<UnityAdsHandler>().ShowAd();
        yield return new WaitForSeconds(2);
        levelfinish.SetActive(true);
    }
}
