using UnityEngine;

/// <summary>
/// Level finish handlers find this component on an object named AdsMaster at run time.
/// </summary>
public class UnityAdsHandler : MonoBehaviour {
	public string UnityAdsId;
	// Use this for initialization
	void Start () {
		
	}
	
	public void ShowRewardedAd()
	{
		
	}

	public void ShowAd() {


	}
}
