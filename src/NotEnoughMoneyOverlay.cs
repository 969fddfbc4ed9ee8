/*
 * Yes/no overlay with the caller's title and help text. Yes calls loadInvestmentsAdditive with the
 * string overlay before closing, and no only closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughMoneyOverlay : YesNoOverlay {

    public static YesNoOverlay load(Canvas canvas, String title, String helpText) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/not_enough_money_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        NotEnoughMoneyOverlay overlayScript = overlay.GetComponent<NotEnoughMoneyOverlay>();
        overlayScript.Initialize(canvas, title, helpText, overlayScript.loadInvestments, null);
        return overlayScript;
    }

    private void loadInvestments() {
        this.loadInvestmentsAdditive("overlay");
    }
}
