using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RandomEventManager {
	//A pool of String descriptions to generate the Food Poisoning event
	public static List<string> foodPoisoningDesc = new List<string>() {
		"It looks like %NAME% has suffered a bout of food poisoning. In his words - \"It might have been that dodgy mexican yesterday, boss.\""
	};

	//A pool of String descriptions to generate the Sickness event
	public static List<string> sickDesc = new List<string>() {
		"It looks like %NAME% has got the flu. We don't want this to spread, so it would be best to keep him on the sidelines for a while."
	};

	//This method generates a random event
	public static void generateRandomEvent() {
		// A club holding more than two hundred thousand always gets the money event and never a
		// player event.
		if (GameManager.bank.balance > Money.TWO_HUNDRED_THOUSAND) {
			generateMoneyReductionRandomEvent ();
			return;
		}

		int roll = Random.Range (0, 2);
		generateRandomPlayerEvent ();
	}

	//Load up a mould overlay to reduce money
	private static void generateMoneyReductionRandomEvent() {
		// The charge grows with the balance: for example, a balance of 300,000 gives 3 x 10,000, a
		// 30,000 reduction.
		MoldOverlay.load (GameObject.FindObjectOfType<Canvas> (), -1 * (GameManager.bank.balance / Money.HUNDRED_THOUSAND) * Money.TEN_THOUSAND);
	}

	//This method generates a random player event
	private static void generateRandomPlayerEvent() {
		//Get a random player
		List<Player> players = GameManager.currentGame.playerTeam.players.Where (player => !GameManager.currentGame.playerTeam.getInjuredPlayers ().Contains (player)).ToList ();
		// Only players who are not currently injured can be picked; with none there is no event.
		if (players.Count == 0)
			return;
		Player randomPlayer = players [Random.Range (0, players.Count)];

		//Generate a random player event to set off on the player
		int randomEventNum = Random.Range (0, 2);
		// Random.Range with integers never returns the upper bound, so 0 and 1 are equally likely
		// here.
		if (randomEventNum == 0) {
			generateFoodPoisoningFor (randomPlayer);
		} else {
			generateSicknessFor (randomPlayer);
		}
	}

	//This method generates food poisoning for the particular player
	private static void generateFoodPoisoningFor(Player player) {
		player.injuryStatus.generateSickness ("Food Poisoning");

		//Generate a random description
		string description = foodPoisoningDesc [Random.Range (0, foodPoisoningDesc.Count)];
		// The %NAME% placeholder in the description is replaced with the chosen player's name.
		description = description.Replace ("%NAME%", player.name);

		//Load up an overlay
		PlayerSickOverlay.load (GameObject.FindObjectOfType<Canvas> (), player, "Food Poisoning!", description);
	}

	//This method generate a sickness bout for the particular player
	private static void generateSicknessFor(Player player) {
		player.injuryStatus.generateSickness ("Sick");

		//Generate a random description
		string description = sickDesc [Random.Range (0, sickDesc.Count)];
		description = description.Replace ("%NAME%", player.name);

		//Load up an overlay
		PlayerSickOverlay.load (GameObject.FindObjectOfType<Canvas> (), player, "Player Sick!", description);
	}
}
