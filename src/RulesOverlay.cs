/*
 * Alert overlay loaded from the rules prefab with the caller's title and help text and no
 * callback, so acknowledging only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RulesOverlay : AlertOverlay {

    public static void load(Canvas canvas, string title, string helpText) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/rules_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        overlay.GetComponent<RulesOverlay>().Initialize(canvas, title, helpText, null);
    }
}
