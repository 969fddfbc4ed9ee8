/*
 * Feedback request form. Update keeps yes disabled until both the feedback and email fields have
 * text. Submitting credits fifty thousand as other income, then sends the text, email and a fixed
 * referrer through the network prefab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RequestFeedbackOverlay : YesNoOverlay {
    public InputField feedbackInputField;
    public InputField emailInputField;

    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/request_feedback_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        RequestFeedbackOverlay overlayScript = overlay.GetComponent<RequestFeedbackOverlay>();
        overlayScript.Initialize(canvas, null, null, overlayScript.onClickSubmitFeedback, null);
        return overlayScript;
    }

    private void Update() {
        if (this.feedbackInputField.text == string.Empty || this.emailInputField.text == string.Empty) {
            this.yesButton.interactable = false;
        } else {
            this.yesButton.interactable = true;
        }
    }

    public void onClickSubmitFeedback() {
        // The income is credited before sendFeedback is called, so it is granted whatever the send
        // does.
        this.game.bank.processOtherIncome(Money.FIFTY_THOUSAND);
        T20NetworkPrefab.networkPrefab.sendFeedback(this.canvas, this.feedbackInputField.text, this.emailInputField.text, "request_feedback_overlay");
    }
}
