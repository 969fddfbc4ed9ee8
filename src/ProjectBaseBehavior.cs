/*
 * Base for the project's behaviours. game and _PlayerTeam are shortcuts to GameManager.currentGame
 * and its player team, and the rest are navigation helpers. Most helpers follow one order: assign
 * the static fields the target scene class reads, then load that scene, so those fields hold the
 * arguments when it starts. Some screens open with Scene.load and others with Scene.loadAdditive.
 * unloadActiveScene plays the click sound before closing the active scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ProjectBaseBehavior : MonoBehaviour {
    protected Game game {
        get { return GameManager.currentGame; }
    }

    protected Team _PlayerTeam {
        get { return game.playerTeam; }
    }

    public void saveGame() {
        SaveGameAppStateDefinition.definition.saveGame();
    }

    public void loadSelectLeague() {
        Scene.loadAdditive(Scene.SELECT_LEAGUE);
    }

    public void loadChampionsLeagueQualification() {
        Scene.load(Scene.CHAMPIONS_LEAGUE_QUALIFICATION);
    }

    public void loadMainMenu() {
        Scene.load(Scene.MAIN_MENU);
    }

    public void loadBoostsScene() {
        Scene.loadAdditive(Scene.BOOSTS);
    }

    public void loadShowDivisonsInGame() {
        // The flag tells the divisions scene whether it opens mid-game or at the start of a
        // season; loadShowDivisonsStartSeason sets it to true.
        ShowDivisionsScene.isStartOfGame = false;
        Scene.loadAdditive(Scene.SHOW_DIVSIONS);
    }

    public void loadShowDivisonsStartSeason() {
        ShowDivisionsScene.isStartOfGame = true;
        Scene.loadAdditive(Scene.SHOW_DIVSIONS);
    }

    public void loadClub() {
        Scene.loadAdditive(Scene.MY_CLUB);
    }

    public void loadSponsors() {
        Scene.loadAdditive(Scene.SPONSORS);
    }

    public void loadSeasons() {
        Scene.loadAdditive(Scene.SEASONS);
    }

    public void loadPlayerContractNegotitation(Player player) {
        PlayerContractScene.player = player;
        Scene.loadAdditive(Scene.PLAYER_CONTRACT_NEGOTITATION);
    }

    public void loadPlayerStatsAdditive(Player player) {
        PlayerStatsScene.player = player;
        Scene.loadAdditive(Scene.PLAYER_STATS);
    }

    public void loadBowlingLineup() {
        // A null controller opens the lineup outside a match. loadInMatchBowlingLineup passes the
        // running match controller instead.
        BowlingLineupScene.controller = null;
        Scene.loadAdditive(Scene.BOWLING_LINEUP);
    }

    public void loadInMatchBowlingLineup() {
        BowlingLineupScene.controller = MatchController.currentMatchController;
        Scene.loadAdditive(Scene.BOWLING_LINEUP);
    }

    public void loadTrainingScene() {
        Scene.loadAdditive(Scene.TRAINING);
    }

    public void loadStadium() {
        Scene.loadAdditive(Scene.STADIUM);
    }

    /// <summary>
    /// The callback receives the chosen player. Both statics are set before the load.
    /// </summary>
    public void loadPlayerSelect(List<Player> playersToLoad, Action<Player> callback) {
        PlayerSelectScene.callback = callback;
        PlayerSelectScene.playersToLoad = playersToLoad;
        Scene.loadAdditive(Scene.PLAYER_SELECT);
    }

    public void loadPreviewSelectLineup(MatchDayCalendarItem calendarItem) {
        RosterPreviewSelectLineupScene.calendarItem = calendarItem;
        Scene.loadAdditive(Scene.PREVIEW_SELECT_LINEUP);
    }

    /// <summary>
    /// The user team opens its own roster scene. Any other team is handed over through
    /// RosterOtherTeamScene.teamToLoad.
    /// </summary>
    public void loadRoster(Team teamToLoad) {
        if (teamToLoad.isUserTeam()) {
            loadRosterUserTeam();
        } else {
            loadRosterOtherTeam(teamToLoad);
        }
    }

    public void loadRosterUserTeam() {
        Scene.loadAdditive(Scene.ROSTER_USER);
    }

    void loadRosterOtherTeam(Team teamToLoad) {
        RosterOtherTeamScene.teamToLoad = teamToLoad;
        Scene.loadAdditive(Scene.ROSTER_OTHER_TEAM);
    }

    public void loadBattingLineup() {
        Scene.loadAdditive(Scene.BATTING_LINEUP);
    }

    public void loadBattingView() {
        Scene.load(Scene.BATTING_VIEW);
    }

    public void loadBowlingView() {
        Scene.load(Scene.BOWLING_VIEW);
    }

    public void loadBowlerSelect(List<Player> playersToLoad, BowlingLineup currentBowlingLineup, int overToSelectFor, Action<Player> selectCallback) {
        RosterBowlerSelectScene.currentBowlingLineup = currentBowlingLineup;
        RosterBowlerSelectScene.playersToLoad = playersToLoad;
        RosterBowlerSelectScene.overToSelectFor = overToSelectFor;
        // The team is always the user's team here, whatever list of players is given.
        RosterBowlerSelectScene.teamToLoad = game.playerTeam;
        RosterBowlerSelectScene.selectCallback = selectCallback;
        Scene.loadAdditive(Scene.BOWLER_SELECT);
    }

    public void loadFieldingTactics(Scene sceneToReturnTo) {
        FieldingTacticsScene.sceneToReturnTo = sceneToReturnTo;
        Scene.loadAdditive(Scene.FIELDING_TACTICS);
    }

    public void loadMarket() {
        Scene.load(Scene.MARKET);
    }

    public void loadStartMenu() {
        Scene.load(Scene.START_MENU);
    }

    public void loadScorecard(Scene sceneToReturnTo, string backButtonTitle, Scorecard scorecardToLoad) {
        Scene.loadScorecard(sceneToReturnTo, backButtonTitle, scorecardToLoad);
    }

    public void loadCalendar() {
        Scene.loadAdditive(Scene.CALENDAR);
    }

    public void loadStandings(Season seasonToLoad) {
        StandingsScene.seasonToLoad = seasonToLoad;
        Scene.loadAdditive(Scene.STANDINGS);
    }

    public void loadStatistics() {
        Scene.loadAdditive(Scene.STATISTICS);
    }

    public void loadPreview() {
        Scene.loadAdditive(Scene.PREVIEW);
    }

    public void loadAttributeGrowthScene() {
        Scene.load(Scene.ATTRIBUTE_GROWTH);
    }

    public void loadSponsorSelect() {
        Scene.loadAdditive(Scene.SPONSOR_SELECT);
    }

    public void loadInvestmentsAdditive(string referrer) {
        // Each load of the investments screen is logged together with the screen it came from.
        T20Analytics.logInvestmentsSceneLoad(referrer);
        Scene.loadAdditive(Scene.INVESTMENTS);
    }

    public void loadFinancesAdditive() {
        Scene.loadAdditive(Scene.FINANCES);
    }

    public void unloadActiveScene() {
        ButtonClickSound.Play();
        Scene.unloadActiveScene();
    }

    public string getPreviousScene() {
        return Scene.getPreviousScene();
    }

    public void loadPlayerView(Player playerToLoad) {
        // Sets the static field that PlayerViewBaseBehavior.Initialize reads.
        PlayerViewBaseBehavior.playerToLoad = playerToLoad;
        Scene.loadAdditive(Scene.PLAYER_VIEW);
    }

    public void loadEndSeason() {
        Scene.load(Scene.END_SEASON);
    }
}
