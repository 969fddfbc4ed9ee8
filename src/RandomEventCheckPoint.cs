using UnityEngine;

public class RandomEventCheckPoint : ProjectBaseBehavior , ICheckPoint {

	/// <summary>
	/// One round in ten, while the season still has games to play.
	/// </summary>
	public bool isEligible() {
		if(game.currentSeason.getRoundsRemaining() == 0) {
			return false;
		}
		return UnityEngine.Random.Range(0, 10) == 0;
	}

	public void performCheckpoint() {
		RandomEventManager.generateRandomEvent();
	}
}
