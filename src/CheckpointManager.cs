/*
 * Keeps at most one pending checkpoint. At match end, the first eligible entry in list order wins.
 * Main-menu checkpoints are considered only when nothing is pending. runCheckpoint performs the
 * pending one and clears it. Some isEligible calls write state themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckpointManager : MonoBehaviour {

	private static List<ICheckPoint> matchEndCheckpoints = new List<ICheckPoint> {
		new BoostUpsellCheckPoint(),
		new HavingFunCheckPoint(),
		new RateUsCheckpoint(),
		new RequestFeedbackCheckPoint(),
		new ShareOnFacebookCheckPoint(),
		new RandomEventCheckPoint()
	};
	private static List<ICheckPoint> mainMenuVisitCheckpoints = new List<ICheckPoint> {
		new LowOnCashCheckPoint(),
		new EyeOnCashCheckPoint()
	};

	private static ICheckPoint checkpointToRun = null;

	public static void computeMatchEndCheckpoints() {
		foreach(ICheckPoint checkpoint in matchEndCheckpoints) {
			if(checkpoint.isEligible()) {
				checkpointToRun = checkpoint;
				break;
			}
		}
	}

	public static void computeMainMenuVisitCheckpoints() {
		if(checkpointToRun != null) {
			return;
		}
		foreach(ICheckPoint checkpoint in mainMenuVisitCheckpoints) {
			if(checkpoint.isEligible()) {
				checkpointToRun = checkpoint;
				break;
			}
		}
	}

	public static void runCheckpoint() {
		if(checkpointToRun == null) {
			return;
		}
		checkpointToRun.performCheckpoint();
		checkpointToRun = null;
	}
}
