using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts share static fields, as they do in the game, so no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test builds its scene anew, on an engine and SDKs as they are when the game starts.
public abstract class SceneTest {
	protected SceneTest () {
		EngineLoop.Reset ();
		HZIncentivizedAd.fetched = HZIncentivizedAd.skipped = false;
		HZIncentivizedAd.shown = HZInterstitialAd.shown = 0;
		HZIncentivizedAd.SetDisplayListener (null);
		Advertisement.gameId = null;
		Advertisement.shown.Clear ();
	}

	protected static GameObject Make (string name, bool active = true) {
		GameObject made = new GameObject (name);
		made.SetActive (active);
		return made;
	}

	protected static GameObject Hero () {
		GameObject hero = Make ("Spiderman");
		hero.tag = "Player";
		hero.AddComponent<Animator> ();
		hero.AddComponent<CharacterController> ();
		return hero;
	}

	protected static BoxCollider Box (string name, Vector3 center, Vector3 size, string tag = "Untagged") {
		BoxCollider box = Make (name).AddComponent<BoxCollider> ();
		box.tag = tag;
		box.transform.position = center;
		box.size = size;
		return box;
	}

	// A trigger zone on the hero's path, with its minimap marker as its first child.
	protected static GameObject Zone (string name, float z) {
		GameObject zone = Box (name, new Vector3 (0, 0, z), new Vector3 (2, 2, 2)).gameObject;
		zone.GetComponent<BoxCollider> ().isTrigger = true;
		Make (name + "Marker").AddComponent<bl_MiniMapItem> ().transform.parent = zone.transform;
		return zone;
	}

	protected static void AdsMaster () {
		Make ("AdsMaster").AddComponent<UnityAdsHandler> ().UnityAdsId = "1234567";
	}

	protected static void Walk (GameObject hero, float z) {
		hero.GetComponent<CharacterController> ().Move (new Vector3 (0, 0, z - hero.transform.position.z));
		EngineLoop.Frame (0.1f);
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True (Vector3.Distance (expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
	}
}
