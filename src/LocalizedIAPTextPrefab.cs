/*
 * Replaces "%%" in the child Text's starting text with the store's localized price for
 * iapProductID. Until the store returns a price, each frame shows "$" plus realLifeCost (2 gives
 * "$2"). Once a price arrives, it is written once and Update does nothing more.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedIAPTextPrefab : ProjectBaseBehavior {
    public string iapProductID;

    UnityEngine.UI.Text text;
    string template;
    bool isLocalized = false;

    IAPItem item;

    void Start() {
        text = GetComponentInChildren<UnityEngine.UI.Text>();
        template = text.text;
        item = IAPItem.get(iapProductID);
    }

    void Update() {
        if (isLocalized) return;

        string localizedPrice = item.getNullableLocalizedPriceString();
        if (localizedPrice == null) {
            // Default as heuristic
            text.text = template.Replace("%%", "$" + item.realLifeCost);
        } else {
            text.text = template.Replace("%%", localizedPrice);
            isLocalized = true;
        }
    }
}
