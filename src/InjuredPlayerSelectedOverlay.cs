/*
 * Yes/no overlay for a selected injured player. Yes only closes it, while no calls loadMarket
 * before the overlay is destroyed. Title and help text are passed as null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InjuredPlayerSelectedOverlay : YesNoOverlay {
    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/injured_player_selected_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        InjuredPlayerSelectedOverlay overlayScript = overlay.GetComponent<InjuredPlayerSelectedOverlay>();
        overlayScript.Initialize(canvas, null, null, null, overlayScript.loadMarket);
        return overlayScript;
    }
}
