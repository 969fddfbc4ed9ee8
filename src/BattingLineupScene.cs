/*
 * Builds the batting-order list for the current inning. Batters who have already come in get fixed
 * rows, and everyone after them gets a rearrangeable row. All rows are created first, in order,
 * under content. The rearrangeable rows are then initialized in a second pass, so each one can be
 * handed the rows directly above and below it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BattingLineupScene : SceneBaseBehavior, BackButtonInterface {
    public RectTransform content;
    // Use this for initialization
    void Start() {
        Inning inning = MatchController.currentMatchController.currentInning;

        int i = 0;
        // The loop stops at the first batter who is neither batting nor out, and every later
        // position counts as still to bat. Example: if positions 0 to 2 are batting or out and
        // position 3 is not, i ends at 3, so rows 0 to 2 are fixed.
        for (; i < 11 && (inning.battingEleven[i].isBatting() || inning.battingEleven[i].isOut()); i++) {
            GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.ROSTER_ITEM_BATTER_NOT_ARRANGEABLE)) as GameObject;
            RosterItemBatterNotArrangeable rosterItem = instantiatedObject.GetComponent<RosterItemBatterNotArrangeable>();

            rosterItem.Initialize(inning.battingEleven[i], i, inning);
            instantiatedObject.transform.SetParent(content.transform);
            instantiatedObject.transform.localScale = Vector2.one;
        }

        List<RosterItemBatter> newBatters = new List<RosterItemBatter>();

        // j keeps the first rearrangeable batting position, so the linking pass can map list index
        // 0 back to batting position j.
        int j = i;
        for (; i < 11; i++ ) {
            GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.ROSTER_ITEM_BATTER)) as GameObject;
            RosterItemBatter rosterItem = instantiatedObject.GetComponent<RosterItemBatter>();
            newBatters.Add(rosterItem);
            instantiatedObject.transform.SetParent(content.transform);
            instantiatedObject.transform.localScale = Vector2.one;
        }

        i = j;
        // Linking waits until every row exists, because each row needs its neighbours. The end
        // rows get null on their open side, and a lone remaining batter gets null on both sides.
        for (int index = 0; index < newBatters.Count; index++) {
            if (index == 0 && index == (newBatters.Count - 1)) {
                newBatters[index].Initialize(inning.battingEleven[i], i, inning, null, null);    
            } else if (index == 0) {
                newBatters[index].Initialize(inning.battingEleven[i], i, inning, null, newBatters[index + 1]);
            } else if (index == (newBatters.Count - 1)) {
                newBatters[index].Initialize(inning.battingEleven[i], i, inning, newBatters[index - 1], null);
            } else {
                newBatters[index].Initialize(inning.battingEleven[i], i, inning, newBatters[index - 1], newBatters[index + 1]);
            }
            i++;
        }
    }

    public void onClickBack() {
        unloadActiveScene();
    }
}
