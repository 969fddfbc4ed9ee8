/*
 * Shows which skill a player gained, using the new value from the player's current skill.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillGainPrefab : MonoBehaviour {

	public PlayerAvatarPrefab avatar;
	public Text skill;
	public Text skill_num;

	public void Initialize(SkillGain gain)
	{
		avatar.Initialize (gain.player);

		// The flags are checked in the order consistency, aggression, economy, incisiveness, so
		// only the first true one is shown; if none is set, both texts keep their previous
		// contents.
		if (gain.consistency) {
			skill.text = "consistency";
			skill_num.text = gain.player.currentSkill.consistency.ToString ();
		}else if (gain.aggression) {
			skill.text = "aggression";
			skill_num.text = gain.player.currentSkill.aggression.ToString ();
		}else if (gain.economy) {
			skill.text = "economy";
			skill_num.text = gain.player.currentSkill.economy.ToString ();
		}else if (gain.incisiveness) {
			skill.text = "incisiveness";
			skill_num.text = gain.player.currentSkill.incisiveness.ToString ();
		}
	}
}
