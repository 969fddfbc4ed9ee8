/*
 * Drives whole screens through tap commands and checks scene names, rendered text and the game
 * model behind them. Covered here are saving on each visit and continuing a save, deleting a save
 * slot, signing a market player through contract negotiation, per-player stats summed over
 * scorecards, the finance counters, the cash-pack listing and buying boosts. Many steps depend on
 * the state left by the steps before them: the roster must be full or have room, the help overlay
 * must be closed, and the club must have enough money. Waits give timed screens time to update
 * before their text is read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Play {
    [Fact]
    public void MainMenuSavesOnEachVisitAndTheStartMenuContinuesTheSave() {
        newGame();
        string team = game.playerTeam.name;
        while (game.currentSeason.getRoundsRemaining() > 0) playRound();
        Assert.False(find<MainMenuScene>().nextMatchButton.activeSelf);

        // The game as a fresh launch reads it back from the save file.
        Game played = game;
        // A new save definition makes the start menu read the game back from the save as if the
        // app had just launched.
        SaveGameAppStateDefinition.definition = new SaveGameAppStateDefinition();
        string screen = open("start_menu") + tap("wait 1");
        Assert.Contains("start_menu/canvas/SaveGameSlotPrefab/continueGameObject/description: 2018, Division 2", screen);
        tap("click SaveGameSlotPrefab#1.continueGame");
        Assert.Equal("main_menu", sceneName);
        // NotSame proves the continued game is a newly loaded object whose name, year and rounds
        // match the one saved.
        Assert.NotSame(played, game);
        Assert.Equal(team, game.playerTeam.name);
        Assert.Equal(2018, game.currentYear);
        Assert.Equal(0, game.currentSeason.getRoundsRemaining());
    }

    [Fact]
    public void ADeletedSaveEmptiesItsSlot() {
        newGame();
        open("start_menu");
        tap("wait 1");
        tap("click SaveGameSlotPrefab#1.clearGame");
        // The clear must be confirmed with yes; the wait lets the slot redraw before its text is
        // checked.
        string screen = tap("click onClickYes") + tap("wait 1");
        Assert.False(SaveGameAppStateDefinition.definition.doesSavedGameExist(SaveGameSlot.SLOT_1));
        Assert.DoesNotContain("description:", screen);
        Assert.True(find<SaveGameSlotPrefab>().emptyGameObject.activeSelf);
    }

    [Fact]
    public void MarketSignsAPlayerWhenTheSquadHasRoomAndTheOfferMeetsHisWage() {
        newGame();
        tap("click loadMarket");
        closeHelp();
        // The market screen is expected to list exactly these players, in the same order as its
        // item prefabs.
        var listed = game.market.filter(null, null, null, false, false, 0);
        Assert.Equal(listed.Select(p => p.name), Object.FindObjectsOfType<MarketItemPrefab>().Select(i => i.avatar.playerName.text));
        // A new game's squad is full, so the first offer is refused with the Full Roster message.
        Assert.Contains("title: Full Roster!", tap("click MarketItemPrefab#1.onClickOfferContract"));
        tap("click onClickAcknowledgeButton");
        tap("back");

        tap("click loadRosterUserTeam");
        // Deleting the sixteenth roster entry frees a place, and the empty roster item's
        // find-player button then leads back to the market.
        tap("click RosterItemUserTeam#16.onClickDelete");
        tap("click onClickYes");
        tap("back");
        tap("click loadRosterUserTeam");
        tap("click RosterItemEmpty.onClickFindPlayer");
        closeHelp();
        // A club whose facilities and reputation meet every market player's requirements.
        game.reputation = 99;
        // The chained assignment sets both the training level and the stadium level to 6.
        game.training.trainingLevel = game.stadium.level = 6;
        Player signing = listed[0];
        tap("click MarketItemPrefab#1.onClickOfferContract");
        Assert.Equal("player_contract_negotiation", sceneName);
        closeHelp();
        // The asking wage for five seasons and the balance are recorded before negotiating,
        // because signing changes them.
        int ask = PlayerContractScene.getAskingWage(signing, 5), balance = game.bankBalance;

        // The opening offer is refused; four wage raises then get a reply asking for a longer
        // contract, and two season raises reach five seasons.
        tap("click onClickOffer");
        Assert.Contains("Thanks, but that's not enough", tap("wait 3"));
        tap("click onClickAcknowledgeButton");
        for (int i = 0; i < 4; i++) tap("click onClickIncreaseWage");
        tap("click onClickOffer");
        Assert.Contains("only on a longer contract", tap("wait 3"));
        tap("click onClickAcknowledgeButton");
        tap("click onClickIncreaseSeasons");
        Assert.Contains("seasonsOffered: 5 seasons", tap("click onClickIncreaseSeasons"));
        Assert.Contains("overlay: ContractAcceptedOverlay", tap("click onClickOffer"));
        Assert.Contains(signing, squad);
        Assert.DoesNotContain(signing, game.market.filter(null, null, null, false, false, 0));
        // After signing, the wage equals the five-season ask, and only the prorated first-season
        // wage is charged to the balance and counted as contract spending.
        Assert.Equal(ask, signing.currentContract.contractCost);
        Assert.Equal(balance - PlayerContract.computedProratedWageForFirstSeason(ask), game.bankBalance);
        Assert.Equal(PlayerContract.computedProratedWageForFirstSeason(ask), game.bank.playerContractExpenditureThisSeason);
        tap("click onClickYes");
        // Confirming yes after signing returns to the market.
        Assert.Equal("market", sceneName);
    }

    [Fact]
    public void PlayerStatsAddUpHisFiguresOverTheScorecards() {
        newGame();
        playRound();
        playRound();
        var cards = game.currentSeason.scorecards.Where(c => c.teamBattingFirst == game.playerTeam || c.teamBattingSecond == game.playerTeam).ToList();
        // A player who bowled in both matches, the one who faced the most balls.
        Player player = squad.Where(p => cards.All(c => c.getBowlerObjectForPlayer(p)?.getRunsConceded() > 0))
            .OrderByDescending(p => cards.Sum(c => c.getBatterObjectForPlayer(p).ballsFaced)).First();
        tap("click loadRosterUserTeam");
        // Roster items are numbered from 1, hence the +1 on the list index.
        tap("click RosterItemUserTeam#" + (squad.IndexOf(player) + 1) + ".onClick");
        string screen = tap("click onClickPlayerStats");
        Assert.Equal("player_stats", sceneName);
        Assert.Contains("matchesPlayed: 2", screen);
        // The trailing newline makes each figure match in full, so 12 cannot match a shown 123.
        Assert.Contains("player_stats/runsScored: " + cards.Sum(c => c.getBatterObjectForPlayer(player).runsScored) + "\n", screen);
        Assert.Contains("player_stats/ballsFaced: " + cards.Sum(c => c.getBatterObjectForPlayer(player).ballsFaced) + "\n", screen);
        Assert.Contains("player_stats/wicketsTaken: " + cards.Sum(c => c.getBowlerObjectForPlayer(player).getWicketsTaken()) + "\n", screen);
        Assert.Contains("player_stats/runsConceded: " + cards.Sum(c => c.getBowlerObjectForPlayer(player).getRunsConceded()) + "\n", screen);
    }

    [Fact]
    public void FinancesShowTheBanksSeasonCounters() {
        newGame();
        // Signing a sponsor before the match makes sponsor income positive, as asserted below.
        foreach (string c in new[] { "loadSponsors", "loadSponsorSelect", "onSelectSponsor 0", "onClickSign", "loadMainMenu" }) tap("click " + c);
        playMatch();
        tap("click onClickBack");
        Assert.Equal("main_menu", sceneName);
        closeHelp();
        string screen = tap("click BankBalancePrefab.onClick");
        Assert.Equal("finances", sceneName);
        Bank bank = game.bank;
        Assert.True(bank.sponsorIncomeThisSeason > 0 && bank.maintenanceExpenditureThisSeason > 0);
        Assert.Contains("finances/sponsorIncome: " + money(bank.sponsorIncomeThisSeason), screen);
        Assert.Contains("finances/stadiumIncome: " + money(bank.stadiumIncomeThisSeason), screen);
        // Maintenance is shown as a negative amount.
        Assert.Contains("finances/maintenanceExpenditure: " + money(-bank.maintenanceExpenditureThisSeason), screen);
        Assert.Contains("finances/netIncome: " + money(bank.getNetIncomeThisSeason()), screen);
        Assert.Contains("finances/balance: " + money(bank.balance), screen);
    }

    [Fact]
    public void InvestmentsListTheFourCashPacksAtTheirPrices() {
        newGame();
        tap("click BankBalancePrefab.onClick");
        string screen = tap("click onClickInvestments");
        Assert.Equal("investments", sceneName);
        // Each cash-pack product id must be listed with its price under the investments canvas.
        foreach (var (id, price) in new[] { ("nine_nine_cents", "$0.99"), ("two_nine_nine_cents", "$2.99"), ("four_nine_nine_cents", "$4.99"), ("nine_nine_nine_cents", "$9.99") })
            Assert.Contains("investments/canvas/" + id + ": " + price, screen);
        closeHelp();
        tap("click AssistantIcon.onClick");
        // The assistant overlay on this screen shows the investments text.
        Assert.Equal(Assistant.INVESTMENTS, find<AssistantOverlay>().overlayText.text);
    }

    [Fact]
    public void BoostsAreBoughtWithClubMoneyOnlyWhenTheBankHoldsIt() {
        newGame();
        closeHelp();
        tap("click loadBoostsScene");
        closeHelp();
        int balance = game.bankBalance, boosts = game.boostsAvailable;
        string screen = tap("click onClickPurchaseBoosts 2");
        // The confirmation overlay shows the price of two boosts before anything is charged.
        Assert.Contains("yesno_purchase_overlay(Clone)/cost: " + money(2 * BoostsScene.BOOST_COST), screen);
        Assert.Contains("boostsAvailable: " + (boosts + 2), tap("click onClickYes"));
        Assert.Equal(balance - 2 * BoostsScene.BOOST_COST, game.bankBalance);
        Assert.Equal(boosts + 2, game.boostsAvailable);

        // Spending the balance minus BOOST_COST plus 1 leaves BOOST_COST - 1, exactly one short of
        // a single boost.
        game.bank.processOtherExpenditure(game.bankBalance - BoostsScene.BOOST_COST + 1);
        tap("click onClickPurchaseBoosts 1");
        // The refused purchase shows the not-enough-money overlay and leaves the boosts and the
        // balance unchanged.
        Assert.Contains("overlay: NotEnoughMoneyOverlay", tap("click onClickYes"));
        Assert.Equal(boosts + 2, game.boostsAvailable);
        Assert.Equal(BoostsScene.BOOST_COST - 1, game.bankBalance);
    }
}
