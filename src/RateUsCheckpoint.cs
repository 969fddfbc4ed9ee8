using UnityEngine;

public class RateUsCheckpoint : ProjectBaseBehavior , ICheckPoint {

	/// <summary>
	/// Asked after the third round of a season, until the player has gone to rate the game or the
	/// remote settings turn it off.
	/// </summary>
	public bool isEligible() {
		if(!RemoteSettingsManager.showRateUs) {
			return false;
		}
		if(AppState.getRateUsDefinition ().getEntity ().rateUsShown) {
			return false;
		}
		return game.currentSeason.nextRoundNumber == 4;
	}

	public void performCheckpoint() {
		RateUsOverlay.load(FindObjectOfType<Canvas>());
	}
}
