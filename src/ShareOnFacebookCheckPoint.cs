/*
 * Checkpoint that offers the Facebook share overlay. It is eligible only if the game has not
 * shared yet, the year is not 2018, and the balance is at most fifty thousand. Performing it shows
 * the overlay and sets the shared flag.
 */
using UnityEngine;

public class ShareOnFacebookCheckPoint : ProjectBaseBehavior, ICheckPoint {

    public bool isEligible() {
        if (game.sharedOnFacebook) {
            return false;
        }
        if (game.currentYear == 2018) {
            return false;
        }
        if (game.bankBalance > Money.FIFTY_THOUSAND) {
            return false;
        }
        return true;
    }

    public void performCheckpoint() {
        ShareOnFacebookOverlay.load(GameObject.FindObjectOfType<Canvas>());
        game.sharedOnFacebook = true;
    }
}
