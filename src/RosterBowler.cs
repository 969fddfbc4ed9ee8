/*
 * A row in the bowling lineup for one over. It shows the over number and the assigned bowler,
 * opens the bowler picker for that over, and writes the picked bowler into the lineup. Overs
 * already started or finished in the inning are disabled and tinted red.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RosterBowler : RosterItem
{
    private List<Player> players;
    private BowlingLineup lineup;
    public Text overNumber;
    private int over;

    public void onClickSelectBowler()
    {
        loadBowlerSelect(this.players, lineup, over, selectNewBowlerCallback);
    }

    private void selectNewBowlerCallback(Player newBowler)
    {
        if (newBowler != null)
            lineup.setBowlerForOver(index + 1, newBowler);
        // unloadActiveScene is called whether or not a bowler was chosen. A null choice leaves the
        // lineup unchanged.
        unloadActiveScene();
    }

    public void Initialize(Player player, int index, List<Player> players, BowlingLineup lineup, Inning inning)
    {
        this.players = players;
        this.lineup = lineup;
        // over is one-based, so index 0 is over 1.
        over = index + 1;
        overNumber.text = over +"";
        this.index = index;
        base.Initialize(player, index);

        if (inning != null)
        {

            int completedOvers = inning.getOversCompleted();
            // The current over counts as used once any ball has been bowled in it, extras
            // included. Example: 3 completed overs plus 2 balls into the fourth gives 4, so the
            // rows for overs 1 to 4 are locked.
            int isOngoingOverWithBalls = inning.getCurrentOverBallsBowledIncludeExtras() != 0 ? 1 : 0;

            if (completedOvers + isOngoingOverWithBalls >= over)
            {
                GetComponent<Button>().interactable = false;
                GetComponent<Image>().color = T20Color.LIST_BACKGROUND_RED.color;
            }
        }
    }
}
