/*
 * Names the Unity scenes and handles moving between them. Each static instance wraps a scene name.
 * load starts fresh by clearing the back map. loadAdditive records which scene was active before
 * opening the new one, so unloadActiveScene can return to it using the active scene's name. The
 * map is keyed by scene name, so a scene can be open in the chain only once; a repeat attempt is
 * logged and ignored.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Scene {
    private string _name;

    public Scene(string name) {
        _name = name;
    }

    public string name {
        get {
            return _name;
        }
    }

    public override string ToString() {
        return name;
    }

    public static Scene PLAYER_CONTRACT_NEGOTITATION = new Scene("player_contract_negotiation");
    public static Scene SPONSORS = new Scene("sponsors");
    public static Scene SPONSOR_SELECT = new Scene("sponsor_select");

    public static Scene SHOW_DIVSIONS = new Scene("show_divisions");
    public static Scene CHAMPIONS_LEAGUE_QUALIFICATION = new Scene("champions_league");

    public static Scene MAIN_MENU = new Scene("main_menu");
    public static Scene SELECT_LEAGUE = new Scene("select_league");
    public static Scene START_MENU = new Scene("start_menu");
    public static Scene SELECT_TEAM = new Scene("select_team");
    public static Scene FINANCES = new Scene("finances");
    public static Scene BOOSTS = new Scene("boosts");

    public static Scene MY_CLUB = new Scene("club");
    public static Scene TRAINING = new Scene("training");
    public static Scene STADIUM = new Scene("stadium");

    public static Scene PLAYER_SELECT = new Scene("player_select");
    public static Scene PLAYER_STATS = new Scene("player_stats");
    public static Scene BATTING_LINEUP = new Scene("batting_lineup");
    public static Scene BOWLING_LINEUP = new Scene("bowling_lineup");
    public static Scene ROSTER_OTHER_TEAM = new Scene("roster_other");
    public static Scene ROSTER_USER = new Scene("roster_user");
    public static Scene BOWLER_SELECT = new Scene("bowler_select");

    public static Scene SCORECARD = new Scene("scorecard");
    public static Scene CALENDAR = new Scene("calendar");
    public static Scene SEASONS = new Scene("seasons");
    public static Scene STANDINGS = new Scene("standings");
    public static Scene STATISTICS = new Scene("statistics");
    public static Scene INVESTMENTS = new Scene("investments");
    public static Scene MARKET = new Scene("market");

    public static Scene PREVIEW = new Scene("preview");
    public static Scene PREVIEW_SELECT_LINEUP = new Scene("preview_select_lineup");

    public static Scene BATTING_VIEW = new Scene("batting_view");
    public static Scene BOWLING_VIEW = new Scene("bowling_view");
    public static Scene FIELDING_TACTICS = new Scene("fielding_tactics");
    public static Scene ATTRIBUTE_GROWTH = new Scene("attribute_growth");

    public static Scene END_SEASON = new Scene("end_season");
    public static Scene PLAYER_VIEW = new Scene("player_view");

    /// <summary>
    /// The map goes from each opened scene to the scene it was opened from. Example: opening club
    /// from main_menu with loadAdditive adds "club" → "main_menu".
    /// </summary>
    public static Dictionary<string, string> currentSceneToPreviousSceneMap = new Dictionary<string, string>();

    public static void load (Scene scene) {
        currentSceneToPreviousSceneMap.Clear();
        SceneManager.LoadScene(scene.ToString());
    }

    public static void loadAdditive (Scene scene) {
        if (currentSceneToPreviousSceneMap.ContainsKey(scene.name)) {
            T20Analytics.logSceneAlreadyLoadedException(currentSceneToPreviousSceneMap);
            return;
        }

        // The entry is written before LoadScene, while getCurrentSceneName still returns the scene
        // being left.
        currentSceneToPreviousSceneMap.Add(scene.name, getCurrentSceneName());
        SceneManager.LoadScene(scene.ToString());
    }

    public static bool isSceneLoadedInStack(Scene scene) {
        return currentSceneToPreviousSceneMap.ContainsKey(scene.name);
    }

    public static string getCurrentSceneName() {
        return SceneManager.GetActiveScene().name;
    }

    public static void unloadActiveScene () {
        // The previous scene is looked up before its entry is removed, because the entry is the
        // only record of where to return.
        string sceneToLoad = getPreviousScene();

        currentSceneToPreviousSceneMap.Remove(getCurrentSceneName());
        SceneManager.LoadScene(sceneToLoad);
    }

    public static string getPreviousScene() {
        try {
            // If the active scene has no entry, the map and the scene name are logged and the
            // exception is thrown again.
            return currentSceneToPreviousSceneMap[getCurrentSceneName()];
        } catch (KeyNotFoundException e) {
            T20Analytics.logNoPreviousSceneException(currentSceneToPreviousSceneMap, getCurrentSceneName());
            throw e;
        }
    }

    public static void loadBattingView() {
        load(BATTING_VIEW);
    }

    public static void loadBowlingView() {
        load(BOWLING_VIEW);
    }

    /// <summary>
    /// Parameters reach ScorecardScene through its static fields, which are set before the load. A
    /// plain load also clears the back map.
    /// </summary>
    public static void loadScorecard(Scene sceneToReturnTo, string backButtonTitle, Scorecard scorecardToLoad) {
        ScorecardScene.scorecardToLoad = scorecardToLoad;
        ScorecardScene.sceneToReturnTo = sceneToReturnTo;
        ScorecardScene.backButtonTitle = backButtonTitle;
        Scene.load(Scene.SCORECARD);
    }

    public static void loadScorecardAfterSimulatingRound(Scene sceneToReturnTo, string backButtonTitle, Scorecard scorecardToLoad) {
        // The season finishes simulating the round before the scorecard is opened.
        GameManager.currentSeason.finishSimulatingRound();
        ScorecardScene.scorecardToLoad = scorecardToLoad;
        ScorecardScene.sceneToReturnTo = sceneToReturnTo;
        ScorecardScene.backButtonTitle = backButtonTitle;
        Scene.load(Scene.SCORECARD);
    }
}
