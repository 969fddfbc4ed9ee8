/*
 * Drives the match-day screens through the test harness's command strings ("click", "drag",
 * "type", "wait", "back") and checks both the screen text each command returns and the game model
 * behind it. Most tests start a new game, often with a sponsor signed, then move through the
 * preview, toss, batting and bowling views, and scorecard and report scenes. The match state is
 * read through static properties on each use, so every assertion sees whichever match the latest
 * toss created. The order of steps matters: a sponsor must be signed before a lineup can be
 * started, and simulation settings must be set before the simulate button is pressed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchDayTests : Play {
    /// <summary>
    /// Evaluated on every access rather than stored, so after a new toss it returns the new
    /// controller and not one captured earlier.
    /// </summary>
    static MatchController match => MatchController.currentMatchController;

    // A new game whose club has signed the first sponsor offered, back on the main menu.
    static void newGameWithSponsor() {
        // Index 0 takes the first offer. The start-guard test shows that a club with no sponsor is
        // stopped at lineup selection, so every test that plays a match starts here.
        newGame();
        tap("click loadSponsors");
        tap("click loadSponsorSelect");
        tap("click onSelectSponsor 0");
        tap("click onClickSign");
        tap("back");
    }

    // After the toss: a match that opened in the other view plays its first innings to the break.
    static void reach(string view) {
        // At the innings break the user's side swaps between batting and bowling. Playing the
        // first innings fast and acknowledging the break overlay therefore opens the second
        // innings in the wanted view.
        if (sceneName == view) return;
        fast();
        innings();
        tap("click onClickAcknowledgeButton");
    }

    // The status line cycles its strings every 1.5 seconds: three turns show them all.
    static string cycle() => tap("wait 1.5") + tap("wait 1.5") + tap("wait 1.5");

    /// <summary>
    /// Counts extras as well, so a wide or no-ball still registers as progress when the tests
    /// compare the count before and after simulating.
    /// </summary>
    static int balls => match.currentInning.overs.Sum(o => o.numBallsBowledIncludeExtras());

    static Season season => game.currentSeason;

    [Fact]
    public void PreviewShowsTheNextMatchAndOpensEitherLineup() {
        newGame();
        // On a new game the next fixture is the first one, which is why the preview's heading
        // reads Match Day 1.
        string screen = tap("click onClickNextMatch");
        var item = game.currentSeason.getPlayerNextGame();
        var preview = find<Preview>();
        Assert.Contains("matchDayText: Match Day 1", screen);
        Assert.Contains("pitchConditionsText: " + item.pitchConditions.type, screen);
        Assert.Contains("idealForText: " + item.getIdealConditions(), screen);
        Assert.Contains("temperature: " + utils.getWeatherForDisplay(item.weatherConditions.temperature), screen);
        // The first fixture is expected on the England map, with neither of the other two maps
        // shown.
        Assert.True(preview.englandMap.gameObject.activeSelf);
        Assert.False(preview.aussieMap.gameObject.activeSelf || preview.indiaMap.gameObject.activeSelf);
        // Exactly one of the sun and cloud icons is shown, whatever the weather.
        Assert.NotEqual(preview.sun.activeSelf, preview.clouds.activeSelf);
        // No match has been played yet, so neither side's form panel is shown. The match report
        // test checks the form after one result.
        Assert.False(preview.form1.gameObject.activeSelf || preview.form2.gameObject.activeSelf);
        Assert.Null(find<AssistantIcon>());

        // The Team1 button opens the home side and the Team2 button the away side. Which one leads
        // to the opponent therefore depends on where the user's club plays.
        bool userAtHome = item.homeTeam.isUserTeam();
        Team other = userAtHome ? item.awayTeam : item.homeTeam;
        screen = tap(userAtHome ? "click onClickTeam2Lineup" : "click onClickTeam1Lineup");
        Assert.Equal("roster_other", sceneName);
        Assert.Contains("teamName: " + other.name, screen);
        // Index 10 is the eleventh starter, the last row of the list. Row #1 below is checked
        // against index 0, since the '#' row numbers start at 1.
        Assert.Contains("playerName: " + other.getStartingEleven()[10].name, screen);
        screen = tap("click RosterItemOtherTeam#1.onClickViewProfile");
        Assert.Equal("player_view", sceneName);
        Assert.Contains("playerName: " + other.getStartingEleven()[0].name, screen);
        // Two backs unwind the player profile and then the opponent roster, returning to the
        // preview.
        tap("back");
        tap("back");
        tap(userAtHome ? "click onClickTeam1Lineup" : "click onClickTeam2Lineup");
        Assert.Equal("roster_user", sceneName);
        tap("back");
        Assert.Equal("preview", sceneName);
    }

    [Fact]
    public void BowlingLineupClearsTakesAPickedBowlerAndAutoSelectsWithinTheRules() {
        newGame();
        tap("click loadBowlingLineup");
        tap("click onClickClearLineup");
        // Clearing empties all 20 slots, one per over of a 20-over innings, and shows one empty
        // row per slot.
        Assert.All(game.bowlingLineup.lineup, Assert.Null);
        Assert.Equal(20, Object.FindObjectsOfType<EmptyBowlingLineupItem>().Length);

        // The first empty row is over 1. getBowlerForOver takes a one-based over number, while
        // lineup[0] holds the same slot, as the auto-select check below confirms.
        tap("click EmptyBowlingLineupItem#1.onClickSelectBowler");
        Assert.Equal("bowler_select", sceneName);
        Player pick = find<RosterBowlerSelectPrefab>().player;
        tap("click RosterBowlerSelectPrefab#1.onClickSelect");
        Assert.Equal("bowling_lineup", sceneName);
        Assert.Same(pick, game.bowlingLineup.getBowlerForOver(1));

        // Auto-select keeps the bowler already picked and fills only the empty slots.
        tap("click onClickAutoSelectLineup");
        var lineup = game.bowlingLineup.lineup;
        Assert.Same(pick, lineup[0]);
        Assert.DoesNotContain(null, lineup);
        // No bowler may bowl two consecutive overs, so each slot is compared with the one before
        // it for overs 2 to 20.
        Assert.All(Enumerable.Range(1, 19), i => Assert.NotSame(lineup[i - 1], lineup[i]));
        // Every bowler used has between one and four overs.
        Assert.All(lineup.GroupBy(p => p), g => Assert.InRange(g.Count(), 1, 4));
        Assert.Equal(20, Object.FindObjectsOfType<RosterBowler>().Length);
        Assert.Empty(Object.FindObjectsOfType<EmptyBowlingLineupItem>());

        // The bowler select refuses the bowlers of the overs either side and a bowler with four overs.
        tap("click RosterBowler#2.onClickSelectBowler");
        // Picking a bowler for over 2 lists 11 candidates, and each row is enabled or disabled
        // according to the rule below.
        Assert.Equal(11, Object.FindObjectsOfType<RosterBowlerSelectPrefab>().Length);
        foreach (var row in Object.FindObjectsOfType<RosterBowlerSelectPrefab>()) {
            // A bowler is barred if he holds over 1 or over 3, or already has four overs. The
            // exception is the current holder of over 2: replacing his own over would not raise
            // his count. For example, a player holding overs 2, 5, 8 and 11 stays selectable here.
            bool barred = row.player == lineup[0] || row.player == lineup[2]
                || (game.bowlingLineup.getNumOversAssignedToBowler(row.player) == 4 && row.player != lineup[1]);
            Assert.Equal(!barred, row.GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void StartStopsWithoutASponsorWithAnInjuredStarterOrWithFewerThanElevenPlayers() {
        newGame();
        tap("click onClickNextMatch");
        // The sponsor check comes before the lineup screen opens. Answering Yes leads to the
        // sponsors scene, where one is signed before retrying.
        Assert.Contains("overlay: NoSponsorsOverlay", tap("click onClickSelectLineup"));
        tap("click onClickYes");
        Assert.Equal("sponsors", sceneName);
        tap("click loadSponsorSelect");
        tap("click onSelectSponsor 0");
        tap("click onClickSign");
        tap("back");
        tap("click onClickSelectLineup");
        Assert.Equal("preview_select_lineup", sceneName);

        // The injury is created directly on the model for the fourth starter, so the injury check
        // fires when the game is simulated, not when the lineup is chosen. Answering No sends the
        // user to the market.
        game.playerTeam.getStartingEleven()[3].injuryStatus.generateInjury();
        Assert.Contains("overlay: InjuredPlayerSelectedOverlay", tap("click onClickSimulateGame"));
        tap("click onClickNo");
        Assert.Equal("market", sceneName);

        while (game.playerTeam.getSquadSize() > 10) game.playerTeam.removePlayer(game.playerTeam.players.Last());
        // With the squad cut to ten, the preview is reached again through the main menu. The
        // simulate step then refuses and stays on the lineup screen.
        tap("click loadMainMenu");
        tap("click onClickNextMatch");
        tap("click onClickSelectLineup");
        Assert.Contains("overlay: NotEnoughPlayersOverlay", tap("click onClickSimulateGame"));
        Assert.Equal("preview_select_lineup", sceneName);
    }

    [Fact]
    public void TossWinnerChoosesAndALostTossLeavesTheChoiceToTheOtherSide() {
        newGameWithSponsor();
        // The user asks to bowl. If the toss was won, the user's side must be bowling. If it was
        // lost, the screen instead states which role the opponent left to the user.
        string screen = toss("onClickBowl");
        bool batting = match.currentInning.battingTeam.isUserTeam();
        if (screen.Contains("You won the toss!")) Assert.False(batting);
        else Assert.Contains(batting ? "You are batting first" : "You are bowling first", screen);
        // The scene that opens follows the role, and the two sides of the innings are never both
        // the user's team.
        Assert.Equal(batting ? "batting_view" : "bowling_view", sceneName);
        Assert.True(match.currentInning.bowlingTeam.isUserTeam() != batting);
    }

    [Fact]
    public void BattingViewTakesEachBattersAggressionSimulatesUntilStoppedAndShowsTheScore() {
        newGameWithSponsor();
        toss("onClickBat");
        reach("batting_view");
        // Turned off so a wicket cannot pause the simulation while the ball count is being
        // measured.
        settings("onStopAtFallOfWicketToggled false");
        var view = find<BattingViewScene>();
        // Slider #1 belongs to the first batter and #2 to the second. A value of 10 reads Very
        // Aggressive and a value of 1 reads Very Defensive.
        tap("drag DraggableSlider#1 10");
        string screen = tap("drag DraggableSlider#2 1");
        Assert.Equal(10, match.currentInning.bat1AggressionValue);
        Assert.Equal(1, match.currentInning.bat2AggressionValue);
        Assert.Contains("bat1AggressionPrefab/text: Very Aggressive", screen);
        Assert.Contains("bat2AggressionPrefab/text: Very Defensive", screen);

        int before = balls;
        // The first press starts the simulation and the second press, three seconds later, stops
        // it. The test expects one to three balls to have been bowled in that time.
        tap("click onClickSimulateOver");
        tap("wait 3");
        screen = tap("click onClickSimulateOver");
        int bowled = balls;
        Assert.InRange(bowled - before, 1, 3);
        Assert.Contains("simulateButtonText: Simulate", screen);
        // cycle waits 4.5 seconds, so an unchanged ball count proves the simulation really
        // stopped. The status line's run rate is read within that cycle.
        screen = cycle();
        Assert.Equal(bowled, balls);
        Inning inning = match.currentInning;
        Ball last = inning.currentOver.balls.Last();
        Assert.Contains("scoreAndWickets: " + inning.runsScored + " / " + inning.wickets, screen);
        Assert.Contains("oversBowled: " + inning.getOversReadable(), screen);
        Assert.Contains("statusPrefab: Run rate: " + utils.getRunRateForDisplay(match.scorecard.getCurrentRunRate()), screen);
        // The newest of the last six balls shows its runs, or stays blank when it took a wicket.
        Assert.Equal(last.isWicketTaken() ? "" : last.runsScored.ToString(), view.last6Balls.one.text);

        screen = tap("click onClickFullScorecard");
        Assert.Equal("scorecard", sceneName);
        // The scorecard opens on the first innings, so the second-innings tab is chosen when the
        // user's side is batting second.
        if (!inning.isFirstInning()) screen = tap("click loadSecondInnings");
        Assert.Contains(game.playerTeam.name + " " + inning.runsScored + " / " + inning.wickets, screen);
        screen = tap("click onClickBack");
        Assert.Equal("batting_view", sceneName);
        Assert.Contains("scoreAndWickets: " + inning.runsScored + " / " + inning.wickets, screen);
    }

    [Fact]
    public void BowlingViewWithNoBowlerForTheOverOpensTheLineupAndBowlsThePickedBowlersOver() {
        newGameWithSponsor();
        tap("click loadBowlingLineup");
        tap("click onClickClearLineup");
        tap("back");
        toss("onClickBowl");
        reach("bowling_view");
        // The short wait lets the view refresh its button text after opening.
        Assert.Contains("simulateButtonText: Choose Bowler", tap("wait 0.1"));
        Assert.True(find<BowlingViewScene>().chooseBowlerGameObject.activeSelf);

        tap("press simulateButton");
        Assert.Equal("bowling_lineup", sceneName);
        // A lineup opened from inside a match edits that match's controller, not the club's
        // default lineup.
        Assert.Same(match, BowlingLineupScene.controller);
        tap("click EmptyBowlingLineupItem#1.onClickSelectBowler");
        Player bowler = find<RosterBowlerSelectPrefab>().player;
        tap("click RosterBowlerSelectPrefab#1.onClickSelect");
        // The pick goes into the innings' own lineup only, which is why the club lineup cleared
        // before the toss stays empty.
        Assert.Same(bowler, match.currentInning.bowlingLineup.getBowlerForOver(1));
        Assert.All(game.bowlingLineup.lineup, Assert.Null);
        string screen = tap("back");
        Assert.Equal("bowling_view", sceneName);
        Assert.Contains("bowler/playerName: " + bowler.name, screen);
        Assert.False(find<BowlingViewScene>().chooseBowlerGameObject.activeSelf);

        // With wicket stops off, only the missing bowler for over 2 can halt the simulation.
        settings("onStopAtFallOfWicketToggled false");
        tap("press simulateButton");
        // Sixty seconds is enough for one over. The simulation then stops because over 2 has no
        // bowler, which brings back the choose-bowler prompt checked below.
        tap("wait 60");
        Assert.Equal(1, match.currentInning.getOversCompleted());
        // Six deliveries, not counting extras, make a completed over, and that over is credited to
        // the bowler who was picked.
        Assert.Equal(6, match.currentInning.overs[0].numBallsBowledExcludeExtras());
        Assert.Contains(match.currentInning.overs[0], match.currentInning.bowlingEleven.getBowlerForPlayer(bowler).overs);
        Assert.True(find<BowlingViewScene>().chooseBowlerGameObject.activeSelf);
    }

    [Fact]
    public void FieldSettingTakesPresetsForEachBatterAndKeepsADraggedFielder() {
        newGameWithSponsor();
        toss("onClickBowl");
        reach("bowling_view");
        tap("click onClickField");
        var tactics = find<FieldingTacticsScene>();
        // Preset 2 becomes the field for the batter on strike. The off-strike tab then takes
        // preset 5 without disturbing the on-strike choice.
        string screen = tap("click onSelectNewField 2");
        Assert.Same(tactics.presetFields[2], StaticInningState.onStrikeField);
        Assert.Contains("field/description: " + tactics.presetFields[2].getFieldSetupDescription(), screen);
        tap("click loadOffStrike");
        tap("click onSelectNewField 5");
        Assert.Same(tactics.presetFields[5], StaticInningState.offStrikeField);
        Assert.Same(tactics.presetFields[2], StaticInningState.onStrikeField);

        tap("click loadOnStrike");
        // The search finds the first fielder inside the circle. One is added because the drag
        // command's '#' numbers start at 1.
        int inside = System.Array.FindIndex(tactics.field.players.GetComponentsInChildren<Fielder>(), f => !f.isOutsideTheCircle());
        tap("drag Fielder#" + (inside + 1) + " 10 -20");
        // Any dragged fielder turns the field into one named Custom.
        Assert.Equal("Custom", StaticInningState.onStrikeField.name);
        // For a left-handed batter the field is shown mirrored, so the stored position has its x
        // negated. A drag to (10, -20) is saved as (-10, -20).
        var saved = new Vector2(tactics.field.isLeftHanded ? -10 : 10, -20);
        Assert.Contains(StaticInningState.onStrikeField.positions, p => Vector2.Distance(p.position, saved) < 0.01f);
        // The dropdown moves to its last option, which is taken here to be the custom entry.
        Assert.Equal(tactics.presetFieldsDropdown.options.Count - 1, tactics.presetFieldsDropdown.value);

        screen = tap("back");
        Assert.Contains("field/description: " + StaticInningState.onStrikeField.getFieldSetupDescription(), screen);
        // Reopening the field screen redraws the dragged fielder where he was dropped, in screen
        // coordinates.
        tap("click onClickField");
        Assert.Contains(find<FieldingTacticsScene>().field.players.GetComponentsInChildren<Fielder>(),
            f => Vector2.Distance(f.GetComponent<RectTransform>().anchoredPosition, new Vector2(10, -20)) < 0.01f);
    }

    // The batting view simulated, stopping at a wicket, up to the wicket overlay.
    static string toWicket() {
        // This helper is shared by the batting-order tests. It stops the simulation at the first
        // wicket so they can work from the wicket overlay.
        newGameWithSponsor();
        toss("onClickBat");
        reach("batting_view");
        settings("onStopAtFallOfWicketToggled true");
        tap("click onClickSimulateOver");
        // Waits at most 40 × 5 = 200 seconds for a wicket, checking after each wait.
        for (int i = 0; i < 40 && find<WicketOverlay>() == null; i++) tap("wait 5");
        // The short wait returns a fresh screen dump with the overlay showing.
        return tap("wait 0.1");
    }

    [Fact]
    public void BattingOrderAfterAWicketMovesTheBattersStillToComeUpAndDown() {
        // A stop at a wicket resets the simulate button's text.
        Assert.Contains("simulateButtonText: Simulate", toWicket());
        // Answering No on the wicket overlay opens the batting order instead of continuing the
        // innings.
        tap("click WicketOverlay.onClickNo");
        Assert.Equal("batting_lineup", sceneName);
        var eleven = match.currentInning.battingEleven;
        // The two openers sit at indexes 0 and 1, so after w wickets the batter at index w + 1 is
        // the next one in. After the first wicket, that is index 2.
        int next = match.currentInning.wickets + 1;
        Batter first = eleven[next], second = eleven[next + 1];
        var rows = Object.FindObjectsOfType<RosterItemBatter>();
        // Only the batters still to come are listed, indexes next to 10. When next is 2, that
        // gives 9 rows.
        Assert.Equal(10 - next + 1, rows.Length);
        // The top row cannot move up and the bottom row cannot move down.
        Assert.False(rows[0].upButton.interactable);
        Assert.False(rows.Last().downButton.interactable);
        tap("click RosterItemBatter#1.onClickDown");
        Assert.Same(second, eleven[next]);
        Assert.Same(first, eleven[next + 1]);
        // After the swap the order is second, first, third. Moving row 3 up gives second, third,
        // first, and moving row 2 up gives third, second, first. The batter now at the top is
        // therefore not second.
        tap("click RosterItemBatter#3.onClickUp");
        tap("click RosterItemBatter#2.onClickUp");
        Batter moved = eleven[next];
        Assert.NotSame(second, moved);
        tap("back");
        Assert.Equal("batting_view", sceneName);
        // Going back sends the new top batter to the crease, as either bat1 or bat2.
        Assert.True(match.currentInning.bat1 == moved || match.currentInning.bat2 == moved);
    }

    [Fact]
    public void InningsEndingOnAWicketOpenedInTheBattingOrderEndsOnTheWayBack() {
        toWicket();
        Scorecard card = match.scorecard;
        // Setting ten wickets ends the innings while the batting order screen is open, so the
        // innings end is handled on the way back to the view.
        match.currentInning.wickets = 10;
        tap("click WicketOverlay.onClickNo");
        string screen = tap("back");
        // When the end of the innings is also the end of the match, the game goes straight to the
        // scorecard. Otherwise it shows the innings break overlay.
        if (card.isEndOfMatch()) Assert.Equal("scorecard", sceneName);
        else Assert.Contains("overlay: InningsCompletedOverlay", screen);
    }

    [Fact]
    public void SimulationSettingsStopAtTheOversEndOrAWicketAndSetTheSpeed() {
        newGameWithSponsor();
        toss("onClickBat");
        tap("click onClickSettings");
        var overlay = find<SimSettingsOverlay>();
        // These are the defaults: stop at a wicket on, stop at the end of an over off, and medium
        // speed.
        Assert.True(overlay.stopAtFallOfWicketToggle.isOn);
        Assert.False(overlay.stopAtEndOfOverToggle.isOn);
        Assert.Equal((int)SimulationSpeed.MEDIUM, overlay.simulationSpeedDropdown.value);
        tap("click onClickAcknowledgeButton");

        // settings takes several commands separated by semicolons.
        settings("onStopAtFallOfWicketToggled false;onStopAtEndOfOverToggled true;onSimulationSpeedChanged 2");
        tap("click onClickSimulateOver");
        // With over-end stops on, ten seconds of simulation completes exactly one over and then
        // halts.
        string screen = tap("wait 10");
        Assert.Equal(1, match.currentInning.getOversCompleted());
        Assert.Equal(6, match.currentInning.overs[0].numBallsBowledExcludeExtras());
        Assert.Contains("simulateButtonText: Simulate", screen);

        settings("onSimulationSpeedChanged 0");
        // At dropdown value 0, the test expects no ball after 1.2 seconds and one ball by 1.7
        // seconds.
        int before = balls;
        tap("click onClickSimulateOver");
        tap("wait 1.2");
        Assert.Equal(before, balls);
        tap("wait 0.5");
        Assert.Equal(before + 1, balls);
        // This press stops the slow simulation before the settings change.
        tap("click onClickSimulateOver");

        settings("onStopAtEndOfOverToggled false;onStopAtFallOfWicketToggled true;onSimulationSpeedChanged 2");
        tap("click onClickSimulateOver");
        for (int i = 0; i < 40 && find<WicketOverlay>() == null; i++) tap("wait 5");
        int wickets = match.currentInning.wickets;
        // Three more seconds pass with no new wicket, and the button reads Simulate, showing the
        // simulation halted at the wicket.
        Assert.Contains("simulateButtonText: Simulate", tap("wait 3"));
        Assert.Equal(wickets, match.currentInning.wickets);
        Assert.True(match.currentInning.previousBallBowledResult == Inning.WICKET);
    }

    [Fact]
    public void MatchPlaysBothInningsWithTheChaseToTheScorecardAndTheRestOfTheRound() {
        newGameWithSponsor();
        toss("onClickBat");
        fast();
        // innings() plays to the end of an innings and returns the screen, which here shows the
        // break overlay with the score and overs.
        string screen = innings();
        Scorecard card = match.scorecard;
        Inning first = card.firstInning;
        Assert.True(first.isEndOfInning());
        Assert.Contains("overlay: InningsCompletedOverlay", screen);
        Assert.Contains("title: " + first.runsScored + " / " + first.wickets, screen);
        Assert.Contains("overlayText: " + first.getOversReadable(), screen);
        tap("click onClickAcknowledgeButton");
        // The scene after the break follows which side bats second.
        Assert.Equal(card.secondInning.battingTeam.isUserTeam() ? "batting_view" : "bowling_view", sceneName);
        screen = cycle();
        // The target is one run more than the first innings' score.
        Assert.Contains("statusPrefab: " + (first.runsScored + 1) + " runs to win", screen);
        // No ball of the chase has been bowled yet, so the required rate is the target over 20
        // overs, within rounding. For example, 150 runs gives 151 / 20 = 7.55.
        Assert.InRange(card.getRequiredRunRate(), (first.runsScored + 1) / 20.0 - 0.051, (first.runsScored + 1) / 20.0 + 0.051);
        Assert.Contains("statusPrefab: Required run rate: " + utils.getRunRateForDisplay(card.getRequiredRunRate()), screen);

        // Finishing the second innings leads straight to the scorecard, not to an overlay.
        innings();
        Inning second = card.secondInning;
        Assert.Equal("scorecard", sceneName);
        Assert.True(card.isEndOfMatch());
        screen = cycle();
        Assert.Contains("summary: " + card.getMatchSummary(), screen);
        Assert.Contains("summary: Man of the match: " + card.MOTM.name, screen);
        Assert.Contains("battingSummary: " + first.battingTeam.name + " " + first.runsScored + " / " + first.wickets, screen);
        screen = tap("click loadSecondInnings");
        Assert.Contains("battingSummary: " + second.battingTeam.name + " " + second.runsScored + " / " + second.wickets, screen);
        // Once the user's match ends, the rest of the round has been played too. The next round is
        // 2, and there is one finished scorecard per game of the round.
        Assert.Equal(2, season.nextRoundNumber);
        Assert.Equal(season.gamesPerRound, season.scorecards.Count);
        Assert.All(season.scorecards, c => Assert.True(c.isEndOfMatch()));
        Assert.Same(card, lastMatch);
        tap("click onClickBack");
        tap("click onClickBack");
    }

    [Fact]
    public void MatchReportBooksTheMoneyListsTheGainsAndNextGoesToTheMainMenu() {
        newGameWithSponsor();
        // The balance is taken before the match so that every credit and debit of the match can be
        // checked below.
        int balance = game.bankBalance;
        playMatchFromTheToss();
        // Back from the scorecard opens the attribute_growth report.
        string screen = tap("click onClickBack");
        Assert.Equal("attribute_growth", sceneName);
        Scorecard card = lastMatch;
        Team winner = card.getWinningTeam();
        // A null winner means a tie, which earns no win bonus.
        bool won = winner != null && winner.isUserTeam(), home = card.matchDayItem.homeTeam.isUserTeam();
        // Gate money is expected capacity times ticket price, earned only at home and less stadium
        // maintenance. For example, 1,000 seats at 20 give 20,000. Sponsor money per game is
        // always paid, and training maintenance is always deducted.
        int gate = game.stadium.getExpectedCapacity(game.stadium.level) * game.stadium.ticketPrice;
        int stadium = home ? gate - game.stadium.getMaintenanceCosts(game.stadium.level) : 0;
        Assert.Equal(balance + game.sponsor.moneyPerGame + (won ? game.sponsor.moneyPerWin : 0) + stadium
            - game.training.getMaintenanceCost(game.training.trainingLevel), game.bankBalance);
        Assert.Contains("incomePerGame: " + utils.getMoneyForDisplay(game.sponsor.moneyPerGame), screen);
        Assert.Contains("sponsorWinningsTitle: Income (" + (winner == null ? "Tie" : won ? "Win" : "Loss") + ")", screen);
        // The stadium income row appears only after a home match.
        Assert.Equal(home, screen.Contains("stadium_item(Clone)/income: " + utils.getMoneyForDisplay(gate)));
        // The man of the match row appears only when that player belongs to the user's club.
        Assert.Equal(card.MOTM.isUserTeamPlayer(), screen.Contains("man_of_match_item(Clone)/avatar/playerName: " + card.MOTM.name));
        Assert.All(card.playersInjured, p => Assert.Contains("post_match_injury_item(Clone)/avatar/playerName: " + p.name, screen));
        // There is one training gain row per player improved by one or by two in the last session.
        Assert.Equal(game.training.playersImprovedByOneInLastSession.Count + game.training.playersImprovedByTwoInLastSession.Count,
            Object.FindObjectsOfType<TrainingGainPrefab>().Length);
        // Skill gain rows come only from the user's side, and only for gains that changed at least
        // one of the four flags.
        var gains = card.teamBattingFirst.isUserTeam() ? card.teamBattingFirstSkillGain : card.teamBattingSecondSkillGain;
        Assert.Equal(gains.Count(g => g.consistency || g.aggression || g.economy || g.incisiveness), Object.FindObjectsOfType<SkillGainPrefab>().Length);

        tap("click onClickBack");
        Assert.Equal("main_menu", sceneName);
        tap("click onClickNextMatch");
        var preview = find<Preview>();
        // The user's form shows in panel 1 when at home and panel 2 when away. The newest result
        // sits in the fifth slot, and the slot before it is still a dash after one match.
        FormPrefab form = season.getPlayerNextGame().homeTeam.isUserTeam() ? preview.form1 : preview.form2;
        Assert.Equal(winner == null ? "T" : won ? "W" : "L", form.fiveText.text);
        Assert.Equal("-", form.fourText.text);
    }

    [Fact]
    public void MatchReportAfterTheSeasonsLastMatchGoesToTheEndOfSeason() {
        newGameWithSponsor();
        while (season.getRoundsRemaining() > 1) playRound();
        game.playerTeam.players.ForEach(p => p.injuryStatus.injuryDuration = 0);
        playMatchFromTheToss();
        tap("click onClickBack");
        // After the season's final match, the report's back leads to end_season instead of the
        // main menu.
        tap("click onClickBack");
        Assert.Equal("end_season", sceneName);
    }

    [Fact]
    public void PromptsAfterMatchesComeInTheirRounds() {
        newGameWithSponsor();
        // The first round ends with the having-fun prompt. A rating closes it, is saved, and is
        // not asked again in the next round.
        Assert.Contains("overlay: HavingFunOverlay", playRound());
        tap("click onClickRate 4");
        Assert.Equal(4, AppState.getHavingFunDefinition().getEntity().rating);
        Assert.Null(find<HavingFunOverlay>());
        Assert.DoesNotContain("HavingFunOverlay", playRound());

        // The third round brings the rate-us prompt, and Yes credits FIFTY_THOUSAND.
        Assert.Contains("overlay: RateUsOverlay", playRound());
        int balance = game.bankBalance;
        tap("click onClickYes");
        Assert.Equal(balance + Money.FIFTY_THOUSAND, game.bankBalance);
        Assert.True(AppState.getRateUsDefinition().getEntity().rateUsShown);

        playRound();
        // The fifth round asks for feedback. Its Yes button stays disabled until both the feedback
        // and email fields are filled.
        Assert.Contains("[not interactable] main_menu/canvas/request_feedback_overlay(Clone)/yesButton", playRound());
        tap("type feedbackInputField Good game");
        Assert.DoesNotContain("[not interactable]", tap("type emailInputField a@b.c"));
        tap("click onClickNo");

        // With no boosts left, the season's final round offers boosts. Yes opens the boosts scene
        // and records that the offer was taken.
        game.boostsAvailable = 0;
        while (season.getRoundsRemaining() > 1) playRound();
        Assert.Contains("overlay: BoostUpsellOverlay", playRound());
        tap("click onClickYes");
        Assert.Equal("boosts", sceneName);
        Assert.True(game.boostUpsold);
    }

    [Fact]
    public void CashPromptsShowOnMainMenuVisitsOnceEachWhenTheMoneyRunsLow() {
        newGame();
        // The club spends down to 250,000 so the first cash warning shows on the next main menu
        // visit. The second visit shows no overlay.
        game.bank.processOtherExpenditure(game.bankBalance - 250000);
        Assert.Contains(Assistant.EYE_ON_CASH_HELP_TEXT.Substring(0, 20), open("main_menu"));
        tap("click onClickAcknowledgeButton");
        Assert.DoesNotContain("overlay:", open("main_menu"));

        // Spending down to 40,000 brings the stronger low-cash prompt, which leads to investments
        // and is also shown only once.
        game.bank.processOtherExpenditure(game.bankBalance - 40000);
        Assert.Contains("overlay: LowOnCashOverlay", open("main_menu"));
        tap("click onClickYes");
        Assert.Equal("investments", sceneName);
        Assert.DoesNotContain("overlay:", open("main_menu"));

        // In a later year, a club this short of money is asked to share on Facebook for a reward.
        game.currentYear = 2019;
        // The first round's rating prompt is answered here. The sharing prompt and its
        // HUNDRED_THOUSAND reward follow in the next round.
        playRound();
        tap("click onClickRate 3");
        Assert.Contains("overlay: ShareOnFacebookOverlay", playRound());
        int balance = game.bankBalance;
        tap("click onClickYes");
        Assert.Equal(balance + Money.HUNDRED_THOUSAND, game.bankBalance);
        Assert.True(game.sharedOnFacebook);
    }

    [Fact]
    public void RandomEventIsMouldForARichClubAndASickPlayerOtherwise() {
        newGame();
        int balance = game.bankBalance;
        // A new game's balance counts as rich, so the event is mould.
        new RandomEventCheckPoint().performCheckpoint();
        Assert.Contains("overlay: MoldOverlay", tap("wait 0.1"));
        tap("click onClickYes");
        // The cost is one TEN_THOUSAND per whole HUNDRED_THOUSAND held, using integer division. A
        // balance of 350,000 costs three units.
        Assert.Equal(balance - balance / Money.HUNDRED_THOUSAND * Money.TEN_THOUSAND, game.bankBalance);

        // At 150,000 the same checkpoint gives a sick player instead. Exactly one starter becomes
        // injured, and No opens the club roster.
        game.bank.processOtherExpenditure(game.bankBalance - 150000);
        new RandomEventCheckPoint().performCheckpoint();
        Assert.Contains("overlay: PlayerSickOverlay", tap("wait 0.1"));
        Assert.Single(game.playerTeam.getInjuredPlayers());
        tap("click onClickNo");
        Assert.Equal("roster_user", sceneName);
    }

    [Fact]
    public void ShareButtonSharesOnFacebookWhatsAppAndTwitter() {
        newGame();
        var output = new System.IO.StringWriter();
        var console = System.Console.Out;
        // Console output is captured to read the OpenURL lines. The finally block restores the
        // console even if a tap throws.
        System.Console.SetOut(output);
        try {
            Assert.Contains("overlay: ShareOverlay", tap("click ShareButton.onClickShare"));
            tap("click onClickFacebook");
            tap("click onClickWhatsapp");
            tap("click onClickTwitter");
        } finally {
            System.Console.SetOut(console);
        }
        // The Facebook result is read from the event log under dataPath. The other two shares are
        // checked through the URLs they open.
        Assert.Contains("Facebook Share Success", System.IO.File.ReadAllText(System.IO.Path.Combine(dataPath, "facebook_events.log")));
        // The escaped store and website links contain characters such as '.' and '%', so they are
        // escaped again to be matched literally in the pattern.
        Assert.Matches("OpenURL: whatsapp://send\\?text=.*" + Regex.Escape(WWW.EscapeURL(RemoteSettingsManager.playStoreURI)), output.ToString());
        Assert.Matches("OpenURL: http://twitter.com/share\\?text=.*&url=" + Regex.Escape(WWW.EscapeURL(RemoteSettingsManager.websiteURI)), output.ToString());
    }
}
