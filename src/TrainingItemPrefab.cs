/*
 * One training slot. It shows the trained player with a dropdown of the four training items, lets
 * the user swap in another player from the team, and writes the chosen item back to the player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainingItemPrefab : ProjectBaseBehavior {

	public PlayerAvatarPrefab prefab;
	private Player loadedPlayer;
	public Dropdown dropdown;

	public void Initialize(Player player)
	{
		loadedPlayer = player;
		prefab.Initialize (player);
		dropdown.ClearOptions ();
		List<string> dropDownValues = new List<string> ();
		dropDownValues.Add("Consistency");
		dropDownValues.Add("Aggression");
		dropDownValues.Add("Economy");
		dropDownValues.Add("Incisiveness");
		dropdown.AddOptions (dropDownValues);
		// The option order must match TrainingItem's numeric values, since the dropdown index and
		// the enum are cast directly into each other.
		dropdown.value = (int)player.trainingItem;
	}
	
	public virtual void onClick(){

        /* filter callback to show soley players not being trained, and also the currently selected */
        var filteredPlayers = game.playerTeam.players.FindAll((player) 
            => { return !game.training.isPlayerBeingTrained(player); });

		List<Player> listFiltered = new List<Player>(filteredPlayers);
		// The current player is added back at the end so the list also offers keeping them.
		listFiltered.Add (loadedPlayer);

		loadPlayerSelect(listFiltered, onSelectPlayer);

	}

	public void onChangeTrainingItem(int value){
		loadedPlayer.trainingItem = (TrainingItem)value;
	}

	/// <summary>
	/// Stops training the old player before starting the new one, so the slot trains one player;
	/// choosing the same player stops and then restarts their training.
	/// </summary>
	protected void onSelectPlayer(Player player){
		if (loadedPlayer != null) {
			game.training.stopTrainingPlayer(loadedPlayer);
		}
		game.training.trainPlayer (player);
		loadedPlayer = player;
	}
}
