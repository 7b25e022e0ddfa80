using UnityEngine;
using UnityEngine.SceneManagement;

public class rotateloadig : MonoBehaviour {


    bool once;

    // Use this for initialization
    void Start() {
        once = false;
    }

    // Update is called once per frame
    void Update() {
        // Fixed step per frame, so spin speed follows frame rate.
        transform.Rotate(0, 0, -0.5f);

        // Starts the load only once, two seconds after the first frame.
        if (!once) {
            StartCoroutine(waiting());
            once = true;
        }
    }

    System.Collections.IEnumerator waiting() {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Game");
    }
}
