/*
 * Tests match scoring, wicket credit, bowling order, retirement, a screen slide-in and ball
 * commentary, using the shared game state and the open and tap helpers from Play. Match tests
 * build a MatchController on a calendar fixture and then either set up innings by hand, bowl
 * single balls or simulate whole games. Screen checks read the text returned by open and tap, or
 * read object positions after a timed wait. Tests that touch the game call newGame first, so each
 * starts from a fresh game.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RegressionTests : Play {
    /// <summary>A match of the user's next fixture, with the given team batting first.</summary>
    static MatchController match(Team battingFirst) {
        // Reads the fixture from game.currentSeason, so a game must exist, started with newGame,
        // before this is called.
        return new MatchController(game.currentSeason.getPlayerNextGame(), null, null, battingFirst);
    }

    [Fact]
    public void AChaseShowsRunsToWinOversLeftAndRequiredRate() {
        newGame();
        MatchDayCalendarItem item = game.currentSeason.getPlayerNextGame();
        // The side that is not the user's bats first, so the user's team is the one chasing, as
        // the match summary below expects.
        MatchController controller = match(item.homeTeam.isUserTeam() ? item.awayTeam : item.homeTeam);
        // A first innings of 150 sets the target of 151 passed to the second innings.
        controller.scorecard.startFirstInnings().runsScored = 150;
        // The assignment makes the chase the controller's current innings; the cast needs
        // startSecondInnings to return a SecondInning.
        SecondInning chase = (SecondInning)(controller.currentInning = controller.scorecard.startSecondInnings(151));
        // 120 runs after 12.3 overs: 31 to win from 7.5 overs.
        for (int ball = 0; ball < 75; ball++) {
            // A new over starts before the first ball and after each completed over, so 75 dot
            // balls make 12 full overs plus 3 balls and leave 45 balls.
            if (chase.isBeforeFirstOver() || chase.isEndOfOver()) chase.newOver();
            chase.currentOver.scoreRuns(0);
        }
        // Runs are set after the loop because every ball bowled scored nothing.
        chase.runsScored = 120;

        Assert.Equal(7.5f, chase.getOversRemaining());
        // 31 / 7.5 is about 4.133, compared to three decimal places.
        Assert.Equal(31 / 7.5f, chase.getRequiredRunRate(), 3);
        // The scorecard's rate is expected rounded to one decimal, so 4.133 becomes 4.1.
        Assert.Equal(4.1, controller.scorecard.getRequiredRunRate());
        Assert.Equal(game.playerTeam.name + " need 31 runs to win", controller.scorecard.getMatchSummary());
        // The outputs of the open and two waits are joined, so each status message only has to
        // appear in one of them.
        string screen = open("batting_view") + tap("wait 1.5") + tap("wait 1.5");
        Assert.Contains("statusPrefab: Required run rate: 4.1 runs / over", screen);
        Assert.Contains("statusPrefab: 31 runs to win", screen);
    }

    [Fact]
    public void BowlersTakeTheirWicketsButNotRunOutsAndPaceOpensTheBowling() {
        newGame();
        MatchDayCalendarItem item = game.currentSeason.calendar.First(i => !i.isUserTeamGame());
        Inning[] innings;
        // Games are simulated again until some ball in either innings is a run out, so the run-out
        // exclusion below is actually tested.
        do {
            MatchController controller = new MatchController(item, null, null, item.homeTeam);
            controller.simulateGame();
            innings = new[] { controller.scorecard.firstInning, controller.scorecard.secondInning };
        } while (!innings.SelectMany(i => i.overs).SelectMany(o => o.balls).Any(b => b.isWicketTaken() && b.wicket.reason == WicketReason.RUN_OUT));
        foreach (Inning inning in innings) {
            // Every wicket except a run out counts, and per innings it must match the sum of the
            // bowlers' own wicket tallies.
            int bowlersWickets = inning.overs.SelectMany(o => o.balls).Count(b => b.isWicketTaken() && b.wicket.reason != WicketReason.RUN_OUT);
            Assert.Equal(bowlersWickets, inning.bowlingEleven.bowlers.Sum(b => b.getWicketsTaken()));
        }

        // The powerplay is the first six overs; the seventh is a middle over, pace or spin.
        List<Player> pool = game.league.teams.SelectMany(t => t.players).ToList();
        // Thirty lineups are drawn from the whole league's players: all of them must open with six
        // seamers, and at least one must have a spinner seventh.
        var lineups = Enumerable.Range(0, 30).Select(_ => {
            BowlingLineup lineup = new BowlingLineup();
            lineup.assignDefaultBowlingLineup(pool, 0);
            return lineup.lineup;
        }).ToList();
        Assert.All(lineups, l => Assert.All(l.Take(6), p => Assert.Equal(BowlingStyle.SEAM, p.bowlerType.style)));
        Assert.Contains(lineups, l => l[6].bowlerType.style == BowlingStyle.SPIN);
    }

    [Fact]
    public void OnlySomeOldPlayersInTheirLastYearPlanToRetireAndABoostLeavesNoLoss() {
        newGame();
        List<Player> squad = game.playerTeam.players.ToList();
        // The boost is set before endSeason runs, so the gain check below sees its effect.
        squad[0].isBoosted = true;
        foreach (Player player in squad) {
            // Every player gets the same age and contract before endSeason, yet the assertions
            // need some to plan retirement and some not.
            player.age = 33;
            player.currentContract = new PlayerContract(1, 2018, 2019);
            player.endSeason();
        }
        Assert.Contains(squad, p => p.isPlanningToRetireAtEndOfSeason);
        Assert.Contains(squad, p => !p.isPlanningToRetireAtEndOfSeason);
        // The next season's gains start from the skills without the boost.
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { squad[0].getSeasonConsistencyGain(), squad[0].getSeasonAggressionGain(),
            squad[0].getSeasonEconomyGain(), squad[0].getSeasonIncisivenessGain() });
    }

    [Fact]
    public void AScreenSlidesItsObjectsUpIntoPlace() {
        // The screen object stays inactive until objectsToSlideUp is filled, so activating it
        // starts the slide with the row already listed.
        GameObject screenObject = EngineLoop.NewBlank("screen", null);
        screenObject.SetActive(false);
        SceneBaseBehavior screen = screenObject.AddComponent<SceneBaseBehavior>();
        RectTransform row = (RectTransform)EngineLoop.NewBlank("row", screenObject.transform).transform;
        row.anchoredPosition = new Vector2(0, 100);
        screen.objectsToSlideUp = new List<RectTransform> { row };
        screenObject.SetActive(true);
        // On activation the row is placed at -300, 400 below its resting y of 100.
        Assert.Equal(-300, row.anchoredPosition.y);
        tap("wait 5");
        // After five seconds the row must rest at its start position or at most half a unit above
        // it.
        Assert.InRange(row.anchoredPosition.y, 100, 100.5f);
    }

    [Fact]
    public void DotBallsNameTheFieldersInTheField() {
        newGame();
        MatchController controller = match(game.playerTeam);
        controller.currentInning = controller.scorecard.startFirstInnings();
        // Covers, point, square leg and backward point make up the field whose names should appear
        // in the dot-ball commentary.
        FieldSetup field = new FieldSetup("test", new[] { FieldingPosition.COVERS, FieldingPosition.POINT, FieldingPosition.SQUARE_LEG, FieldingPosition.BACKWARD_POINT });
        var dots = new HashSet<string>();
        // Balls are bowled, over new innings when one ends, until a right-hander has cut one to point.
        while (!dots.Contains("Cut straight to point. No runs.")) {
            // A finished innings is replaced with a new first innings so that bowling can go on
            // until the wanted description shows up.
            if (controller.currentInning.isEndOfInning()) controller.currentInning = controller.scorecard.startFirstInnings();
            // The field is set again before every ball, for both batters, so each delivery is
            // bowled to this field.
            StaticInningState.onStrikeField = StaticInningState.offStrikeField = field;
            // Only balls that score 0 are recorded, and every recorded description must be one of
            // the six allowed ones.
            if (controller.bowlOneBall() == 0) dots.Add(controller.currentInning.previousBallBowledDescription);
        }
        // A left-hander sees the field mirrored: covers stands at mid wicket, point at square leg.
        Assert.Subset(new HashSet<string> { "Driven straight to covers. No runs.", "Cut straight to point. No runs.", "Flicked straight to square leg. No runs.",
            "Flicked straight to mid wicket. No runs.", "Good delivery! He's left it alone.", "Good delivery! He's missed that completely!" }, dots);
    }
}
