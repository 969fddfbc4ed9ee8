/*
 * Fills the content list with one market item for each player returned by Market.filter. Only the
 * two toggle states are passed to the filter: interested players only, and cost from low to high.
 * Each toggle stores its value and reloads, which clears the list and runs Start again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the players for sale; a row's offer opens the contract negotiation. Opened with a plain
/// load, so back goes to the main menu.
/// </summary>
public class MarketScene : SceneBaseBehavior, BackButtonInterface {
    public RectTransform content;

    bool interestedPlayersOnly = false;
    bool sortLowToHighCost = false;

    void Start() {
        foreach (Player player in game.market.filter(null, null, null, interestedPlayersOnly, sortLowToHighCost, 0)) {
            GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.MARKET_ITEM)) as GameObject;
            instantiatedObject.transform.SetParent(content.transform);
            // SetParent keeps the world transform by default, so the scale is reset to one after
            // parenting.
            instantiatedObject.transform.localScale = Vector2.one;
            instantiatedObject.GetComponent<MarketItemPrefab>().Initialize(player);
        }
    }

    public void onToggleInterestedPlayersOnly(bool value) {
        interestedPlayersOnly = value;
        reload();
    }

    public void onToggleSortLowToHighCost(bool value) {
        sortLowToHighCost = value;
        reload();
    }

    void reload() {
        // The list is cleared first so that a reload does not add a second copy of every row.
        content.GetComponent<TListViewContent>().clear();
        Start();
    }

    public void onClickBack() {
        loadMainMenu();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.MARKET;
    }
}
