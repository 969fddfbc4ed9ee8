/*
 * Yes/no purchase overlay with the caller's title, help text and both callbacks. It also fills two
 * money texts: the given cost, and the current game's bank balance read once at load.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YesNoPurchaseOverlay : YesNoOverlay {
    public MoneyTextPrefab cost;
    public MoneyTextPrefab bankBalance;

    public static YesNoOverlay load(Canvas canvas, string title, string helpText, Action yesCallback, Action noCallback, int cost) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/yesno_purchase_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        YesNoPurchaseOverlay overlayScript = overlay.GetComponent<YesNoPurchaseOverlay>();
        overlayScript.Initialize(canvas, title, helpText, yesCallback, noCallback);
        overlayScript.cost.number = cost;
        overlayScript.bankBalance.number = GameManager.currentGame.bankBalance;
        return overlayScript;
    }
}
