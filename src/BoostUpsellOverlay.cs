/*
 * Instantiates the boost upsell prefab under the given canvas and starts it as a yes/no question
 * whose yes runs loadBoostsScene and whose no has no handler.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BoostUpsellOverlay : YesNoOverlay {
    /// <summary>
    /// Yes opens the boosts screen; no just closes.
    /// </summary>
    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/boost_upsell_overlay")) as GameObject;
        // Passing false keeps the prefab's own local layout instead of its world position.
        overlay.transform.SetParent(canvas.transform, false);
        BoostUpsellOverlay overlayScript = overlay.GetComponent<BoostUpsellOverlay>();
        overlayScript.Initialize(canvas, "Out of Boosts", "You have run out of boosts! A boost improves a player's ability for one game. Would you like to get more?", overlayScript.loadBoostsScene, null);
        return overlayScript;
    }
}
