using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contract negotiation for a market player or a renewal at the end of a season: the manager
/// offers a wage and a number of seasons, and the player signs when the wage meets what he asks
/// for that length.
/// </summary>
public class PlayerContractScene : SceneBaseBehavior, BackButtonInterface {
    /// <summary>
    /// Set before this scene loads.
    /// </summary>
    public static Player player;

    public static int MIN_SEASONS = 1;
    public static int MAX_SEASONS = 5;

    public PlayerAvatarPrefab avatar;
    public MoneyTextPrefab wageOffered;
    public MoneyTextPrefab firstSeasonCost;
    public Text seasonsOffered;

    int wage;
    int wageStep;
    int seasons = 3;

    void Start() {
        avatar.Initialize(player);
        // Wages move in steps of a twentieth of the longest contract's asking wage, and the
        // opening offer is four steps below it.
        wageStep = Mathf.Max(Money.HUNDRED, getAskingWage(player, MAX_SEASONS) / 20);
        wage = getAskingWage(player, MAX_SEASONS) - 4 * wageStep;
        updateOffer();
    }

    /// <summary>
    /// The longest contract asks a fifth of the market cost a season, the scale the squad starts on
    /// (Game.initTeam); each season shorter asks a tenth more, e.g. a market cost of 500k asks 100k
    /// a season for five seasons and 140k for a single season.
    /// </summary>
    public static int getAskingWage(Player player, int seasons) {
        return player.marketCost / 5 * (10 + MAX_SEASONS - seasons) / 10;
    }

    void updateOffer() {
        wageOffered.number = wage;
        // Only the rounds left this season are paid at signing, shown as outgoing.
        firstSeasonCost.number = -1 * PlayerContract.computedProratedWageForFirstSeason(wage);
        seasonsOffered.text = seasons + (seasons == 1 ? " season" : " seasons");
    }

    public void setWageOffered(int wage) {
        this.wage = Mathf.Max(wageStep, wage);
        updateOffer();
    }

    public void onClickIncreaseWage() {
        setWageOffered(wage + wageStep);
    }

    public void onClickDecreaseWage() {
        setWageOffered(wage - wageStep);
    }

    public void onClickIncreaseSeasons() {
        seasons = Mathf.Min(MAX_SEASONS, seasons + 1);
        updateOffer();
    }

    public void onClickDecreaseSeasons() {
        seasons = Mathf.Max(MIN_SEASONS, seasons - 1);
        updateOffer();
    }

    public void onClickOffer() {
        if (wage < getAskingWage(player, seasons)) {
            string reply = "Thanks, but that's not enough for a player like me.";
            if (wage >= getAskingWage(player, MAX_SEASONS)) {
                reply = "I'd take that wage, but only on a longer contract.";
            }
            PlayerChatOverlay.load(canvas, player, reply, null);
            return;
        }

        if (PlayerContract.computedProratedWageForFirstSeason(wage) > game.bankBalance) {
            NotEnoughMoneyOverlay.load(canvas, "Not enough money!",
                "You don't have enough money to pay this contract. Visit the finances page for a top up.");
            return;
        }

        // A player outside the user's team is a new signing from the market; otherwise this is a
        // renewal.
        bool isNewSigning = !player.isUserTeamPlayer();
        game.bank.processPlayerContractSignedExpenditure(player, wage, seasons);
        if (isNewSigning) {
            game.playerTeam.addPlayer(player);
            game.market.removePlayer(player);
            T20Analytics.logMarketPurchase(player, wage);
        }
        ContractAcceptedOverlay.load(player);
    }

    public void onClickBack() {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.PLAYER_CONTRACT;
    }
}
