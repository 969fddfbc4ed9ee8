using UnityEngine;

public class RequestFeedbackCheckPoint : ProjectBaseBehavior , ICheckPoint {

	/// <summary>
	/// Asked once, after the fifth round of a season.
	/// </summary>
	public bool isEligible() {
		if(AppState.getRequestFeedbackDefinition ().getEntity ().requestFeedbackShown) {
			return false;
		}
		return game.currentSeason.nextRoundNumber == 6;
	}

	public void performCheckpoint() {
		RequestFeedbackOverlay.load(FindObjectOfType<Canvas>());
		AppState.getRequestFeedbackDefinition ().getEntity ().requestFeedbackShown = true;
		AppState.getRequestFeedbackDefinition ().saveEntity ();
	}
}
