/*
 * Writes a player's bowling type, batting position with handedness, special attributes and
 * contract into the panel's text fields in one Initialize call. Parts with nothing to show are
 * hidden rather than filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerViewAttributesPanel : MonoBehaviour
{
    //
    // OVERRIDABLE DECLARATIONS
    //

    // The optional object that contains attr1 and attr2
    public GameObject specialAttributesObject;
    public Text attr1, attr2;

    public GameObject contractObject;
    public MoneyTextPrefab contractCost;
    public Text seasons;
    public Text batting, bowling;

    //
    // PLUMBING
    //
    public void Initialize (Player player)
    {
		this.bowling.text = player.bowlerType.description;
		// Any position other than TOP_ORDER or MIDDLE_ORDER falls through to Lower Order.
		if (player.batsmanType.position == BattingPosition.TOP_ORDER) {
			this.batting.text = "Top Order / " + player.batsmanType.getHandednessString ();
		} else if (player.batsmanType.position == BattingPosition.MIDDLE_ORDER) {
			this.batting.text = "Middle Order / " + player.batsmanType.getHandednessString ();
		} else {
			this.batting.text = "Lower Order / " + player.batsmanType.getHandednessString ();
		}

        // Both attributes non-regular fill attr1 and attr2, exactly one fills attr1 and hides
        // attr2, and neither shows N/A. The player attribute takes attr1 whenever it is set, so
        // with both set the mental one goes to attr2.
        if (player.playerAttribute != PlayerAttribute.REGULAR && player.mentalAttribute != MentalAttribute.REGULAR) {
            this.attr1.text = player.playerAttribute.ToString ();
            this.attr2.text = player.mentalAttribute.ToString ();
        } else if (player.playerAttribute != PlayerAttribute.REGULAR) {
            this.attr1.text = player.playerAttribute.ToString ();
            this.attr2.gameObject.SetActive (false);
        } else if (player.mentalAttribute != MentalAttribute.REGULAR) {
            this.attr1.text = player.mentalAttribute.ToString ();
            this.attr2.gameObject.SetActive (false);
        } else {
            this.attr1.text = "N/A";
            this.attr2.gameObject.SetActive (false);
        }

        // No contract hides the whole contract block and leaves its fields unset.
        if (player.currentContract == null) {
            contractObject.SetActive (false);
        } else {
            this.contractCost.number = player.currentContract.contractCost;
            this.seasons.text = "Expires end of " + player.currentContract.yearContractExpiring;
        }
    }
}
