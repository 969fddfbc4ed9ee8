/*
 * Rate-us prompt. Yes opens playStoreURI from remote settings, credits fifty thousand as other
 * income, and saves that the prompt was shown; no only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsOverlay : YesNoOverlay {
    public static YesNoOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/rate_us_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        RateUsOverlay overlayScript = overlay.GetComponent<RateUsOverlay>();
        overlayScript.Initialize(canvas, null, null, overlayScript.onClickRate, null);
        return overlayScript;
    }

    private void onClickRate() {
        Application.OpenURL(RemoteSettingsManager.playStoreURI);
        game.bank.processOtherIncome(Money.FIFTY_THOUSAND);
        // The rateUsShown flag is set only when yes is chosen.
        AppState.getRateUsDefinition().getEntity().rateUsShown = true;
        AppState.getRateUsDefinition().saveEntity();
    }
}
