/*
 * Yes/no purchase prompt for a specialist. load sets the help text and yes callback, and no only
 * closes it. It shows the given cost beside the current game's bank balance, read once when the
 * overlay loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SpecialistOverlay : YesNoOverlay {
    public MoneyTextPrefab cost;
    public MoneyTextPrefab bankBalance;

    public static YesNoOverlay load(Canvas canvas, Action yesCallback, string helpText, int cost) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/specialist_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        SpecialistOverlay overlayScript = overlay.GetComponent<SpecialistOverlay>();
        overlayScript.Initialize(canvas, null, helpText, yesCallback, null);
        overlayScript.cost.number = cost;
        overlayScript.bankBalance.number = GameManager.currentGame.bankBalance;
        return overlayScript;
    }
}
