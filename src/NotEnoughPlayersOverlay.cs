/*
 * Yes/no overlay whose no button calls loadMarket before closing, while yes only closes it. Title
 * and help text are passed as null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughPlayersOverlay : YesNoOverlay {
    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/not_enough_players_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        NotEnoughPlayersOverlay overlayScript = overlay.GetComponent<NotEnoughPlayersOverlay>();
        overlayScript.Initialize(canvas, null, null, null, overlayScript.loadMarket);
        return overlayScript;
    }
}
