/*
 * Shows the cash warning at most once per stored app state. It needs the fixed year in the check
 * and a balance at or below three times HUNDRED_THOUSAND. The flag is saved before the overlay
 * loads.
 */
using UnityEngine;

public class EyeOnCashCheckPoint : ProjectBaseBehavior , ICheckPoint {

	public bool isEligible() {

		if(AppState.getRandoShitDefinition ().getEntity ().eyeOnCashCheckpointShown) {
			return false;
		}
		if(game.currentYear != 2018) {
			return false;
		}
		if(game.bankBalance > (Money.HUNDRED_THOUSAND*3)) {
			return false;
		}

		return true;
	}

	public void performCheckpoint() {
		AppState.getRandoShitDefinition ().getEntity ().eyeOnCashCheckpointShown = true;
		AppState.getRandoShitDefinition().saveEntity ();
		AssistantOverlay.load(FindObjectOfType<Canvas>(), null, Assistant.EYE_ON_CASH_HELP_TEXT);
	}

}
