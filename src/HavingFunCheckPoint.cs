/*
 * Asks how the player is finding the game when the season's next round number is 2. Once the
 * rate-us prompt has been shown, this prompt is permanently marked as shown instead.
 */
using UnityEngine;

public class HavingFunCheckPoint : ProjectBaseBehavior , ICheckPoint {
	
	public bool isEligible() {
		if(AppState.getRateUsDefinition ().getEntity ().rateUsShown) {
			AppState.getHavingFunDefinition ().getEntity ().havingFunShown = true;
			AppState.getHavingFunDefinition ().saveEntity ();
		}
		if(AppState.getHavingFunDefinition ().getEntity ().havingFunShown) {
			return false;
		}
		return game.currentSeason.nextRoundNumber == 2;
	}
	
	public void performCheckpoint() {
		HavingFunOverlay.load(FindObjectOfType<Canvas>());
		AppState.getHavingFunDefinition ().getEntity ().havingFunShown = true;
		AppState.getHavingFunDefinition ().saveEntity ();
		
	}
}
