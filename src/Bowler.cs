/*
 * Records a bowler's overs and derives figures from them. Runs and wickets are sums of the
 * per-over totals, while the overs string reads only the last over's ball count.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class Bowler {

    public readonly Player player;
    public readonly List<Over> overs = new List<Over>();

    public Bowler (Player player) {
        this.player = player;
    }

    public void addOver (Over over) {
        overs.Add(over);
    }

    public string getOversBowledString () {
        if (overs.Count == 0) {
            return String.Empty;
        }
        int overIndex = overs.Count - 1;
        int ballsBowled = overs[overIndex].balls.Count;
        // This assumes every earlier stored over is complete: with 3 overs stored and 4 balls in
        // the last, it gives "2.4"; a full six-ball last over rolls over to "3.0".
        return overIndex + ((ballsBowled == 6) ? 1 : 0) + "." + (ballsBowled == 6 ? 0 : ballsBowled);
    }

    public int getRunsConceded () {
        int runsConceded = 0;
        foreach (Over over in overs) {
            runsConceded += over.getRunsConceded();
        }
        return runsConceded;
    }

    public int getWicketsTaken () {
        int wicksTaken = 0;
        foreach (Over over in overs) {
            wicksTaken += over.getWicketsTaken();
        }
        return wicksTaken;
    }
}
