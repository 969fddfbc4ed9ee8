/*
 * Runs one season of a division. The constructor builds a double round-robin calendar, and play
 * then advances through it by the nextGame index while nextRoundNumber counts finished rounds.
 * Each round's user-team game is moved to the front, so a round is the user's game, started or
 * simulated by the caller, followed by finishSimulatingRound for the rest. Standings and win, loss
 * and tie counts are computed on demand from the scorecards list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Season
{

    public List<MatchDayCalendarItem> calendar;
    public Division division;
    public List<Team> teams;
    public readonly int year;

    // games
    public int numGames;
    public int nextGame;
    public int nextRoundNumber = 1;
    public int gamesPerRound;
    public List<Scorecard> scorecards = new List<Scorecard>();

    public Season(Division division, int seasonYear)
    {
        this.division = division;
        // teams is the division's own list and is not copied; scheduleGames rotates it in place,
        // but its 2(n-1) rotations of the n-1 movable entries return it to the starting order.
        teams = division.teams;
        // Each pair meets twice: 6 teams give 6*5 = 30 games, with 3 per round and 10 rounds.
        numGames = (division.teams.Count * (division.teams.Count - 1));
        gamesPerRound = (division.teams.Count / 2);
        year = seasonYear;
        if (division.isChampionsLeague())
        {
            calendar = scheduleGames(Calendar.getChampionsLeagueCalendar(seasonYear), teams);
        }
        else
        {
            calendar = scheduleGames(Calendar.getRegularSeasonCalendar(seasonYear), teams);
        }
    }

    public int getNumRounds()
    {
        return numGames / gamesPerRound;
    }

    public int getRoundsRemaining()
    {
        // nextRoundNumber starts at 1, so before any round is finished every round remains; the
        // count drops by one per finishSimulatingRound.
        return getNumRounds() - (nextRoundNumber - 1);
    }

    public bool isUserTeamLastPlace()
    {
        return getUserTeamLeaguePosition() == teams.Count;
    }

    public bool isUserTeamFirstPlace()
    {
        return getUserTeamLeaguePosition() == 1;
    }

    public int getUserTeamLeaguePosition()
    {
        // IndexOf gives -1 if the user team is not in this season, which makes the position 0.
        return getTeamsSortedByPoints().IndexOf(GameManager.currentGame.playerTeam) + 1;
    }

    public List<Team> getTeamsSortedByPoints()
    {
        // Sorts by points descending, and teams on equal points are listed by name ascending.
        return teams.OrderByDescending(team => getPointsForTeam(team)).ThenBy(team => team.name).ToList();
    }

    private int getPointsForTeam(Team team)
    {
        // Gives three points per win and one per tie; e.g. 4 wins and 1 tie give 13.
        return (getGamesWonFor(team) * 3) + getGamesTiedFor(team);

    }

    public MatchDayCalendarItem getPlayerNextGame()
    {
        // matchNumber equals the item's calendar index, because bubbling swaps the numbers along
        // with the items, so this finds the first user game not yet played.
        return calendar.Where(item => item.isUserTeamGame() && item.matchNumber >= nextGame).FirstOrDefault();
    }

    public List<MatchDayCalendarItem> getPlayerCalendar(Team team)
    {
        return calendar.Where(item => item.homeTeam == team || item.awayTeam == team).ToList();
    }

    public bool isEndOfSeason()
    {
        return numGames == nextGame;
    }

    public List<MatchDayCalendarItem> getGamesInNextRound()
    {
        List<MatchDayCalendarItem> result = new List<MatchDayCalendarItem>();
        // Assumes nextGame sits at the first game of a round and takes the next gamesPerRound
        // entries; past the end of the calendar the indexer throws.
        for (int i = 0; i < gamesPerRound; i++)
        {
            result.Add(calendar[nextGame + i]);
        }
        return result;
    }

    public void simulateUserTeamGame(WeatherConditions weatherConditions, PitchConditions pitchConditions, Team teamBattingFirst)
    {
        // The user's game is first in each round, so calling this at a round's start plays it with
        // the chosen conditions.
        simulateNextGame(weatherConditions, pitchConditions, teamBattingFirst);
    }

    public void finishSimulatingRound()
    {
        // Plays only gamesPerRound - 1 games, treating the user's game as already played; each
        // gets random weather and pitch, and the home team bats first.
        for (int i = 0; i < (gamesPerRound - 1); i++)
        {
            simulateNextGame(WeatherConditions.generateRandomWeatherConditions(), PitchConditions.generateRandomGroundConditions(), calendar[nextGame].homeTeam);
        }
        // Logging, the round counter, checkpoints, the market refresh and the resets of ads viewed
        // and player boosts all run only after the round's games are done.
        T20Analytics.logEndOfMatch(getLastGameScorecardForTeam(GameManager.currentGame.playerTeam));
        nextRoundNumber++;
        CheckpointManager.computeMatchEndCheckpoints();
        GameManager.currentGame.market.postRoundMaybeRefreshPlayers();
        GameManager.currentGame.adsViewedThisRound = 0;
        GameManager.currentGame.playerTeam.players.ForEach(player => player.isBoosted = false);
    }

    private bool isNextGameUserTeamGame()
    {
        return calendar[nextGame].isUserTeamGame();
    }

    public void startNextUserGame(WeatherConditions weatherConditions, PitchConditions groundConditions, Team teamBattingFirst)
    {
        T20Analytics.logStartMatch();
        if (calendar.Count <= nextGame)
        {
            throw new UnityException("No more games to simulate");
        }
        // The post-increment takes the current game and moves nextGame past it before the match
        // starts.
        MatchDayCalendarItem item = calendar[nextGame++];
        MatchController matchController = new MatchController(item, weatherConditions, groundConditions
            , teamBattingFirst);
        matchController.startUserGame();
    }

    private void simulateNextGame(WeatherConditions weatherConditions, PitchConditions groundConditions, Team teamBattingFirst)
    {
        if (calendar.Count <= nextGame)
        {
            throw new UnityException("No more games to simulate");
        }
        MatchDayCalendarItem item = calendar[nextGame++];
        MatchController matchController = new MatchController(item, weatherConditions, groundConditions
            , teamBattingFirst);
        matchController.simulateGame();
    }

    public int getGamesWonFor(Team team)
    {
        // A win goes to the side whose innings total is higher; equal totals count as ties and as
        // neither a win nor a loss.
        return scorecards.Count(scorecard => (scorecard.firstInning.runsScored > scorecard.secondInning.runsScored && scorecard.teamBattingFirst == team) || (scorecard.secondInning.runsScored > scorecard.firstInning.runsScored && scorecard.teamBattingSecond == team));
    }

    public int getGamesLostFor(Team team)
    {
        return scorecards.Count(scorecard => (scorecard.firstInning.runsScored < scorecard.secondInning.runsScored && scorecard.teamBattingFirst == team) || (scorecard.secondInning.runsScored < scorecard.firstInning.runsScored && scorecard.teamBattingSecond == team));
    }

    public int getGamesTiedFor(Team team)
    {
        return scorecards.Count(scorecard => (scorecard.firstInning.runsScored == scorecard.secondInning.runsScored) && (scorecard.teamBattingFirst == team || scorecard.teamBattingSecond == team));
    }

    public int getGamesPlayedBy(Team team)
    {
        return scorecards.Count(scorecard => scorecard.isTeamPlaying(team));
    }

    public List<Scorecard> getScorecardsForRound(int roundNumber)
    {
        List<Scorecard> result = new List<Scorecard>();
        // Reads scorecards by position, so it relies on them being stored in play order, one per
        // game; round 2 with 6 teams gives indexes 3 to 5.
        int firstIndex = (roundNumber - 1) * (teams.Count / 2);
        for (int i = firstIndex; i < firstIndex + (teams.Count / 2); i++)
        {
            result.Add(scorecards[i]);
        }
        return result;
    }

    public List<Scorecard> getScorecardsForTeam(Team team)
    {
        return scorecards.Where(scorecard => scorecard.isTeamPlaying(team)).ToList();
    }

    public Scorecard getLastGameScorecardForTeam(Team team)
    {
        return scorecards.Where(scorecard => scorecard.isTeamPlaying(team)).LastOrDefault();
    }

    public MatchDayCalendarItem getMatchDayCalendarItemForMatchDay(int matchNumber)
    {
        return calendar.ElementAt(matchNumber);
    }

    public Scorecard getScorecardForMatchDay(int matchNumber)
    {
        // ElementAtOrDefault returns null for a match with no scorecard yet, unlike the calendar
        // lookup above, which throws.
        return scorecards.ElementAtOrDefault(matchNumber);
    }

    private static List<MatchDayCalendarItem> scheduleGames(List<DateTime> datesForGames, List<Team> teams)
    {
        List<MatchDayCalendarItem> calendar = new List<MatchDayCalendarItem>();
        int dateCount = 0;
        int matchNumber = 0;
        bool doInvertHomeTeam = true;
        // Each of the 2(n-1) matchdays pairs position i with position n-1-i; the first team stays
        // fixed and the rest rotate between matchdays.
        for (int matchday = 0; matchday < (teams.Count - 1) * 2; matchday++)
        {
            // rotate the teams
            for (int game = 0; game < teams.Count / 2; game++)
            {
                Team homeTeam = teams[game];
                Team awayTeam = teams[teams.Count - 1 - game];
                // Home and away swap every matchday; doInvertHomeTeam starts true, so on the first
                // matchday teams[game] is at home.
                if (!doInvertHomeTeam)
                {
                    Team temp = homeTeam;
                    homeTeam = awayTeam;
                    awayTeam = temp;
                }
                // Only user-team games consume entries of datesForGames, so that list needs at
                // least as many dates as the user team has games; the other games share one fixed
                // date.
                if (homeTeam.isUserTeam() || awayTeam.isUserTeam())
                {
                    calendar.Add(new MatchDayCalendarItem(homeTeam, awayTeam, matchNumber, datesForGames[dateCount++]));
                }
                else
                {
                    calendar.Add(new MatchDayCalendarItem(homeTeam, awayTeam, matchNumber, new DateTime(2012, 12, 12)));
                }
                matchNumber++;
            }
            doInvertHomeTeam = !doInvertHomeTeam;
            // With 1,2,3,4 the first matchday pairs 1-4 and 2-3; after rotation to 1,4,2,3 the
            // next one pairs 1-3 and 4-2.
            rotateTeams(teams);
        }
        bubbleUserTeamGamesToFirstOfRound(calendar, teams);
        return calendar;
    }

    /**
     * Rotates all the elements one position forward and the last one to index 1. The first element index 0
     * remains unmoved. Example with 1,2,3,4:
     * 1 4 2 3
     */
    private static void rotateTeams(List<Team> teams)
    {
        Team prev = teams[teams.Count - 1];
        for (int i = 1; i < teams.Count; i++)
        {
            Team curr = teams[i];
            teams[i] = prev;
            prev = curr;
        }
    }

    /**
     * Moves all games played by the user's team in each match day to the first of the round to prevent the
     * simulation from triggering.
     */
    private static void bubbleUserTeamGamesToFirstOfRound(List<MatchDayCalendarItem> calendar, List<Team> teams)
    {
        int indexforFirstOfRoundRotation = 0;
        for (int i = 0; i < calendar.Count; i++)
        {
            if (i % (teams.Count / 2) == 0)
            {
                indexforFirstOfRoundRotation = i;
            }
            if (calendar[i].isUserTeamGame())
            {
                // bubble the game to the first of the round
                MatchDayCalendarItem calendarItem = calendar[indexforFirstOfRoundRotation];
                // Swapping the items and then their matchNumbers keeps each matchNumber equal to
                // its calendar index; when the user game is already first, the swap changes
                // nothing.
                calendar[indexforFirstOfRoundRotation] = calendar[i];
                calendar[i] = calendarItem;
                int tempMatchNumber = calendar[indexforFirstOfRoundRotation].matchNumber;
                calendar[indexforFirstOfRoundRotation].matchNumber = calendar[i].matchNumber;
                calendar[i].matchNumber = tempMatchNumber;
            }
        }
    }
}
