/*
 * Shows a single-button alert overlay. load instantiates the alert prefab under the canvas and
 * hands the title, help text and optional callback to Initialize. Clicking acknowledge destroys
 * the overlay and then runs the callback, if there is one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AlertOverlay : Overlay {
    private Action callback;
    public Button acknowledgeButton;

    public void Initialize(Canvas canvas, string title, string helpText, Action callback) {
        this.Initialize(canvas, title, helpText);
        this.callback = callback;
    }

    public void onClickAcknowledgeButton() {
        // Destroy only takes effect at the end of the frame, so the callback below still runs.
        Destroy (this.gameObject);
        if (this.callback != null) {
            this.callback ();
        }
    }

    public static void load(Canvas canvas, string title, string helpText, Action callback) {
        // With a null canvas, this logs a skipped ALERT and returns without creating anything.
        if(!Overlay.shouldLoadOverlay(canvas, OverlayType.ALERT)) {
            return;
        }
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/alert_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        overlay.GetComponent<AlertOverlay>().Initialize(canvas, title, helpText, callback);
    }
}
