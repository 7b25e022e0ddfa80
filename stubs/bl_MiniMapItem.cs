// A stand-in for the minimap asset's marker, not the asset: there is no minimap to draw on, so it
// only keeps whether its marker is shown.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour {
	public bool isShown;

	public void ShowItem () {
		isShown = true;
	}

	public void HideItem () {
		isShown = false;
	}
}
