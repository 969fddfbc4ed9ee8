using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's products: four cash packs for the club's bank and the one-off in-game editing
/// unlock.
/// </summary>
public class IAPItem {

    public static readonly IAPItem NINE_NINE_CENTS = new IAPItem("nine_nine_cents", "0.99", Money.QUARTER_MILLION);
    public static readonly IAPItem TWO_NINE_NINE_CENTS = new IAPItem("two_nine_nine_cents", "2.99", Money.MILLION);
    public static readonly IAPItem FOUR_NINE_NINE_CENTS = new IAPItem("four_nine_nine_cents", "4.99", Money.TWO_MILLION);
    public static readonly IAPItem NINE_NINE_NINE_CENTS = new IAPItem("nine_nine_nine_cents", "9.99", Money.FIVE_MILLION);
    public static readonly IAPItem IN_GAME_EDITING = new IAPItem("in_game_editing", "0.99", 0);

    private static readonly List<IAPItem> allItems = new List<IAPItem> {
        NINE_NINE_CENTS, TWO_NINE_NINE_CENTS, FOUR_NINE_NINE_CENTS, NINE_NINE_NINE_CENTS, IN_GAME_EDITING
    };

    public readonly string productID;
    /// <summary>
    /// The price in dollars, shown while the store has no localized price.
    /// </summary>
    public readonly string realLifeCost;
    /// <summary>
    /// Club money credited by a cash pack; 0 for the editing unlock.
    /// </summary>
    public readonly int cashAmount;

    /// <summary>
    /// Runs after a granted purchase; the caller sets it before purchase() and clears it after.
    /// </summary>
    public Action callbackOnSuccess;

    private IAPItem(string productID, string realLifeCost, int cashAmount) {
        this.productID = productID;
        this.realLifeCost = realLifeCost;
        this.cashAmount = cashAmount;
    }

    /// <summary>
    /// Returns null for an unknown product id.
    /// </summary>
    public static IAPItem get(string productID) {
        return allItems.Find(item => item.productID == productID);
    }

    public bool purchase() {
        return InAppPurchaseManager.iapManager.purchase(productID);
    }

    public string getNullableLocalizedPriceString() {
        return InAppPurchaseManager.iapManager.getNullableLocalizedPriceString(productID);
    }

    /// <summary>
    /// Called by the store listener once the receipt has passed.
    /// </summary>
    public void processPurchase() {
        if (this == IN_GAME_EDITING) {
            InGameEditAppStateDefinition.definition.getEntity().editBought = true;
            InGameEditAppStateDefinition.definition.saveEntity();
        } else {
            GameManager.bank.processInvestmentIncome(cashAmount);
        }

        if (callbackOnSuccess != null) {
            callbackOnSuccess();
        }
    }

    /// <summary>
    /// Nothing is granted; the player is told the store could not confirm the purchase.
    /// </summary>
    public void processFailedPurchaseValidation() {
        AlertOverlay.load(GameObject.FindObjectOfType<Canvas>(), "Purchase Not Verified", "The store could not confirm this purchase, so nothing was added. Please try again later.", null);
    }
}
