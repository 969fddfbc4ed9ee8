/*
 * Tracks one batsman's innings. Strike status moves from NOT_BATTING through ON_STRIKE or
 * OFF_STRIKE to OUT, while scoreRuns and wicket update runs, balls faced and boundary counts.
 * getForm turns those totals into a form band.
 */
using System;

[System.Serializable]
public class Batter {

    public enum BattingStatus {
		NOT_BATTING, ON_STRIKE, OFF_STRIKE, OUT
	}

    public readonly Player batsman;

    public Wicket wicketTaken = null;

    public int runsScored = 0;
	public int ballsFaced = 0;
	public int fours = 0;
	public int sixes = 0;

	public BattingStatus status = BattingStatus.NOT_BATTING;

    public Batter (Player batsman) {
        this.batsman = batsman;
    }

	public bool hasNotBatted() {
		return (status == BattingStatus.NOT_BATTING);
	}

	public bool isBatting() {
		return (status == BattingStatus.ON_STRIKE || status == BattingStatus.OFF_STRIKE);
	}

	public bool isOut() {
		return (status == BattingStatus.OUT);
	}

	public string getDisplayRuns() {
		if (status == BattingStatus.ON_STRIKE) {
			// The on-strike marker is a vertical-tab control character followed by an asterisk,
			// appended after the runs; the same marker follows the name below.
			return runsScored + "\u000B*";
		}
		return runsScored + "";
	}

	public string getDisplayName() {
		if (status == BattingStatus.ON_STRIKE) {
			return batsman.name + "\u000B*";
		}
		return batsman.name;
	}

	public void onStrike() {
		status = BattingStatus.ON_STRIKE;
	}

	public void offStrike() {
		status = BattingStatus.OFF_STRIKE;
	}

	/// <summary>
	/// A dismissal counts the delivery as a ball faced but adds no runs.
	/// </summary>
	public void wicket(Wicket wicketTaken) {
        status = BattingStatus.OUT;
        this.wicketTaken = wicketTaken;
        ballsFaced++;
	}

	/// <summary>
	/// Each call counts one ball faced, including a score of 0; only exactly 4 or exactly 6 adds to
	/// the boundary counts.
	/// </summary>
	public void scoreRuns(int runs) {
        runsScored += runs;
        ballsFaced++;
        if (runs == 4) {
            fours++;
        } else if (runs == 6) {
            sixes++;
        }
    }

    public PlayerForm getForm () {
        // Form is runs plus balls faced: 12 runs off 9 balls gives 21, inside the 20–29 ALMOST_SET
        // band; 30 or more is COMPLETELY_SET.
        int form = (runsScored + ballsFaced);
        if (form < 10) {
            return PlayerForm.NOT_IN_FORM;
        } else if (form < 20) {
            return PlayerForm.GETTING_SET;
        } else if (form < 30) {
            return PlayerForm.ALMOST_SET;
        }
        return PlayerForm.COMPLETELY_SET;
    }

    public Player getBatsman () {
        return batsman;
    }
}
