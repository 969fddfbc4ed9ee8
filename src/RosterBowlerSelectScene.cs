/*
 * Lists the bowlers offered for one over, each as a selectable row. The static fields must be set
 * before the scene starts, because the inherited Start clears the list, sets the logo from
 * teamToLoad and then calls initialize.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/**
 * This scene allows the user to select the bowler they wish to bowl the over
 */
public class RosterBowlerSelectScene : BaseRosterScene, BackButtonInterface
{
    public Text overNumber;
    public static BowlingLineup currentBowlingLineup;
    public static List<Player> playersToLoad;
    public static int overToSelectFor;
    public static Action<Player> selectCallback;

    public override void initialize ()
    {
        overNumber.text = "Over " + overToSelectFor;
        for (int i = 0; i < playersToLoad.Count; i++) {
            Player player = playersToLoad [i];
            GameObject item = Instantiate (Prefabs.load (Prefabs.ROSTER_BOWLER_SELECT)) as GameObject;
            RosterBowlerSelectPrefab rosterItem = item.GetComponent <RosterBowlerSelectPrefab> ();
            item.transform.SetParent (content.transform);
            item.transform.localScale = Vector2.one;
            rosterItem.Initialize (player, currentBowlingLineup, i, overToSelectFor, selectCallback);		
        }
    }

    public void onClickBack ()
    {
        // Back reports no choice by passing null to the callback instead of unloading the scene.
        selectCallback (null);
    }
}
