/*
 * Reset on start, then when the player enters this trigger, activates the finish object and shows
 * it on the minimap. After one second, hides its own first child's minimap icon and deactivates
 * itself.
 */
using UnityEngine;

public class level4starthandler : MonoBehaviour {

    public GameObject finish;
    public static bool entered;


    // Use this for initialization

    void Start() {
        // entered is static, so it keeps its value across scene loads unless reset here.
        entered = false;
        transform.GetChild(0).GetComponent<bl_MiniMapItem>().ShowItem();
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            finish.SetActive(true);
            finish.GetComponent<bl_MiniMapItem>().ShowItem();

            entered = true;
            StartCoroutine(waiting());
        }
    }

    System.Collections.IEnumerator waiting() {
        yield return new WaitForSeconds(1);
        transform.GetChild(0).GetComponent<bl_MiniMapItem>().HideItem();
        gameObject.SetActive(false);
    }
}
