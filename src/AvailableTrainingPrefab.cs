/*
 * On click, opens a player picker limited to user-team players not already in training and hands
 * the choice to onSelectPlayer.
 */
using System.Linq;
using System.Collections.Generic;
public class AvailableTrainingPrefab : TrainingItemPrefab
{
    public override void onClick()
    {
        List<Player> players = game.playerTeam.players.Where(player => !game.training.isPlayerBeingTrained(player)).ToList();
        loadPlayerSelect(players, onSelectPlayer);
    }
}
