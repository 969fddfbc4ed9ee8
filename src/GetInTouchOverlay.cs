/*
 * Feedback form overlay. load records a referrer string and makes yes submit the feedback text,
 * email and referrer through the network prefab; no only closes it. Update runs every frame and
 * enables yes only while both input fields have text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GetInTouchOverlay : YesNoOverlay {
    public InputField feedbackInputField;
    public InputField emailInputField;
    public string referrer;

    public static YesNoOverlay load(Canvas canvas, string referrer) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/get_in_touch_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        GetInTouchOverlay overlayScript = overlay.GetComponent<GetInTouchOverlay>();
        // Set before Initialize and sent with each submission to tag where the form was opened.
        overlayScript.referrer = referrer;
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
        T20NetworkPrefab.networkPrefab.sendFeedback(this.canvas, this.feedbackInputField.text, this.emailInputField.text, this.referrer);
    }
}
