using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Season leaderboards summed over both innings of every scorecard in the season.
/// </summary>
public static class StatisticsGenerator {

    public class BattingStatItem {
        public Player player;
        public int runsScored;
        public int ballsFaced;
    }

    public class BowlingStatItem {
        public Player player;
        public int wicketsTaken;
    }

    /// <summary>
    /// Every batter who was in an eleven, most runs first; level runs list the fewer balls faced
    /// first.
    /// </summary>
    public static List<BattingStatItem> generateMostRunsScoredStats(Season season) {
        return getInnings(season)
            .SelectMany(inning => inning.battingEleven.batters)
            .GroupBy(batter => batter.batsman)
            .Select(group => new BattingStatItem {
                player = group.Key,
                runsScored = group.Sum(batter => batter.runsScored),
                ballsFaced = group.Sum(batter => batter.ballsFaced)
            })
            .OrderByDescending(item => item.runsScored)
            .ThenBy(item => item.ballsFaced)
            .ToList();
    }

    /// <summary>
    /// Every player of a fielding eleven, most wickets first.
    /// </summary>
    public static List<BowlingStatItem> generateMostWicketsTaken(Season season) {
        return getInnings(season)
            .SelectMany(inning => inning.bowlingEleven.bowlers)
            .GroupBy(bowler => bowler.player)
            .Select(group => new BowlingStatItem {
                player = group.Key,
                wicketsTaken = group.Sum(bowler => bowler.getWicketsTaken())
            })
            .OrderByDescending(item => item.wicketsTaken)
            .ToList();
    }

    private static IEnumerable<Inning> getInnings(Season season) {
        return season.scorecards.SelectMany(scorecard => new Inning[] { scorecard.firstInning, scorecard.secondInning });
    }
}
