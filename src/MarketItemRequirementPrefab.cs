using UnityEngine;
using UnityEngine.UI;

public class MarketItemRequirementPrefab : MonoBehaviour {

	public Text title;
	public Text value;
	public Image yesOrNoTick;

	public void Initialize(Player player, MarketRequirementEnum requirement) {
		switch (requirement) {
			case MarketRequirementEnum.REPUTATION:
				title.text = "Reputation";
				int num = Market.getRequiredRepuation(player);
				value.text = num.ToString();
				if(!Market.doesSatisfyReputationConstraints(player)) {
					yesOrNoTick.sprite = Prefabs.loadSprite("no_check");
				}
				else {
					yesOrNoTick.sprite = Prefabs.loadSprite("yes_check");
				}
				break;
			case MarketRequirementEnum.STADIUM:
				title.text = "Stadium";
				int num1 = Market.getRequiredStadiumLevel(player);
				value.text = num1.ToString();
				if(!Market.doesSatisfyStadiumConstraints(player)) {
					yesOrNoTick.sprite = Prefabs.loadSprite("no_check");
				}
				else {
					yesOrNoTick.sprite = Prefabs.loadSprite("yes_check");
				}
				break;
			case MarketRequirementEnum.TRAINING:
				title.text = "Training";
				int num2 = Market.getRequiredTrainingLevel(player);
				value.text = num2.ToString();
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
