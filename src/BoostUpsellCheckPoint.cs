/*
 * Offers a boost upsell once per game, after the season's last round, when the team has no boosts
 * left. Running it sets the flag, then loads the overlay on the first Canvas found.
 */
using UnityEngine;

public class BoostUpsellCheckPoint : ProjectBaseBehavior , ICheckPoint {

	public bool isEligible() {
		if(game.boostUpsold) {
			return false;
		}
		if(game.boostsAvailable > 0) {
			return false;
		}
		if(game.currentSeason.getRoundsRemaining() != 0) {
			return false;
		}
		return true;
	}

	public void performCheckpoint() {
		game.boostUpsold = true;
		BoostUpsellOverlay.load(FindObjectOfType<Canvas>());
	}

}
