/*
 * Shows a training result: the player's current value for their training item, the gain with a
 * plus sign, and the item's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainingGainPrefab : MonoBehaviour {
	
	public PlayerAvatarPrefab avatar;
	public Text skill;
	public Text skill_num;
	public Text skill_gain;

	public void Initialize(Player player, int gain)
	{
		avatar.Initialize (player);
		skill_num.text = player.getAttributeFor(player.trainingItem).ToString ();
        skill_gain.text = "+" + gain;

        // Only the four listed items set a name; any other training item leaves the skill text as
        // it was.
        if (player.trainingItem == TrainingItem.CONSISTENCY) {
			skill.text = "consistency";
		}else if (player.trainingItem == TrainingItem.AGGRESSION) {
			skill.text = "aggression";
		}else if (player.trainingItem == TrainingItem.ECONOMY) {
			skill.text = "economy";
		}else if (player.trainingItem == TrainingItem.INCISIVENESS) {
			skill.text = "incisiveness";
		}
	}
}
