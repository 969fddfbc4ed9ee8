/*
 * A candidate row in the bowler picker for one over. It lists the overs already assigned to this
 * player and disables the row, with a reason, when picking them would break a rule. Two rules are
 * checked: no bowling of an adjacent over, and a cap of four overs per bowler. Selecting an
 * enabled row passes the player to the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RosterBowlerSelectPrefab : RosterItem
{

    public Text oversBowling;
    private Action<Player> selectCallback;
    public Text inelgibileReason;

    public void onClickSelect()
    {
        selectCallback(player);
    }

    public void Initialize(Player player, BowlingLineup currentLineup, int index, int over, Action<Player> selectCallback)
    {
        this.player = player;
        oversBowling.text = "Overs: ";
        // The lineup is zero-based, so position i is shown as over i + 1. Example: entries at 0
        // and 4 give "Overs: 1, 5, ", which the trim below turns into "Overs: 1, 5".
        for (int i = 0; i < currentLineup.lineup.Count; i++)
        {
            if (currentLineup.lineup[i] == player)
                oversBowling.text += (i + 1) + ", ";
        }
        int numOversAssigned = currentLineup.getNumOversAssignedToBowler(player);
        if (numOversAssigned == 0)
        {
            // With no overs assigned, the text becomes "Overs: -". The trim only strips spaces and
            // commas, so the dash stays.
            oversBowling.text += "-";
        } 

        oversBowling.text = oversBowling.text.TrimEnd(new char[] {' ', ','});

        inelgibileReason.gameObject.SetActive(false);

        //this bowler is bowling the previous over
        if (currentLineup.getBowlerForOver(over - 1) == player)
        {
            inelgibileReason.text = "Bowling previous over";
            GetComponent<Button>().interactable = false;
            GetComponentInChildren<Image>().color = T20Color.LIST_BACKGROUND_RED.color;
            inelgibileReason.gameObject.SetActive(true);
        }
        //this bowler is bowling the next over
        if (currentLineup.getBowlerForOver(over + 1) == player)
        {
            inelgibileReason.text = "Bowling next over";
            GetComponent<Button>().interactable = false;
            GetComponentInChildren<Image>().color = T20Color.LIST_BACKGROUND_RED.color;
            inelgibileReason.gameObject.SetActive(true);
        }

        // A bowler who already has four overs can still be picked for an over that is already his.
        // When this check matches, it runs last, so its reason replaces any adjacent-over reason.
        if (numOversAssigned == 4 && player != currentLineup.getBowlerForOver(over))
        {
            inelgibileReason.text = "Already bowling max quota of 4 overs";
            GetComponent<Button>().interactable = false;
            GetComponentInChildren<Image>().color = T20Color.LIST_BACKGROUND_RED.color;
            inelgibileReason.gameObject.SetActive(true);
        }


        this.selectCallback = selectCallback;
        // The base call sets player and index again and fills the avatar by its type.
        base.Initialize(player, index);
    }
}
