/*
 * Fills one market requirement row for a player. The row shows a label, the required level or
 * reputation, and a tick or cross sprite depending on whether the club currently meets it. The
 * three checks use the matching Market getter and constraint test.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketItemRequirementPrefab : MonoBehaviour {

	public Text title;
	public Text value;
	public Image yesOrNoTick;

	public void Initialize(Player player, MarketRequirementEnum requirement) {
		// Any enum value other than these three leaves the row unchanged.
		switch (requirement) {
			case MarketRequirementEnum.REPUTATION:
				title.text = "Reputation";
				value.text = Market.getRequiredRepuation(player).ToString();
				if(!Market.doesSatisfyReputationConstraints(player)) {
					// The sprite names "no_check" and "yes_check" are shared by all three rows.
					yesOrNoTick.sprite = Prefabs.loadSprite("no_check");
				}
				else {
					yesOrNoTick.sprite = Prefabs.loadSprite("yes_check");
				}
				break;
			case MarketRequirementEnum.STADIUM:
				title.text = "Stadium";
				value.text = Market.getRequiredStadiumLevel(player).ToString();
				if(!Market.doesSatisfyStadiumConstraints(player)) {
					yesOrNoTick.sprite = Prefabs.loadSprite("no_check");
				}
				else {
					yesOrNoTick.sprite = Prefabs.loadSprite("yes_check");
				}
				break;
			case MarketRequirementEnum.TRAINING:
				title.text = "Training";
				value.text = Market.getRequiredTrainingLevel(player).ToString();
				if(!Market.doesSatisfyTrainingConstraints(player)) {
					yesOrNoTick.sprite = Prefabs.loadSprite("no_check");
				}
				else {
					yesOrNoTick.sprite = Prefabs.loadSprite("yes_check");
				}
				break;
		}
	}
}
