/*
 * Yes/no overlay for the in-game editing purchase. load instantiates its prefab under the canvas,
 * passes no title or help text, and hands the caller's yes and no callbacks straight through.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InGameEditingPurchaseOverlay : YesNoOverlay {

    public static InGameEditingPurchaseOverlay load(Canvas canvas, Action yesCallback, Action noCallback) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/in_game_editing_purchase_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        InGameEditingPurchaseOverlay overlayScript = overlay.GetComponent<InGameEditingPurchaseOverlay>();
        overlayScript.Initialize(canvas, null, null, yesCallback, noCallback);
        return overlayScript;
    }
}
