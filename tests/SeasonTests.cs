/*
 * Plays whole seasons through the screens and checks what happens when a season ends and the next
 * year begins: winnings, reputation, promotion, relegation, ageing, contract renewal, wage
 * charges, the market refresh and a new calendar. playSeason leaves the game on the end-of-season
 * screen, where renew can be called before onClickEndSeason moves to the next season. The second
 * test makes the user's squad far stronger than the rest so that it goes up, qualifies for the
 * Champions League and then returns to division one.
 */
using System.Linq;
using Xunit;

public class SeasonTests : Play {
    /// <summary>
    /// Signs a sponsor, plays the season's rounds but the last the way the season simulates them (the
    /// user's game, then the others, then a main menu visit), has the specialist heal injured starters,
    /// then plays the last match through the screens (next match, lineup, toss, both innings simulated,
    /// scorecard, report) to the end-of-season screen.
    /// </summary>
    static string playSeason() {
        foreach (string c in new[] { "loadSponsors", "loadSponsorSelect", "onSelectSponsor 0", "onClickSign", "loadMainMenu" }) tap("click " + c);
        Season season = game.currentSeason;
        while (season.getRoundsRemaining() > 1) playRound();
        tap("click loadRosterUserTeam");
        // Only the first eleven roster entries are checked, and each injured one is sent to the
        // specialist and confirmed.
        for (int i = 0; i < 11; i++)
            if (game.playerTeam.players[i].injuryStatus.injuryDuration > 0) foreach (string c in new[] { "RosterItemUserTeam#" + (i + 1) + ".onClickSeeSpecialist", "onClickYes" }) tap("click " + c);
        tap("back");
        playMatchFromTheToss();
        tap("click onClickBack");
        tap("click onClickBack");
        // The wait returns the end-of-season screen's output, which the callers search.
        return tap("wait 2");
    }

    /// <summary>Renews the first expiring contract on the end-of-season screen for five seasons at the asking wage.</summary>
    static string renew() {
        tap("click PlayerContractExpiringPrefab#1.onClickRenewContract");
        // Two season raises and four wage raises before offering; the test below expects the
        // result to cost marketCost / 5 per season.
        foreach (string c in new[] { "onClickIncreaseSeasons", "onClickIncreaseSeasons", "onClickIncreaseWage", "onClickIncreaseWage", "onClickIncreaseWage", "onClickIncreaseWage", "onClickOffer" }) tap("click " + c);
        return tap("click onClickYes");
    }

    [Fact]
    public void ASeasonPlayedToItsEndRollsOverToTheNextYear() {
        newGame();
        string screen = playSeason();
        Assert.Equal("end_season", sceneName);
        Season season = game.currentSeason;
        // reputationChange is indexed by league position, and the same value must show animated
        // and be added to the starting reputation of 10.
        int position = season.getUserTeamLeaguePosition(), change = season.division.reputationChange[position];
        Assert.Contains("winnings: " + utils.getMoneyForDisplay(season.division.getWinningsForPosition(position)), screen);
        Assert.Contains("textAnimated/text: " + (change > 0 ? "+" : "") + change, screen);
        Assert.Equal(10 + change, game.reputation);
        // The promotion result is shown exactly when the team finishes first.
        Assert.Equal(position == 1, screen.Contains("seasonResult/result: PROMOTION"));

        var expiring = game.playerTeam.getPlayersWithContractsExpiringAtEndOfSeason();
        renew();
        Assert.Equal("end_season", sceneName);
        Assert.Equal(expiring[0].marketCost / 5, expiring[0].currentContract.contractCost);

        Team promoted = season.getTeamsSortedByPoints()[0];
        // The expected relegated team is division one's weakest by batting plus bowling ability,
        // with ties broken by name in descending order.
        Team relegated = game.divisions[0].teams.OrderBy(t => t.getBattingAbility() + t.getBowlingAbility()).ThenByDescending(t => t.name).First();
        // Ages, the market listing and the balance are recorded before the rollover so they can be
        // compared after it.
        var ages = game.league.teams.SelectMany(t => t.players).ToDictionary(p => p, p => p.age);
        var market = game.market.filter(null, null, null, false, true, 0);
        int balance = game.bankBalance;

        screen = tap("click onClickEndSeason");
        Assert.Contains("seasonTitle: 2019: " + (position == 1 ? "Division 1" : "Division 2"), screen);
        Assert.Contains(promoted, game.divisions[0].teams);
        Assert.Contains(relegated, game.divisions[1].teams);
        // Only players who existed before the rollover are compared, and each must be one year
        // older.
        Assert.All(game.league.teams.SelectMany(t => t.players).Where(ages.ContainsKey), p => Assert.Equal(ages[p] + 1, p.age));
        // Of the expiring players, only the renewed one stays in the squad.
        Assert.Equal(new[] { expiring[0] }, expiring.Intersect(game.playerTeam.players));
        // The rollover charges the new squad's full contract costs and must leave the balance
        // positive.
        Assert.Equal(balance - game.playerTeam.players.Sum(p => p.currentContract.contractCost), game.bankBalance);
        Assert.True(game.bankBalance > 0);
        // None of the players listed in the market before the rollover are listed after it.
        Assert.Empty(game.market.filter(null, null, null, false, true, 0).Intersect(market));
        Assert.Contains("calendar/year: 2019", tap("click loadCalendar"));
        Assert.All(game.currentSeason.getPlayerCalendar(game.playerTeam), item => Assert.Equal(2019, item.dateTime.Year));
        tap("back");
        screen = tap("click onClickStandings");
        Assert.Contains("standings/year: 2019: " + game.currentSeason.division.printableDivsionTitle, screen);
        // The new standings must show no team with a game played.
        Assert.DoesNotContain("played: 1", screen);
    }

    [Fact]
    public void TopTwoOfDivisionOnePlaysTheChampionsLeagueThenTheNextYear() {
        newGame();
        // A squad far above the others, so it wins division two and then places in division one.
        foreach (Player player in game.playerTeam.players) {
            Skill skill = player.currentSkill;
            skill.consistency = skill.aggression = skill.economy = skill.incisiveness = 99;
        }
        Assert.Contains("seasonResult/result: PROMOTION", playSeason());
        while (game.playerTeam.getPlayersWithContractsExpiringAtEndOfSeason().Count > 0) renew();
        Assert.Contains("seasonTitle: 2019: Division 1", tap("click onClickEndSeason"));

        Assert.Contains("nextButtonText: Start Champions League", playSeason());
        // The regular season is kept so its last-placed team can be checked for relegation after
        // the Champions League.
        Season regular = game.currentSeason;
        Assert.Contains(game.playerTeam.name + " (England)", tap("click onClickEndSeason"));
        Assert.Equal("champions_league", sceneName);
        Assert.Contains("seasonTitle: 2019: Champions League", tap("click onClickStartChampionsLeague"));
        Assert.All(game.currentSeason.getPlayerCalendar(game.playerTeam), item => Assert.Equal(2019, item.dateTime.Year));

        playSeason();
        Assert.Equal("end_season", sceneName);
        Assert.Contains("seasonTitle: 2020: Division 1", tap("click onClickEndSeason"));
        Assert.Contains(regular.getTeamsSortedByPoints().Last(), game.divisions[1].teams);
        // Seasons are recorded in order, with the Champions League sharing 2019 with division one.
        Assert.Equal(new[] { "2018 Division 2", "2019 Division 1", "2019 Champions League", "2020 Division 1" },
            game.seasons.Select(s => s.year + " " + s.division.printableDivsionTitle));
    }
}
