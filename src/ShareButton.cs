/*
 * Logs the share click to analytics and opens the share overlay on the parent canvas.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {

	public void onClickShare(){
		T20Analytics.logClickAsEvent("Share Icon");
		ShareOverlay.load (GetComponentInParent<Canvas> (), null);
	}
}
