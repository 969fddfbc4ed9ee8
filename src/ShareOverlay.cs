/*
 * Notice overlay with share buttons for Facebook, WhatsApp and Twitter. Each button starts a
 * coroutine that waits 0.1 seconds, logs the click, then shares. Facebook goes through
 * FB.ShareLink, with ShareCallback logging the outcome; WhatsApp and Twitter open URLs with
 * escaped text. The callback given to load runs when the notice is acknowledged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System;

public class ShareOverlay : NoticeOverlay {
    public static void load(Canvas canvas, System.Action action) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/share_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        overlay.GetComponent<NoticeOverlay>().Initialize(canvas, null, null, action);
    }

    private IEnumerator onClickFacebookCouroutine() {
        yield return new WaitForSeconds(0.1f);
        T20Analytics.logClick("Share", "facebook");
        FB.ShareLink(new Uri(RemoteSettingsManager.websiteURI), "Wicket Cricket", "Check out this new game! Wicket Cricket puts you in charge of your very own T20 cricket team!",
            null, ShareCallback);
        yield return null;
    }

    public void onClickFacebook() {
        StartCoroutine (this.onClickFacebookCouroutine());
    }

    private IEnumerator onClickWhatsappCouroutine() {
        yield return new WaitForSeconds(0.1f);
        T20Analytics.logClick("Share", "whatsapp");
        // The store address follows a newline and is escaped together with the message, so it
        // reaches WhatsApp as part of the single text parameter.
        string encodedMessage = WWW.EscapeURL("Check out Wicket Cricket. It puts you in charge of your very own T20 cricket team!\n" +
                RemoteSettingsManager.playStoreURI);
        Application.OpenURL ("whatsapp://send?text=" + encodedMessage);
        yield return null;
    }

    public void onClickWhatsapp() {
        StartCoroutine(this.onClickWhatsappCouroutine());
    }

    private IEnumerator onClickTwitterCouroutine() {
        yield return new WaitForSeconds(0.1f);
        T20Analytics.logClick("Share", "twitter");
        // Text and link are escaped separately because they go into separate text and url query
        // parameters.
        string encodedMessage = WWW.EscapeURL("Check out Wicket Cricket. It puts you in charge of your very own T20 cricket team!\n");
        string encodedURL = WWW.EscapeURL(RemoteSettingsManager.websiteURI);
        Application.OpenURL ("http://twitter.com/share?text=" + encodedMessage + "&url=" + encodedURL);
        yield return null;
    }

    public void onClickTwitter() {
        StartCoroutine(this.onClickTwitterCouroutine());
    }

    private void ShareCallback (IShareResult result) {
        // Checked in order: cancel, then error, then post id, so only a result with neither cancel
        // nor error counts as a success.
        if (result.Cancelled) {
            T20Analytics.logFacebookShareError("Cancelled");
        } else if (!String.IsNullOrEmpty(result.Error)) {
            T20Analytics.logFacebookShareError(result.Error);
        } else if (!String.IsNullOrEmpty(result.PostId)) {
            T20Analytics.logFacebookShareSuccess(result.PostId);
        } else {
            // A successful share without a post id is logged as NOID.
            T20Analytics.logFacebookShareSuccess("NOID");
        }
    }
}
