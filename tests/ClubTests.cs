/*
 * Drives the club-management screens through the Play harness. Each test starts a new game, taps
 * buttons by scene-method or prefab name, and checks both the returned screen text, written as
 * path: value lines, and the game state behind it. Rows of a prefab are picked with #n counting
 * from 1, so row n stands for list index n - 1. signSponsor is shared because a match can't be
 * played until a sponsor is signed, as the sponsor test shows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClubTests : Play {
    // From the main menu: the sponsors screen, the sponsor picked and signed, back to the menu.
    static Sponsor signSponsor(int pick) {
        tap("click loadSponsors");
        tap("click loadSponsorSelect");
        // pick is a zero-based index into game.sponsoring.availableSponsors, passed as the
        // argument of onSelectSponsor.
        tap("click onSelectSponsor " + pick);
        tap("click onClickSign");
        tap("back");
        // This is the sponsor the game now holds, the one just signed; the callers here ignore it.
        return game.sponsor;
    }


    [Fact]
    public void ClubShowsTheTeamAndAPickedColourRecoloursIt() {
        newGame();
        // The text read after two more seconds is joined to the first, so each line below passes
        // if it shows at either moment.
        string screen = tap("click loadClub") + tap("wait 2");
        Assert.Contains("teamName: " + game.playerTeam.name, screen);
        Assert.Contains("leagueName: English League", screen);
        Assert.Contains("reputationSlider/sliderValueText: " + game.reputation, screen);
        Assert.Contains("battingSlider/sliderValueText: " + game.playerTeam.getBattingAbility(), screen);
        Assert.Contains("bowlingSlider/sliderValueText: " + game.playerTeam.getBowlingAbility(), screen);
        // A new club starts with training and stadium at zero.
        Assert.Contains("trainingSlider/sliderValueText: 0", screen);
        Assert.Contains("stadiumSlider/sliderValueText: 0", screen);

        // Takes the first team colour that differs from the current one, so the pick is a real
        // change; picker rows count from 1, hence pick + 1.
        int pick = T20Color.teamColors.FindIndex(c => !c.Equals(game.playerTeam.color));
        tap("press editColor");
        tap("click ColorPickerColor#" + (pick + 1) + ".onClick");
        tap("click ColorPicker.onClickDone");
        Assert.Equal(T20Color.teamColors[pick], game.playerTeam.color);
        // No computer-run team may be left wearing the colour the user just chose.
        Assert.DoesNotContain(game.league.teams, team => !team.isUserTeam() && team.color.Equals(game.playerTeam.color));
        // Done closes the picker by hiding its object.
        Assert.False(find<ClubScene>().picker.gameObject.activeSelf);
    }

    [Fact]
    public void StadiumUpgradesWithMoneyAndOffersInvestmentsWithout() {
        newGame();
        // Both are saved before the upgrade so the cost and the reputation gain can be checked as
        // exact differences.
        int balance = game.bankBalance, reputation = game.reputation;
        tap("click loadStadium");
        closeHelp();
        // One step of the level slider previews level 1: a $250,000 cost, +4 reputation and room
        // for 5,000.
        string screen = tap("click FancySliderPrefab.onClickIncrement");
        Assert.Contains("upgradeCost: -$250,000", screen);
        Assert.Contains("reputationChangeSlider/valueChange: +4", screen);
        Assert.Contains("stadiumCapacity: 5,000", screen);
        tap("click onClickUpgrade");
        Assert.Equal(1, game.stadium.level);
        Assert.Equal(reputation + 4, game.reputation);
        Assert.Equal(balance - 250000, game.bankBalance);

        var stadium = find<StadiumScene>();
        // Turnout at the starting price is the baseline: one price step up gives $12 and fewer
        // fans, and two steps down from there give more than the baseline.
        int turnout = stadium.expectedCapacity.number;
        screen = tap("click TicketPricePrefab.onClickIncrement");
        Assert.Contains("ticketPrice: $12", screen);
        Assert.True(stadium.expectedCapacity.number < turnout);
        // Expected income is turnout times the $12 price, formatted by money.
        Assert.Contains("expectedIncome: " + money(stadium.expectedCapacity.number * 12), screen);
        tap("click TicketPricePrefab.onClickDecrement");
        tap("click TicketPricePrefab.onClickDecrement");
        Assert.True(stadium.expectedCapacity.number > turnout);

        // Each help icon opens the assistant overlay with its own text, which is closed before the
        // next icon is tapped.
        foreach (var (help, text) in new[] { ("Fans", Assistant.FANS_HELP_TEXT), ("ExpectedTurnout", Assistant.EXPECTED_TURNOUT_HELP_TEXT),
                ("ExpectedIncome", Assistant.EXPECTED_INCOME_HELP_TEXT), ("Maintenance", Assistant.MAINTENANCE_HELP_TEXT) }) {
            tap("click onClick" + help + "HelpText");
            Assert.Equal(text, find<AssistantOverlay>().overlayText.text);
            closeHelp();
        }

        // Five more slider steps ask for an upgrade the starting balance can't pay, so Upgrade
        // shows the shortfall overlay and the level stays 1.
        for (int i = 0; i < 5; i++) tap("click FancySliderPrefab.onClickIncrement");
        Assert.Contains("overlay: NotEnoughMoneyOverlay", tap("click onClickUpgrade"));
        Assert.Equal(1, game.stadium.level);
        // Yes on that overlay leads to the investments screen.
        tap("click onClickYes");
        Assert.Equal("investments", sceneName);
    }

    [Fact]
    public void TrainingTakesAPickedPlayerAndTheMatchReportShowsHisGain() {
        newGame();
        // Saved to check the $125,000 upgrade cost exactly.
        int balance = game.bankBalance;
        tap("click loadTrainingScene");
        closeHelp();
        string screen = tap("click FancySliderPrefab.onClickIncrement");
        Assert.Contains("upgradeCost: -$125,000", screen);
        Assert.Contains("trainingSpots: 2", screen);
        tap("click onClickUpgrade");
        Assert.Equal(1, game.training.trainingLevel);
        Assert.Equal(balance - 125000, game.bankBalance);
        // Level 1 gives two training spots, each shown as an AvailableTrainingPrefab.
        Assert.Equal(2, Object.FindObjectsOfType<AvailableTrainingPrefab>().Length);

        // The youngest player is picked; his squad index plus one is his row in the player list.
        Player youngest = squad.OrderBy(p => p.age).First();
        tap("click AvailableTrainingPrefab#1.onClick");
        Assert.Equal("player_select", sceneName);
        screen = tap("click PlayerSelectPrefab#" + (squad.IndexOf(youngest) + 1) + ".onClickSelect");
        Assert.Equal("training", sceneName);
        Assert.Contains("training_item_prefab(Clone)/prefab/playerName: " + youngest.name, screen);
        // Option 2 of the item dropdown is expected to be the economy skill, as the next checks
        // confirm.
        tap("click TrainingItemPrefab.onChangeTrainingItem 2");
        Assert.Equal(new[] { youngest }, game.training.playersBeingTrained);
        Assert.Equal(TrainingItem.ECONOMY, youngest.trainingItem);

        // Back to the menu to sign a sponsor, since matches need one.
        tap("back");
        signSponsor(0);
        string report = "";
        // Up to six matches are played until a report shows a training gain; if none does, the
        // assertions below fail.
        for (int match = 0; match < 6 && !report.Contains("training_gain_item"); match++) {
            report = playMatch();
            tap("click onClickBack");
        }
        // The gain on screen is +2 for players listed as improved by two in the last session,
        // otherwise +1.
        int gain = game.training.playersImprovedByTwoInLastSession.Contains(youngest) ? 2 : 1;
        Assert.Contains("training_gain_item(Clone)/avatar/playerName: " + youngest.name, report);
        Assert.Contains("training_gain_item(Clone)/skill: economy", report);
        Assert.Contains("training_gain_item(Clone)/skill_gain: +" + gain, report);
    }

    [Fact]
    public void WithoutASponsorTheMatchWaitsUntilOneIsSignedAndItPaysAfterTheMatch() {
        newGame();
        // Asking for the lineup without a sponsor stops at the NoSponsorsOverlay; Yes opens the
        // sponsors screen with the sign panel shown and no sponsor info.
        tap("click onClickNextMatch");
        Assert.Contains("overlay: NoSponsorsOverlay", tap("click onClickSelectLineup"));
        tap("click onClickYes");
        var sponsors = find<SponsorScene>();
        Assert.True(sponsors.signSponsorObject.activeSelf);
        Assert.False(sponsors.sponsorInfoObject.activeSelf);

        tap("click loadSponsorSelect");
        // The same index 2 names the sponsor in the list and in the tap.
        Sponsor pick = game.sponsoring.availableSponsors[2];
        Assert.Contains("sponsorName: " + pick.info.name, tap("click onSelectSponsor 2"));
        string screen = tap("click onClickSign");
        // Signing keeps the sponsors screen open and shows the new sponsor's name and per-game
        // money.
        Assert.Equal("sponsors", sceneName);
        Assert.Same(pick, game.sponsor);
        Assert.Contains("sponsorName: " + pick.info.name, screen);
        Assert.Contains("perGame: " + money(pick.moneyPerGame), screen);
        // The first back returns to the match preview the overlay came from; the second leaves it
        // before playMatch.
        tap("back");
        Assert.Equal("preview", sceneName);
        tap("back");

        string report = playMatch();
        bool won = lastMatch.getWinningTeam() == game.playerTeam;
        // Season income is the per-game sum plus the win bonus only on a win, and a tie, with no
        // winner, earns no bonus; for example 10,000 a game and 5,000 a win give 15,000 after a
        // win.
        Assert.Equal(pick.moneyPerGame + (won ? pick.moneyPerWin : 0), game.bank.sponsorIncomeThisSeason);
        Assert.Contains("sponsors_item(Clone)/incomePerGame: " + money(pick.moneyPerGame), report);
    }

    [Fact]
    public void RosterListsTheElevenFirstSwapsAndReleasesForItsCost() {
        newGame();
        tap("click loadRosterUserTeam");
        var content = find<RosterUserTeamScene>().content;
        // The substitutes divider is child 12, after the eleven starters at children 1 to 11.
        Assert.Equal("substitutes(Clone)", content.GetChild(12).name);
        for (int i = 0; i < squad.Count; i++) {
            // Squad index i maps to child i + 1 for the first eleven and i + 2 after the divider,
            // e.g. squad[11] at child 13; the position label is i + 1 either way.
            var row = content.GetChild(i < 11 ? i + 1 : i + 2).GetComponent<RosterItemUserTeam>();
            Assert.Equal(squad[i].name, row.avatar.playerName.text);
            Assert.Equal((i + 1).ToString(), row.position.text);
        }
        // With a full squad no empty slot row is shown.
        Assert.Null(find<RosterItemEmpty>());

        Player first = squad[0], sub = squad[12];
        // Swap on row 1, then Select on row 13, exchanges squad[0] with the first substitute,
        // squad[12].
        tap("click RosterItemUserTeam#1.onClickSwap");
        tap("click RosterItemUserTeam#13.onClickSelect");
        Assert.Same(sub, squad[0]);
        Assert.Same(first, squad[12]);
        Assert.Equal(sub.name, content.GetChild(1).GetComponent<RosterItemUserTeam>().avatar.playerName.text);

        Player last = squad[15];
        // In the contract's last season only the rounds still to play are charged.
        last.currentContract = new PlayerContract(10000, game.currentSeason.year - 2, game.currentSeason.year);
        // Read before the release so the balance drop can be checked against it.
        int cost = last.currentContract.getReleaseCost(), balance = game.bankBalance;
        Assert.Contains("releaseCost: " + money(-cost), tap("click RosterItemUserTeam#16.onClickDelete"));
        // Confirming the release drops the squad to 15 of 16.
        Assert.Contains("squadSize: 15 / 16", tap("click onClickYes"));
        Assert.DoesNotContain(last, squad);
        // With this contract the release cost is pinned at 8,000.
        Assert.Equal(8000, cost);
        Assert.Equal(balance - cost, game.bankBalance);
        Assert.Equal(15, Object.FindObjectsOfType<RosterItemUserTeam>().Length);
        // The freed place shows as an empty row whose button opens the market.
        tap("click RosterItemEmpty.onClickFindPlayer");
        Assert.Equal("market", sceneName);

        // One substitute still sits under the bar, as the twelfth.
        while (squad.Count > 12) game.playerTeam.removePlayer(squad[12]);
        // Reopening the roster rebuilds it from the trimmed squad.
        open("roster_user");
        content = find<RosterUserTeamScene>().content;
        Assert.Equal("substitutes(Clone)", content.GetChild(12).name);
        // The divider stays at child 12 and the lone substitute below it is labelled 12.
        Assert.Equal("12", content.GetChild(13).GetComponent<RosterItemUserTeam>().position.text);
    }

    [Fact]
    public void SpecialistHealsForTenThousandAMatchOnlyWithTheMoney() {
        newGame();
        Player hurt = squad[0];
        hurt.injuryStatus.generateInjury();
        int days = hurt.injuryStatus.injuryDuration;
        // Spends down to one less than the treatment cost: the balance left is days × 10,000 − 1,
        // e.g. 29,999 for a three-day injury.
        game.bank.processOtherExpenditure(game.bankBalance - days * 10000 + 1);
        tap("click loadRosterUserTeam");
        string screen = tap("click RosterItemUserTeam#1.onClickSeeSpecialist");
        Assert.Contains("overlay: SpecialistOverlay", screen);
        Assert.Contains("specialist_overlay(Clone)/cost: " + money(days * 10000), screen);
        // Yes then only shows the shortfall overlay, and the injury is untouched.
        Assert.Contains("overlay: NotEnoughMoneyOverlay", tap("click onClickYes"));
        Assert.Equal(days, hurt.injuryStatus.injuryDuration);
        tap("click onClickNo");

        // One more unit makes the balance exactly the cost, so treatment heals fully and leaves
        // zero.
        game.bank.processOtherIncome(1);
        tap("click RosterItemUserTeam#1.onClickSeeSpecialist");
        tap("click onClickYes");
        Assert.Equal(0, hurt.injuryStatus.injuryDuration);
        Assert.Equal(0, game.bankBalance);
        // Every squad member still has a roster row after the treatment.
        Assert.Equal(squad.Count, Object.FindObjectsOfType<RosterItemUserTeam>().Length);
    }

    [Fact]
    public void BoostsLiftAPlayerForTheNextMatchAndNoneLeftOpensTheBoostsScreen() {
        newGame();
        signSponsor(0);
        Player star = squad[0];
        // Saved to check both the boost and its removal after the match.
        int consistency = star.currentSkill.consistency;
        tap("click loadRosterUserTeam");
        // A new game offers three boosts, shown on the confirmation.
        Assert.Contains("Boosts left: 3", tap("click RosterItemUserTeam#1.onClickBoost"));
        tap("click onClickYes");
        Assert.True(star.isBoosted);
        // A boost adds 20 consistency, capped at 99.
        Assert.Equal(Mathf.Min(consistency + 20, 99), star.currentSkill.consistency);
        Assert.True(find<RosterItemUserTeam>().boostedText.gameObject.activeSelf);
        // Rows 2 and 3 use the other two boosts.
        for (int row = 2; row <= 3; row++) {
            tap("click RosterItemUserTeam#" + row + ".onClickBoost");
            tap("click onClickYes");
        }
        Assert.Equal(0, game.boostsAvailable);

        // With none left, Boost on the player view opens the boosts screen instead.
        tap("click RosterItemUserTeam#4.onClick");
        tap("click onClickBoost");
        Assert.Equal("boosts", sceneName);
        tap("back");
        tap("back");
        tap("back");
        playMatch();
        // The boost lasts one match: afterwards the flag is cleared and consistency is back to the
        // saved value or one above.
        Assert.False(star.isBoosted);
        Assert.InRange(star.currentSkill.consistency, consistency, consistency + 1);
    }

    [Fact]
    public void PlayerViewShowsPanelsAndStats() {
        newGame();
        Player player = squad[0];
        tap("click loadRosterUserTeam");
        // As on the club screen, the text after two seconds is joined in so the consistency line
        // can be matched.
        string screen = tap("click RosterItemUserTeam#1.onClick") + tap("wait 2");
        Assert.Equal("player_view", sceneName);
        Assert.Contains("DefaultPlayerViewMainPanel/consistency/sliderValueText: " + player.currentSkill.consistency, screen);
        Assert.Contains("DefaultPlayerViewMainPanel/type: " + player.getPlayerTypeDescription(), screen);
        screen = tap("click onClickLoadAttributesPanel");
        Assert.Contains("attributesPanel/bowling: " + player.bowlerType.description, screen);
        Assert.Contains("attributesPanel/seasons: Expires end of " + player.currentContract.yearContractExpiring, screen);
        // A player in a new game has played no matches.
        Assert.Contains("matchesPlayed: 0", tap("click onClickPlayerStats"));
        // Back from the stats returns to the player view, not the roster.
        tap("back");
        Assert.Equal("player_view", sceneName);
    }

    [Fact]
    public void CalendarStandingsSeasonsAndStatisticsFollowThePlayedMatch() {
        newGame();
        // Before any match the statistics screen reports none, and its acknowledge button goes
        // back to the main menu.
        Assert.Contains("No Statistics Available", tap("click loadStatistics"));
        tap("click onClickAcknowledgeButton");
        Assert.Equal("main_menu", sceneName);

        signSponsor(0);
        playMatch();
        tap("click onClickBack");
        Scorecard card = lastMatch;
        Team winner = card.getWinningTeam();
        string screen = tap("click loadCalendar") + tap("wait 1");
        // The calendar marks the result from the user's side; a null winner means a tie.
        Assert.Contains("resultText: " + (winner == null ? "TIE" : winner.isUserTeam() ? "WIN" : "LOSS"), screen);
        // The first calendar item's scorecard is the match just played.
        tap("click MatchDayCalendarItemPrefab#1.viewScorecard");
        Assert.Equal("scorecard", sceneName);
        Assert.Same(card, ScorecardScene.scorecardToLoad);
        tap("back");
        Assert.Equal("calendar", sceneName);
        tap("back");

        tap("click onClickStandings");
        var rows = Object.FindObjectsOfType<StandingsTeamItem>();
        // Rows follow the season's points order, and the points shown never rise further down the
        // table.
        Assert.Equal(GameManager.currentSeason.getTeamsSortedByPoints().Select(t => t.name), rows.Select(r => r.teamName.text));
        Assert.Equal(rows.Select(r => int.Parse(r.pts.text)).OrderByDescending(p => p), rows.Select(r => int.Parse(r.pts.text)));
        // In the user's division the promotion marker is the second child.
        Assert.Equal("standings_promotion(Clone)", find<StandingsScene>().content.GetChild(1).name);
        tap("back");

        screen = tap("click loadSeasons");
        // A new game's season is 2018, and one match has been played.
        Assert.Contains("seasonYear: 2018", screen);
        Assert.Contains("gamesPlayed: 1", screen);
        // Opening the season hands it to the standings scene to load.
        tap("click SeasonViewItemPrefab.onClick");
        Assert.Same(GameManager.currentSeason, StandingsScene.seasonToLoad);
        tap("back");
        tap("back");

        // The first entry of each statistics list on screen matches the generator's top run scorer
        // and top wicket taker.
        var top = StatisticsGenerator.generateMostRunsScoredStats(GameManager.currentSeason)[0];
        screen = tap("click loadStatistics");
        Assert.Contains("statistics_bat_runs(Clone)/playerName: " + top.player.name, screen);
        Assert.Contains("statistics_bat_runs(Clone)/runsScored: " + top.runsScored, screen);
        var wickets = StatisticsGenerator.generateMostWicketsTaken(GameManager.currentSeason)[0];
        Assert.Contains("statistics_bowl_wickets(Clone)/wickets: " + wickets.wicketsTaken, tap("click loadBowling"));
    }

    [Fact]
    public void StandingsOfTheFirstDivisionMarkChampionsLeagueAndRelegationPlaces() {
        newGame();
        // Standings are loaded for a fresh season of division 0, built here rather than taken from
        // the game.
        Season first = new Season(game.divisions[0], game.currentYear);
        StandingsScene.seasonToLoad = first;
        Scene.loadAdditive(Scene.STANDINGS);
        tap("wait 0.5");
        var names = find<StandingsScene>().content.Cast<Transform>().Select(t => t.name).ToList();
        // The Champions League marker must sit at child index 2 and the relegation marker at the
        // index equal to the team count; no promotion marker appears and the division button is
        // hidden.
        Assert.Equal(new[] { 2, first.teams.Count }, new[] { names.IndexOf("standings_cl(Clone)"), names.IndexOf("standings_relegation(Clone)") });
        Assert.DoesNotContain("standings_promotion(Clone)", names);
        Assert.False(find<StandingsScene>().divisionButton.gameObject.activeSelf);
    }

    [Fact]
    public void BackReturnsToTheMenuAndTheAssistantIconOpensEachScreensHelp() {
        newGame();
        // Pairs each menu button with the help text its assistant icon should show; null skips the
        // icon check for that screen.
        foreach (var (screen, help) in new[] { ("loadClub", Assistant.CLUB), ("loadStadium", Assistant.STADIUM), ("loadTrainingScene", Assistant.TRAINING),
                ("loadSponsors", null), ("loadRosterUserTeam", Assistant.ROSTER_VIEW), ("loadCalendar", Assistant.CALENDAR),
                ("onClickStandings", Assistant.STANDINGS), ("loadSeasons", null), ("loadStatistics", null) }) {
            tap("click " + screen);
            // closeHelp runs on every screen before the icon is tapped and before back.
            closeHelp();
            if (help != null) {
                tap("click AssistantIcon.onClick");
                Assert.Equal(help, find<AssistantOverlay>().overlayText.text);
            }
            // Back from each screen must land on the main menu again.
            tap("back");
            Assert.Equal("main_menu", sceneName);
        }
    }
}
