/*
 * Builds the post-match report and books the match's money with the bank in one pass. Start reads
 * the user team's last scorecard, posts the sponsor, stadium and training amounts, and appends one
 * row prefab per item under content. The rows come in a fixed order: sponsors, stadium (home games
 * only), man of the match, injuries, training gains of two and then of one, and skill gains. Start
 * reads the static skills and playersInjured lists, so both must be assigned before this scene
 * loads. onClickBack then pays the end-of-season prize and reputation, or returns to the main
 * menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttributeGrowthScene : SceneBaseBehavior {
    public RectTransform content;

    public static List<SkillGain> skills;
    public static List<Player> playersInjured;

    void Start() {
        GameObject tempGo = null;
        Scorecard lastScorecard = game.currentSeason.getLastGameScorecardForTeam(game.playerTeam);
        Team winningTeam = lastScorecard.getWinningTeam();
        int sponsorMoney = 0;
        string incomeDescription = null;
        // A null winner means a tie. Only a user-team win earns moneyPerWin, so a tie or a loss
        // books 0 for it.
        if (winningTeam == null) {
            incomeDescription = "Income (Tie)";
        } else if (winningTeam.isUserTeam()) {
            sponsorMoney = game.sponsor.moneyPerWin;
            incomeDescription = "Income (Win)";
        } else {
            incomeDescription = "Income (Loss)";
        }

        // Sponsors
        tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/match_report/sponsors_item"));
        tempGo.transform.SetParent(content.transform);
        tempGo.transform.localScale = Vector2.one;
        MatchReportSponsorPrefab sponsorsPrefab = tempGo.GetComponent<MatchReportSponsorPrefab>();
        sponsorsPrefab.Initialize(game.sponsor.moneyPerGame, sponsorMoney, incomeDescription, Prefabs.loadSprite(game.sponsor.info.spritePath));

        // Both sponsor amounts are booked every time Start runs. With moneyPerGame 500 and
        // moneyPerWin 300, a win posts 300 and then 500, and a loss posts 0 and then 500.
        game.bank.processSponsorIncome(sponsorMoney);
        game.bank.processSponsorIncome(game.sponsor.moneyPerGame);

        // Add stadiums income
        if (lastScorecard.matchDayItem.homeTeam.isUserTeam()) {
            tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/match_report/stadium_item"));
            tempGo.transform.SetParent(content.transform);
            tempGo.transform.localScale = Vector2.one;
            MatchReportStadiumPrefab stadiumPrefab = tempGo.GetComponent<MatchReportStadiumPrefab>();
            // Income is expected capacity times ticket price; for example, 1000 seats at 20 gives
            // 20000. The maintenance cost is negated, so it is passed as a negative amount.
            stadiumPrefab.Initialize(game.stadium.getExpectedCapacity(game.stadium.level), game.stadium.getExpectedCapacity(game.stadium.level) * game.stadium.ticketPrice, game.stadium.getMaintenanceCosts(game.stadium.level) * -1);
            // The bank is fed from the row's own number fields, so what is booked matches what the
            // row was given.
            game.bank.processStadiumIncome(stadiumPrefab.income.number);
            game.bank.processMaintenanceExpenditure(stadiumPrefab.expenses.number);
        }

        // Training fees
        game.bank.processMaintenanceExpenditure(game.training.getMaintenanceCost(game.training.trainingLevel));

        // MOTM
        if (lastScorecard.MOTM.isUserTeamPlayer()) {
            tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/match_report/man_of_match_item"));
            tempGo.transform.SetParent(content.transform);
            tempGo.transform.localScale = Vector2.one;
            tempGo.GetComponent<ManOfMatchItemPrefab>().Initialize(lastScorecard.MOTM, lastScorecard.getRunsScoredBy(lastScorecard.MOTM), lastScorecard.getWicketsTakenBy(lastScorecard.MOTM));
        }

        foreach (Player player in playersInjured) {
            tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/post_match_injury_item"));
            tempGo.transform.SetParent(content.transform);
            tempGo.transform.localScale = Vector2.one;
            tempGo.GetComponent<PostMatchInjuryItem>().Initialize(player);
        }

        foreach (Player player in game.training.playersImprovedByTwoInLastSession) {
            tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/training_gain_item"));
            tempGo.transform.SetParent(content.transform);
            tempGo.transform.localScale = Vector2.one;
            tempGo.GetComponent<TrainingGainPrefab>().Initialize(player, 2);
        }
        foreach (Player player in game.training.playersImprovedByOneInLastSession) {
            tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/training_gain_item"));
            tempGo.transform.SetParent(content.transform);
            tempGo.transform.localScale = Vector2.one;
            tempGo.GetComponent<TrainingGainPrefab>().Initialize(player, 1);
        }

        foreach (SkillGain skillGain in skills) {
            // Only gains with at least one of the four flags set get a row.
            if (skillGain.consistency || skillGain.aggression || skillGain.economy || skillGain.incisiveness) {
                tempGo = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/skill_gain_item"));
                tempGo.transform.SetParent(content.transform);
                tempGo.transform.localScale = Vector2.one;
                tempGo.GetComponent<SkillGainPrefab>().Initialize(skillGain);
            }
        }
    }

    public void onClickBack() {
        if (GameManager.currentSeason.isEndOfSeason()) {
            int position = GameManager.currentSeason.getUserTeamLeaguePosition();
            game.bank.processOtherIncome(GameManager.currentSeason.division.getWinningsForPosition(position));
            // The same position indexes both the prize lookup and reputationChange, so
            // reputationChange needs an entry for every position that getUserTeamLeaguePosition
            // can return.
            game.reputation += GameManager.currentGame.currentSeason.division.reputationChange[position];
            loadEndSeason();
        } else {
            Scene.load(Scene.MAIN_MENU);
        }
    }
}
