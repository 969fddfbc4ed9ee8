using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boosts bought with club money; each one lifts a player for a single game.
/// </summary>
public class BoostsScene : SceneBaseBehavior, BackButtonInterface {
    public static int BOOST_COST = Money.TWENTY_THOUSAND;

    public Text boostsAvailable;

    void Start() {
        boostsAvailable.text = game.boostsAvailable.ToString();
    }

    /// <summary>
    /// Asks before buying; the balance is checked again on confirmation.
    /// </summary>
    public void onClickPurchaseBoosts(int numBoosts) {
        int cost = numBoosts * BOOST_COST;
        YesNoPurchaseOverlay.load(canvas, "Buy Boosts", "Buy " + numBoosts + (numBoosts == 1 ? " boost" : " boosts") + " for your club?",
            delegate { purchaseBoosts(numBoosts, cost); }, null, cost);
    }

    void purchaseBoosts(int numBoosts, int cost) {
        if (game.bankBalance < cost) {
            NotEnoughMoneyOverlay.load(canvas, "Not enough money!", "You don't have enough money to buy boosts. Visit the finances page for a top up.");
            return;
        }
        game.bank.processOtherExpenditure(cost);
        game.boostsAvailable += numBoosts;
        Start();
    }

    public void onClickBack() {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.BOOSTS;
    }
}
