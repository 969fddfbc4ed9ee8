/*
 * Fires when the balance is at or below FIFTY_THOUSAND, once per season flag. The overlay's accept
 * button logs the click and opens investments additively.
 */
using UnityEngine;

public class LowOnCashCheckPoint : ProjectBaseBehavior , ICheckPoint {

	public bool isEligible() {
		if(game.bankBalance > Money.FIFTY_THOUSAND) {
			return false;
		}
		return !game.lowOnCashCheckpointShownThisSeason;
	}
	
	public void performCheckpoint() {
		game.lowOnCashCheckpointShownThisSeason = true;
		LowOnCashOverlay.load(FindObjectOfType<Canvas>(), onClickVisitInvestments);
	}

	private void onClickVisitInvestments() {
		T20Analytics.logClick("LowOnCashCheckPoint", "yes");
		loadInvestmentsAdditive ("low_cash_checkpoint");
	}
}
