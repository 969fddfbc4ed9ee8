using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/**
 * The difference between this scene and Roster scene is that this is available in the Preview.
 * 
 * 
 * 
 * Roster Scene is used most commonly in the Main Menu.
 * 
 * 
 * This scene:
 *  - shows how many players are in the squad
 *  - let's you select either your playing eleven or subs -> copying the roster up
 *  
 */
public class RosterPreviewSelectLineupScene : RosterUserTeamScene
{
    // MatchDay information
    public static MatchDayCalendarItem calendarItem;

    protected override void Start ()
    {
        base.Start ();

    }

    public void onClickSimulateGame ()
    {
        // Fewer than eleven squad players blocks the match before any injury check.
        if (game.playerTeam.getSquadSize () < 11) {
            NotEnoughPlayersOverlay.load (canvas);
            return;
        }
        // Check if any of the players have injuries.

        List<Player> players = game.playerTeam.getStartingEleven ();
        // Any injured player in the starting eleven stops the match until the lineup is changed.
        foreach (Player player in players) {
            if (player.injuryStatus.injuryDuration > 0) {
                InjuredPlayerSelectedOverlay.load (canvas);
                return;
            }
        }

        // The toss result picks which callback runs; each one names the team batting first.
        CoinTossOverlay.load (canvas, callbackChooseBat, callbackChooseBowl);
    }

    private void callbackChooseBat ()
    {
        // Choosing to bat makes the user's team the starting team.
        GameManager.currentSeason.startNextUserGame (calendarItem.weatherConditions, calendarItem.pitchConditions, game.playerTeam);
    }

    private void callbackChooseBowl ()
    {
        // Choosing to bowl makes the opponent start: the home team, or the away team when the user
        // is at home.
        MatchDayCalendarItem nextGame = GameManager.currentSeason.getPlayerNextGame ();
        Team teamNotStartingGame = nextGame.homeTeam;
        if (teamNotStartingGame.isUserTeam ()) {
            teamNotStartingGame = nextGame.awayTeam;
        }
        GameManager.currentSeason.startNextUserGame (nextGame.weatherConditions, nextGame.pitchConditions, teamNotStartingGame);
    }

    /// <summary>
    /// Null return, so this scene shows no assistant text.
    /// </summary>
    protected override string getAssistantOverlayText ()
    {
        return null;
    }

}
