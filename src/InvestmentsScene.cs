using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cash top-ups bought in the store, and promo codes redeemed through the game's server. The
/// prices are shown by the LocalizedIAPTextPrefab labels of the buttons.
/// </summary>
public class InvestmentsScene : SceneBaseBehavior, BackButtonInterface {
    public InputField promoCodeInputField;

    public void onClickPurchaseNineNineCents() {
        IAPItem.NINE_NINE_CENTS.purchase();
    }

    public void onClickPurchaseTwoNineNineCents() {
        IAPItem.TWO_NINE_NINE_CENTS.purchase();
    }

    public void onClickPurchaseFourNineNineCents() {
        IAPItem.FOUR_NINE_NINE_CENTS.purchase();
    }

    public void onClickPurchaseNineNineNineCents() {
        IAPItem.NINE_NINE_NINE_CENTS.purchase();
    }

    public void onClickRedeemPromoCode() {
        T20NetworkPrefab.networkPrefab.sendPromoCode(canvas, promoCodeInputField.text);
    }

    public void onClickBack() {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.INVESTMENTS;
    }
}
