using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// An over of the bowling lineup with no bowler yet; a tap opens the bowler select for it, as
/// RosterBowler does.
/// </summary>
public class EmptyBowlingLineupItem : ProjectBaseBehavior
{
    private List<Player> players;
    private BowlingLineup lineup;
    public Text overNumber;
    private int over;

    public void onClickSelectBowler()
    {
        loadBowlerSelect(this.players, lineup, over, selectNewBowlerCallback);
    }

    /// <summary>
    /// A null choice leaves the over empty; the scene is unloaded either way.
    /// </summary>
    private void selectNewBowlerCallback(Player newBowler)
    {
        if (newBowler != null)
            lineup.setBowlerForOver(over, newBowler);
        unloadActiveScene();
    }

    /// <summary>
    /// The scene passes the 0-indexed slot; over keeps it 1-indexed, as the lineup and the label
    /// use it.
    /// </summary>
    public void Initialize(int index, List<Player> players, BowlingLineup lineup)
    {
        this.players = players;
        this.lineup = lineup;
        over = index + 1;
        overNumber.text = over + "";
    }
}
