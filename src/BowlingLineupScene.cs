/*
 * Shows the bowling plan as a list, one row per over. It works in one of two modes. When the
 * static controller is set, it shows the current inning's lineup in the middle of a match;
 * otherwise it shows the game's pre-match lineup. Each over gets either a bowler row or an empty
 * row to pick from, with powerplay markers before the first and the seventh over. The auto-select
 * and clear buttons change the underlying lineup, clear the list views, and rebuild every row from
 * scratch.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class BowlingLineupScene : SceneBaseBehavior, BackButtonInterface {

    public RectTransform content;
    /// <summary>
    /// A non-null value selects in-match mode. Because the field is static, its value carries
    /// across scene loads until it is reassigned.
    /// </summary>
    public static MatchController controller;
    public GameObject regularBackButton;
    // Use this for initialization
    void Start() {
        if (controller != null) {
            loadInGameBowlingLineup();
        } else {
            loadRegularBowlingLineup();
        }
    }

    private void loadRegularBowlingLineup() {
        List<Player> lineup = game.bowlingLineup.lineup;
        // The pre-match lineup assumes exactly 20 overs and reads lineup[0] to lineup[19]
        // directly, so the list needs at least 20 entries.
        for (int overNumber = 0; overNumber < 20; overNumber++) {
            // Markers go in before over index 0 and over index 6, so the first six overs are shown
            // as the powerplay.
            if (overNumber == 0) {
                GameObject powerplay = Instantiate(Prefabs.load(Prefabs.ROSTER_POWER_PLAY)) as GameObject;
                powerplay.transform.SetParent(content.transform);
                powerplay.transform.localScale = Vector2.one;
            }
            if (overNumber == 6) {
                GameObject endPowerplay = Instantiate(Prefabs.load(Prefabs.ROSTER_END_POWER_PLAY)) as GameObject;
                endPowerplay.transform.SetParent(content.transform);
                endPowerplay.transform.localScale = Vector2.one;
            }
            Player bowler = lineup[overNumber];
            if (bowler == null) {
                // empty roster bowler_select item
                GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.EMPTY_BOWLING_LINEUP_ITEM)) as GameObject;
                EmptyBowlingLineupItem rosterItem = instantiatedObject.GetComponent<EmptyBowlingLineupItem>();
                instantiatedObject.transform.SetParent(content.transform);
                instantiatedObject.transform.localScale = Vector2.one;
                rosterItem.Initialize(overNumber, game.playerTeam.getStartingEleven(), game.bowlingLineup);
            } else {
                // roster bowler_select item
                GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.ROSTER_BOWLER)) as GameObject;
                RosterBowler rosterItem = instantiatedObject.GetComponent<RosterBowler>();
                instantiatedObject.transform.SetParent(content.transform);
                instantiatedObject.transform.localScale = Vector2.one;

                // No inning exists before the match, so null is passed in its place.
                rosterItem.Initialize(bowler, overNumber, game.playerTeam.getStartingEleven(), game.bowlingLineup, null);
            }
        }
    }

    private void loadInGameBowlingLineup() {
        Inning inning = controller.currentInning;

        List<Player> lineup = inning.bowlingLineup.lineup;
        // In a match the row count follows the lineup's own length rather than a fixed 20.
        for (int i = 0; i < lineup.Count; i++) {
            if (i == 0) {
                GameObject powerplay = Instantiate(Prefabs.load(Prefabs.ROSTER_POWER_PLAY)) as GameObject;
                powerplay.transform.SetParent(content.transform);
                powerplay.transform.localScale = Vector2.one;
            }
            if (i == 6) {
                GameObject endPowerplay = Instantiate(Prefabs.load(Prefabs.ROSTER_END_POWER_PLAY)) as GameObject;
                endPowerplay.transform.SetParent(content.transform);
                endPowerplay.transform.localScale = Vector2.one;
            }
            Player bowler = lineup[i];
            if (bowler == null) {
                // empty roster bowler_select item
                GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.EMPTY_BOWLING_LINEUP_ITEM)) as GameObject;
                EmptyBowlingLineupItem rosterItem = instantiatedObject.GetComponent<EmptyBowlingLineupItem>();
                instantiatedObject.transform.SetParent(content.transform);
                instantiatedObject.transform.localScale = Vector2.one;
                rosterItem.Initialize(i, game.playerTeam.getStartingEleven(), inning.bowlingLineup);
            } else {
                // roster bowler_select item
                GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.ROSTER_BOWLER)) as GameObject;
                RosterBowler rosterItem = instantiatedObject.GetComponent<RosterBowler>();
                instantiatedObject.transform.SetParent(content.transform);
                instantiatedObject.transform.localScale = Vector2.one;

                rosterItem.Initialize(bowler, i, inning.bowlingEleven.players, inning.bowlingLineup, inning);
            }
        }
    }

    public void onClickAutoSelectLineup() {
        if (controller != null) {
            // In a match the number of overs already recorded in the inning is passed; before the
            // match, 0 is passed.
            controller.currentInning.bowlingLineup.assignDefaultBowlingLineup(controller.currentInning.bowlingEleven.players, controller.currentInning.overs.Count);
        } else {
            game.bowlingLineup.assignDefaultBowlingLineup(game.playerTeam.getStartingEleven(), 0);        
        }
        
        // The old rows are cleared through the list views before the rebuild adds a full new set.
        clearAllListViews();

        if (controller != null) {
            loadInGameBowlingLineup();
        } else {
            loadRegularBowlingLineup();
        }
    }

    public void onClickClearLineup() {
        if (controller != null) {
            // Clearing takes the same over count as auto-select: overs already bowled in a match,
            // or 0 before it.
            controller.currentInning.bowlingLineup.clear(controller.currentInning.overs.Count);      
        } else {
            game.bowlingLineup.clear(0);      
        }

        clearAllListViews();

        if (controller != null) {
            loadInGameBowlingLineup();
        } else {
            loadRegularBowlingLineup();
        }
    }

    public void onClickBack() {
        unloadActiveScene();
    }
}
