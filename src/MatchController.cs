/*
 * Drives one match from start to end, holding the scorecard and the innings in play, reachable
 * through a static field set by the latest constructor. Interactive play starts the first innings
 * and opens the batting or bowling view. Callers then bowl single balls or whole overs and call
 * postBallBowledHandler after each ball to end the match, start the chase or carry on.
 * simulateGame runs the same order without views, and endMatch stores the scorecard, grows
 * attributes for both elevens and, for the user's games, applies fans, training and injuries.
 */
using System.Collections.Generic;

public class MatchController
{
    public static MatchController currentMatchController;

    public readonly Scorecard scorecard;
    public Inning currentInning;

    private ProjectBaseBehavior context;

    public MatchController(MatchDayCalendarItem matchDayItem, WeatherConditions weatherConditions, PitchConditions pitchConditions, Team teamBattingFirst)
    {
        this.scorecard = new Scorecard(matchDayItem, teamBattingFirst);
        currentMatchController = this;
    }

    public void startUserGame()
    {
        // With the debug flag the whole match is simulated and the scorecard scene opens with the
        // user team's last scorecard, which simulateGame has just stored through endMatch.
        if (GameManager.DEBUG_simulateGames)
        {
            this.simulateGame();
            Scene.loadScorecardAfterSimulatingRound(Scene.ATTRIBUTE_GROWTH, "Next", GameManager.currentSeason.getLastGameScorecardForTeam(GameManager.currentGame.playerTeam));
        }
        else
        {
            this.currentInning = this.scorecard.startFirstInnings();

            if (this.currentInning.battingTeam.isUserTeam())
            {
                Scene.loadBattingView();
            }
            else
            {
                Scene.loadBowlingView();
            }
        }
    }

    /// <summary>
    /// Bowls the rest of the open over, or a fresh one, returning WICKET as soon as one falls and 0
    /// when the over, innings or match ends. It skips postBallBowledCleanup between balls, which
    /// holds because cleanup only acts after a wicket or a full over and the loop stops at both.
    /// </summary>
    public int bowlEntireOver()
    {
        // Generate a new over if needed
        if (this.currentInning.isBeforeFirstOver() || this.currentInning.isEndOfOver())
        {
            this.currentInning.newOver();
        }

        while (!this.currentInning.isEndOfOver() && !this.scorecard.isEndOfMatch() && !this.currentInning.isEndOfInning())
        {
            int result = this.currentInning.bowlOneBall();
            if (result == Inning.WICKET)
            {
                return Inning.WICKET;
            }
        }

        return 0;
    }

    public int bowlOneBall()
    {
        // Generate a new over if needed
        if (this.currentInning.isBeforeFirstOver() || this.currentInning.isEndOfOver())
        {
            this.currentInning.newOver();
        }

        return this.currentInning.bowlOneBall();
    }

    public MatchState postBallBowledHandler()
    {
        // End of match is checked before end of innings, so once the scorecard reports the match
        // over no further innings is started.
        if (this.scorecard.isEndOfMatch())
        {
            return MatchState.END_MATCH;
        }
        else if (this.currentInning.isEndOfInning())
        {
            // The chase target is first-innings runs plus one, e.g. 150 gives 151.
            this.currentInning = this.scorecard.startSecondInnings(this.currentInning.runsScored + 1);

            if (this.currentInning.battingTeam.isUserTeam())
            {
                return MatchState.BATTING_VIEW;
            }
            else
            {
                return MatchState.BOWLING_VIEW;
            }
        }

        return MatchState.REGULAR;
    }

    public void simulateGame()
    {
        this.currentInning = this.scorecard.startFirstInnings();
        this.currentInning.newOver();

        while (true)
        {
            // Generate new over if needed
            if (this.currentInning.isBeforeFirstOver() || this.currentInning.isEndOfOver())
            {
                this.currentInning.newOver();
            }

            this.currentInning.bowlOneBall();
            this.currentInning.postBallBowledCleanup();
            var matchState = this.postBallBowledHandler();

            if (matchState == MatchState.END_MATCH)
                break;
        }

        endMatch();
    }

    public void endMatch()
    {
        this.scorecard.endMatch();
        List<SkillGain> firstInningSkillGain = new List<SkillGain>();
        foreach (var player in this.scorecard.teamBattingFirst.getStartingEleven())
        {
            var skillGain = PlayerGenerator.growAttributes(this.scorecard, player);
            firstInningSkillGain.Add(skillGain);
        }

        List<SkillGain> secondInningSkillGain = new List<SkillGain>();
        foreach (var player in this.scorecard.teamBattingSecond.getStartingEleven())
        {
            var skillGain = PlayerGenerator.growAttributes(this.scorecard, player);
            secondInningSkillGain.Add(skillGain);
        }

        this.scorecard.teamBattingFirstSkillGain = firstInningSkillGain;
        this.scorecard.teamBattingSecondSkillGain = secondInningSkillGain;

        GameManager.currentSeason.scorecards.Add(this.scorecard);

        postMatchHandler();
    }

    private void postMatchHandler()
    {
        // Only the user's matches change fans, training and injuries. Unity's int Range excludes
        // the upper bound: 80 to 149 fans after a win, 30 to 79 otherwise.
        if (!this.scorecard.matchDayItem.isUserTeamGame())
            return;

        // Fans gain
        if (this.scorecard.didUserTeamWin())
            this.scorecard.fansGained = UnityEngine.Random.Range(80, 150);
        else
            this.scorecard.fansGained = UnityEngine.Random.Range(30, 80);

        // Training
        GameManager.currentGame.training.runTrainingSession();

        // Deduct injury days
        var playersInjured = GameManager.currentGame.playerTeam.getInjuredPlayers();
        foreach(var player in playersInjured)
        {
            player.injuryStatus.injuryDuration--;
        }

        // A new injury only happens while fewer than 3 players are injured
        var injuredPlayersCount = GameManager.currentGame.playerTeam.getInjuredPlayers().Count;
        if (injuredPlayersCount < 3)
        {
            foreach (var player in GameManager.currentGame.playerTeam.getStartingEleven())
            {
                // Each starting player in turn has a 1 in 15 chance; the first one hit is injured
                // and the loop stops, so a match adds at most one injury.
                if (UnityEngine.Random.Range(0, 15) == 0)
                {
                    player.injuryStatus.generateInjury();
                    this.scorecard.playersInjured.Add(player);
                    break;
                }
            }
        }
    }
}
