/*
 * Fills a man-of-the-match row with the player's avatar and a one-line reason built from runs and
 * wickets.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManOfMatchItemPrefab : ProjectBaseBehavior {

	public PlayerAvatarPrefab avatar;
	public Text reason;

	public void Initialize(Player player, int runs, int wickets) {
		avatar.Initialize(player);
		// Zero runs always shows the wickets form, even when wickets is also 0.
		if(runs == 0) {
			reason.text = wickets + " Wickets Taken";
		}
		else if(wickets == 0) {
			reason.text = runs + " Runs Scored";
		}
		else {
			reason.text = runs + " Runs / " + wickets + " Wickets";
		}
	}
}
