/*
 * Yes/no overlay for having no sponsors. Yes runs loadSponsors before the overlay closes, and no
 * only closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NoSponsorsOverlay : YesNoOverlay {
    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/no_sponsors_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        NoSponsorsOverlay overlayScript = overlay.GetComponent<NoSponsorsOverlay>();
        overlayScript.Initialize(canvas, null, null, overlayScript.loadSponsors, null);
        return overlayScript;
    }
}
