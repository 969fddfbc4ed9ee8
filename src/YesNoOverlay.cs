/*
 * Two-button overlay base. Initialize stores the yes and no callbacks. Each click logs the choice
 * when shouldLogOverlayClick allows, runs its callback if set, then destroys the overlay.
 * Subclasses turn logging off by overriding shouldLogOverlayClick; load builds the generic yes/no
 * prefab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YesNoOverlay : Overlay {
    private Action yesCallback;
    private Action noCallback;
    public Button yesButton;
    public Button noButton;

    public void Initialize(Canvas canvas, string title, string helpText, Action yesCallback, Action noCallback) {
        this.Initialize(canvas, title, helpText);
        this.yesCallback = yesCallback;
        this.noCallback = noCallback;
    }

    public void onClickNo() {
        if(shouldLogOverlayClick()) {
            // GetType gives the runtime subclass, so clicks are logged per overlay kind.
            T20Analytics.logYesNoOverlayClick(this.GetType(), false);
        }
        if (this.noCallback != null) {
            this.noCallback ();
        }
        // Runs after the callback, the reverse of AlertOverlay. Because Destroy is deferred to the
        // end of the frame, the callback runs under either order.
        Destroy (this.gameObject);
    }

    public void onClickYes() {
        if (shouldLogOverlayClick()) {
            T20Analytics.logYesNoOverlayClick(this.GetType(), true);
        }
        if (this.yesCallback != null) {
            this.yesCallback ();
        }
        Destroy (this.gameObject);
    }

    public virtual bool shouldLogOverlayClick() {
        return true;
    }

    public static YesNoOverlay load(Canvas canvas, string title, string helpText, Action yesCallback, Action noCallback) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/yesno_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        YesNoOverlay overlayScript = overlay.GetComponent<YesNoOverlay>();
        overlayScript.Initialize(canvas, title, helpText, yesCallback, noCallback);
        return overlayScript;
    }
}
