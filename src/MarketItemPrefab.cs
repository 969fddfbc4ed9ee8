/*
 * Shows a transfer-market player card with the avatar, three requirement indicators and the cost,
 * and handles clicks on it. Offering a contract is refused first when the user's squad is full.
 * Next come the reputation, training and stadium checks; if any fails, the player declines with a
 * random line. Only when all of them pass does contract negotiation open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarketItemPrefab : ProjectBaseBehavior {

  public PlayerAvatarPrefab avatar;
  public MarketItemRequirementPrefab reputation;
  public MarketItemRequirementPrefab training;
  public MarketItemRequirementPrefab stadium;
  public GameObject lowReputationText;
  public MoneyTextPrefab cost;

  /// <summary>
  /// Each failed check picks one line from its list at random; the index range uses Count, so lines
  /// can be added without other changes.
  /// </summary>
  public static List<string> playerReputationRejectionText = new List<string> {
    "I really don't think your club can afford a player like me.",
    "Thanks, but I'm not willing to join a club with such low reputation.",
    "Thanks, but I don't think your club is good enough for a player like me.",
    "Thanks for the offer, but I'm looking to join a more prestigious club at this stage of my career.",
  };
  public static List<string> playerTrainingRejectionText = new List<string> {
    "Your club needs better training facilities before I consider joining.",
    "Thanks, but I'm not willing to join a club with such poor training facilities.",
    "Your club's training facilities aren't up to my standard.",
    "Improve your training facilities and I might consider joining.",
  };
  public static List<string> playerStadiumRejectionText = new List<string> {
    "Your club needs a bigger stadium before I consider joining.",
    "Thanks, but I'm not willing to join a club with such a small stadium.",
    "Increase the size of your stadium and I might consider joining.",
  };
  /// <summary>
  /// Set by Initialize and read by both click handlers, so Initialize must run before any click.
  /// </summary>
  Player player;

  public void Initialize(Player player) {
    this.player = player;
    avatar.Initialize(player);
    reputation.Initialize(player, MarketRequirementEnum.REPUTATION);
    training.Initialize(player, MarketRequirementEnum.TRAINING);
    stadium.Initialize(player, MarketRequirementEnum.STADIUM);
    cost.number = player.marketCost;
  }

  public void onClickPlayer() {
    loadPlayerView(player);
  }

  public void onClickOfferContract() {
    if (game.playerTeam.isSquadFull()) {
      AlertOverlay.load(FindObjectOfType<Canvas>(), "Full Roster!",
                        "You can\'t sign this player since your roster is full! Remove a player from your roster and try again", null);
      return;
    }
    string alert = null;
    // The checks run one after another and each failure overwrites alert, so with several failures
    // the stadium line wins over training, and training over reputation.
    if (!Market.doesSatisfyReputationConstraints(player)) {
      // Random.Range with int bounds leaves out the maximum, so any index from 0 to Count-1 can be
      // picked.
      alert = playerReputationRejectionText[Random.Range(0, playerReputationRejectionText.Count)];
    } 
    if (!Market.doesSatisfyTrainingConstraints(player)) {
      alert = playerTrainingRejectionText[Random.Range(0, playerTrainingRejectionText.Count)];
    } 
    if (!Market.doesSatisfyStadiumConstraints(player)) {
      alert = playerStadiumRejectionText[Random.Range(0, playerStadiumRejectionText.Count)];
    }
    if (alert != null) {
      PlayerChatOverlay.load(FindObjectOfType<Canvas>(), player, alert, null);
      return;
    } 
    loadPlayerContractNegotitation(player);
  }
}
