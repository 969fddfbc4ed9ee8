/*
 * Yes/no overlay for low cash. Yes runs the caller's onClickVisitInvestments callback, and no only
 * closes it. Title and help text are passed as null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LowOnCashOverlay : YesNoOverlay {
    public static YesNoOverlay load(Canvas canvas, Action onClickVisitInvestments) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/low_on_cash_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        LowOnCashOverlay overlayScript = overlay.GetComponent<LowOnCashOverlay>();
        overlayScript.Initialize(canvas, null, null, onClickVisitInvestments, null);
        return overlayScript;
    }
}
