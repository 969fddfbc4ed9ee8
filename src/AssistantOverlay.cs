/*
 * Single-button assistant overlay that works like the alert overlay. load always passes a null
 * callback, so acknowledging only destroys it. load makes no canvas check before instantiating.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AssistantOverlay : Overlay {
    private Action callback;
    public Button acknowledgeButton;

    public void Initialize(Canvas canvas, string title, string helpText, Action callback) {
        this.Initialize(canvas, title, helpText);
        this.callback = callback;
    }

    public void onClickAcknowledgeButton() {
        Destroy (this.gameObject);
        if (this.callback != null) {
            this.callback ();
        }
    }

    /// <summary>
    /// Callers of load cannot supply a callback, though the public Initialize still accepts one.
    /// </summary>
    public static void load(Canvas canvas, string title, string helpText) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/assistant_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        overlay.GetComponent<AssistantOverlay>().Initialize(canvas, title, helpText, null);
    }
}
