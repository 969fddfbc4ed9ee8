/*
 * Records one match between the two sides of a calendar item: batting order, both innings, timing,
 * skill gains, fans, injuries and the player of the match. Callers move it through
 * startFirstInnings, startSecondInnings and endMatch in turn, and each call sets a private state
 * for the next phase. Summaries and run rates read that state to choose which innings to use. The
 * result, margins and player of the match come from the two innings' run totals and their batter
 * and bowler lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Scorecard
{
	public readonly Team teamBattingFirst;
	public Team teamBattingSecond;
	public MatchDayCalendarItem matchDayItem;
	public List<SkillGain> teamBattingFirstSkillGain;
	public List<SkillGain> teamBattingSecondSkillGain;
	public Inning firstInning;
	public Inning secondInning;
	public float matchStartTime;
	public float matchEndTime;
	public int fansGained = 0;
	public Player MOTM;
	public List<Player> playersInjured = new List<Player>();
	
	private State SCORECARD_STATE;
	
	public Scorecard(MatchDayCalendarItem matchDayItem, Team teamBattingFirst)
	{
		this.matchDayItem = matchDayItem;
		// A team that is not the home team makes the away side bat first, whichever team was
		// passed.
		if(teamBattingFirst == matchDayItem.homeTeam)
		{
			this.teamBattingFirst = matchDayItem.homeTeam;
			this.teamBattingSecond = matchDayItem.awayTeam;
		}
		else
		{
			this.teamBattingSecond = matchDayItem.homeTeam;
			this.teamBattingFirst = matchDayItem.awayTeam;
		}
		
		SCORECARD_STATE = State.MATCH_NOT_STARTED;
	}
	
	public Inning startFirstInnings()
	{
		// Time.time is Unity's seconds since the game started.
		this.matchStartTime = Time.time;
		assertStateAndTransition(State.MATCH_NOT_STARTED, State.FIRST_INNINGS);
		firstInning = new FirstInning(teamBattingFirst, teamBattingSecond);
		return firstInning;
	}
	
	public Inning startSecondInnings(int runsToWin)
	{
		assertStateAndTransition(State.FIRST_INNINGS, State.SECOND_INNINGS);
		// The target comes from the caller, and the second innings ends once its runs reach it.
		secondInning = new SecondInning(teamBattingSecond, teamBattingFirst, runsToWin);
		return secondInning;
	}
	
	public void endMatch()
	{
		matchEndTime = Time.time;
		assertStateAndTransition(State.SECOND_INNINGS, State.MATCH_ENDED);
		
		// Computed after the state moves to ended, because it relies on the final result.
		MOTM = computeMOTM();
	}

	private Player computeMOTM()
	{
		Team winningTeam = getWinningTeam();
		BattingEleven batting;
		BowlingEleven bowling;
		// On a tie the winning team is null, which does not equal teamBattingFirst, so the
		// second-batting side's batters and the first innings' bowlers are used.
		if(winningTeam == teamBattingFirst)
		{
			batting = firstInning.battingEleven;
			bowling = secondInning.bowlingEleven;
		}
		else
		{
			batting = secondInning.battingEleven;
			bowling = firstInning.bowlingEleven;
		}

		// Batters are ranked by most runs, then fewest balls; bowlers by most wickets, then fewest
		// runs conceded. Both lists must be non-empty for the [0] reads below.
		var bestBatters = batting.batters.OrderByDescending(batter => batter.runsScored).ThenBy(batter => batter.ballsFaced).ToList();
		var bestBowlers = bowling.bowlers.OrderByDescending(bowler => bowler.getWicketsTaken()).ThenBy(bowler => bowler.getRunsConceded()).ToList();
		
		var bestBatter = bestBatters[0];
		var bestBowler = bestBowlers[0];
		// A player who tops both lists is chosen outright.
		if(bestBowler.player == bestBatter.batsman)
		{
			return bestBatter.batsman;
		}

		// The thresholds alternate: 5 wickets, then 100 runs, then 4 wickets, then 70 runs, then 3
		// wickets. So 4 wickets against 85 runs picks the bowler, and 3 wickets against 85 runs
		// picks the batter.
		if(bestBowler.getWicketsTaken() >= 5)
		{
			return bestBowler.player;
		}
		else if (bestBatter.runsScored >= 100)
		{
			return bestBatter.batsman;
		}
		else if(bestBowler.getWicketsTaken() >= 4)
		{
			return bestBowler.player;
		}
		else if (bestBatter.runsScored >= 70)
		{
			return bestBatter.batsman;
		}
		else if (bestBowler.getWicketsTaken() >= 3)
		{
			return bestBowler.player;
		}
		return bestBatter.batsman;
	}
	
	public bool isEndOfMatch()
	{
		return secondInning != null && secondInning.isEndOfInning();
	}
	
	public Team getWinningTeam()
	{
		assertState(State.MATCH_ENDED);
		// Only run totals decide the result; equal totals give null for a tie.
		if(firstInning.runsScored > secondInning.runsScored)
		{
			return teamBattingFirst;
		}
		
		if(firstInning.runsScored < secondInning.runsScored)
		{
			return teamBattingSecond;
		}
		
		return null;
	}
	
	public double getRequiredRunRate()
	{
		assertState(State.SECOND_INNINGS);		
		// Overs left are 20 minus completed overs minus legal balls / 6. For example, 51 still
		// needed after 12.3 overs gives 51 / 7.5 = 6.8.
		double requiredRunRate = getRunsToWin()/(20 - secondInning.getOversCompleted() - secondInning.getCurrentOverBallsBowledExcludeExtras()/6f);
		return Math.Round(requiredRunRate, 1);
	}
	
	public double getCurrentRunRate()
	{
		double currentRunRate = 0;
		// Every state except the first innings reads the second innings.
		if(SCORECARD_STATE == State.FIRST_INNINGS)
		{
			if(firstInning.currentOver == null)
			{
				return 0;
			}
			// Full overs plus legal balls divided by six.
			float oversBowled = firstInning.getOversCompleted() + firstInning.getCurrentOverBallsBowledExcludeExtras()/6f;
			// Returns 0 before any legal ball, so there is no division by zero.
			if(oversBowled == 0f)
			{
				return 0;
			}
			currentRunRate = firstInning.runsScored/oversBowled;
		}
		else
		{
			if(secondInning.currentOver == null)
			{
				return 0;
			}
			float oversBowled = secondInning.getOversCompleted() + secondInning.getCurrentOverBallsBowledExcludeExtras()/6f;
			currentRunRate = secondInning.runsScored/oversBowled;
			if(oversBowled == 0f)
			{
				return 0;
			}
			currentRunRate = secondInning.runsScored/oversBowled;
		}
		
		// Rounded to one decimal place.
		return Math.Round(currentRunRate, 1);
    }

	/// <summary>
	/// Runs still needed for the target of first-innings runs + 1; it is 1 when the scores are level.
	/// </summary>
	private int getRunsToWin()
	{
		assertState(State.SECOND_INNINGS);
		// For example, 150 in the first innings and 100 so far gives 51.
		return firstInning.runsScored + 1 - secondInning.runsScored;
	}

	private string getMatchInProgressSummary()
	{
		if(SCORECARD_STATE == State.SECOND_INNINGS)
		{
			return teamBattingSecond.name + " need " + getRunsToWin() + " runs to win";
		}
		// Before and during the first innings, the summary names the side batting.
		return "Batting first - " + teamBattingFirst.name;
	}

	public string getMatchSummary()
	{
		if(SCORECARD_STATE != State.MATCH_ENDED)
		{
			return getMatchInProgressSummary();
		}

		if(firstInning.runsScored > secondInning.runsScored)
		{
			// For example, 160 against 140 reads "won by 20 runs".
			return teamBattingFirst.name + " won by " + (firstInning.runsScored - secondInning.runsScored) + " runs";
		}
		else if(firstInning.runsScored < secondInning.runsScored)
		{
			// The wicket margin is 10 minus wickets fallen; 3 down reads "won by 7 wickets".
			return teamBattingSecond.name + " won by " + (10 - secondInning.wickets) + " wickets";

		}
		return "Tied game between " + teamBattingFirst.name + " and " + teamBattingSecond.name;
	}
	
	public bool didUserTeamWin()
	{
		assertState(State.MATCH_ENDED);
		assertUserTeamIsPlaying();
		Team winningTeam = getWinningTeam();
		// A tie gives null and so false.
		if(winningTeam != null && winningTeam.isUserTeam())
		{
			return true;
		}
		return false;
	}
    
	public bool isTeamPlaying(Team team)
	{
		return this.teamBattingFirst == team || this.teamBattingSecond == team;
	}

	private void assertState(State toAssert)
	{
	}
	
	private void assertStateAndTransition(State toAssert, State toTransition)
	{
		SCORECARD_STATE = toTransition;
	}
	
	private void assertUserTeamIsPlaying()
	{
	}
	
	public Batter getBatterObjectForPlayer(Player player)
	{
		Inning forInnings;
		// Players of the first-batting team are found in the first innings; any other player is
		// searched in the second. The result is null when no match is found.
		if(player.team == teamBattingFirst)
		{
			forInnings = firstInning;
		}
		else
		{
			forInnings = secondInning;
		}
		
		foreach(Batter batter in forInnings.battingEleven.batters)
		{
			if(batter.batsman == player)
			{
				return batter;
			}
		}
		return null;
	}
	
	public Bowler getBowlerObjectForPlayer(Player player)
	{
		Inning forInnings;
		if(player.team == teamBattingFirst)
		{
			// The first-batting team bowls in the second innings, so the innings are reversed from
			// the batter lookup.
			forInnings = secondInning;
		}
		else
		{
			forInnings = firstInning;
		}
		
		foreach(Bowler bowler in forInnings.bowlingEleven.bowlers)
		{
			if(bowler.player == player)
			{
				return bowler;
			}
		}
		return null;
	}
	
    public int getRunsScoredBy(Player player)
    {
        if (teamBattingFirst.players.Contains(player))
        {
            // Membership comes from the team's player list rather than the league scan. Single
            // throws if the player is absent from that batting list or listed more than once.
            return firstInning.battingEleven.batters.Where(batter => batter.batsman == player).Single().runsScored;
        }
        else if(teamBattingSecond.players.Contains(player))
        {
            return secondInning.battingEleven.batters.Where(batter => batter.batsman == player).Single().runsScored;
        }

        // A player on neither side throws.
        throw new UnexpectedSwitchCaseException();
    }

    public int getWicketsTakenBy(Player player)
    {
        if (teamBattingFirst.players.Contains(player))
        {
            return secondInning.bowlingEleven.bowlers.Where(bowler => bowler.player == player).Single().getWicketsTaken();
        }
        else if (teamBattingSecond.players.Contains(player))
        {
            return firstInning.bowlingEleven.bowlers.Where(bowler => bowler.player == player).Single().getWicketsTaken();
        }

        throw new UnexpectedSwitchCaseException();
    }

    /// <summary>
    /// The values follow the order of the calls that move the match forward.
    /// </summary>
    private enum State
	{
		MATCH_NOT_STARTED,
		FIRST_INNINGS,
		SECOND_INNINGS,
		MATCH_ENDED
	}
}
