/*
 * Yes/no overlay offering a Facebook share. Yes starts a coroutine that calls FB.ShareLink with
 * the website address and fixed text, and ShareCallback handles the result. A cancelled or failed
 * share shows an alert and logs the error; any other result credits one hundred thousand as
 * investment income.
 */
using System;
using System.Collections;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ShareOnFacebookOverlay : YesNoOverlay {
    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/share_on_facebook_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        ShareOnFacebookOverlay overlayScript = overlay.GetComponent<ShareOnFacebookOverlay>();
        overlayScript.Initialize(canvas, null, null, overlayScript.onClickShare, null);
        return overlayScript;
    }

    public void onClickShare() {
        this.StartCoroutine(this.onClickShareFacebookCoroutine());
    }

    private IEnumerator onClickShareFacebookCoroutine() {
        FB.ShareLink(new Uri(RemoteSettingsManager.websiteURI), "T20 Manager", "Check out this new game! T20 Manager puts you in charge of your very own T20 cricket team!",
            null, ShareCallback);
        // Yields once after starting the share without waiting for the result, which arrives
        // through ShareCallback.
        yield return null;
    }

    private void ShareCallback (IShareResult result) {
        // Cancel is checked first, so a cancelled result that also carries an error is logged as
        // Cancelled.
        if (result.Cancelled) {
            AlertOverlay.load(this.canvas, "FB Share Cancelled", "It looks like you cancelled the share.", null);
            T20Analytics.logFacebookShareError("Cancelled");
        } else if (!String.IsNullOrEmpty(result.Error)) {
            AlertOverlay.load(this.canvas, "FB Share Error", "It looks like there was an error sharing this to Facebook.", null);
            T20Analytics.logFacebookShareError(result.Error);
        } else {
            game.bank.processInvestmentIncome(Money.HUNDRED_THOUSAND);
        }
    }
}
