using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays from a fresh engine stand-in, fresh game statics and its own data folder,
/// through the host's scene table and commands, as the player does.
/// </summary>
public abstract class Play : IDisposable {
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "t20-test-" + Guid.NewGuid().ToString("N"));

    // What the game and the stand-in print: an exception printed during a test fails it.
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play() {
        Console.SetOut(printed);
        Environment.SetEnvironmentVariable("T20_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("T20_REMOTE_SETTINGS", null);
        if (EngineLoop.Scenes.Count == 0) BuildSettings.fill();
        EngineLoop.Reset();
        GameManager.currentGame = null;
        GameManager.slotBeingUsed = SaveGameSlot.SLOT_1;
        GameManager.soundEnabled = true;
        Scene.currentSceneToPreviousSceneMap.Clear();
        EndSeasonScene.shown = false;
        MatchController.currentMatchController = null;
        typeof(CheckpointManager).GetField("checkpointToRun", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        UnityEngine.Purchasing.UnityPurchasing.answerPaidForTests = false;
        SaveGameAppStateDefinition.definition = new SaveGameAppStateDefinition();
        AdsAppStateDefinition.definition = new AdsAppStateDefinition();
        HavingFunAppStateDefinition.definition = new HavingFunAppStateDefinition();
        InGameEditAppStateDefinition.definition = new InGameEditAppStateDefinition();
        RandoShitAppStateDefinition.definition = new RandoShitAppStateDefinition();
        RateUsAppStateDefinition.definition = new RateUsAppStateDefinition();
        RequestFeedbackAppStateDefinition.definition = new RequestFeedbackAppStateDefinition();
    }

    public void Dispose() {
        Console.SetOut(console);
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        Match exception = Regex.Match(printed.ToString(), @"^[\w.]*Exception: [\s\S]*", RegexOptions.Multiline);
        Assert.False(exception.Success, exception.Value);
    }

    protected static Game game => GameManager.currentGame;

    /// <summary>Runs one host command (click, press, type, back, wait) and answers the screen after it.</summary>
    protected static string tap(string command) {
        Commands.run(command);
        return Screen.render();
    }

    protected static string open(string scene) {
        SceneManager.LoadScene(scene);
        EngineLoop.RunFor(Commands.AfterCommand);
        return Screen.render();
    }

    protected static string sceneName => SceneManager.GetActiveScene().name;

    protected static T find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static Scorecard lastMatch => game.currentSeason.getLastGameScorecardForTeam(game.playerTeam);
    protected static List<Player> squad => game.playerTeam.players;
    protected static string money(int amount) => utils.getMoneyForDisplay(amount);

    protected static void closeHelp() {
        while (find<AssistantOverlay>() != null) tap("click onClickAcknowledgeButton");
    }

    /// <summary>A round the way the season simulates it (the user's game, then the others), then a main menu visit.</summary>
    protected static string playRound() {
        Season season = game.currentSeason;
        var item = season.getPlayerNextGame();
        season.simulateUserTeamGame(item.weatherConditions, item.pitchConditions, item.homeTeam);
        season.finishSimulatingRound();
        return open("main_menu");
    }

    /// <summary>
    /// The next match from the main menu: preview, lineup, then the season plays it as the simulate
    /// path does; the scorecard's Next opens the match report, whose screen is answered.
    /// </summary>
    protected static string playMatch() {
        tap("click onClickNextMatch");
        tap("click onClickSelectLineup");
        var item = RosterPreviewSelectLineupScene.calendarItem;
        game.currentSeason.simulateUserTeamGame(item.weatherConditions, item.pitchConditions, game.playerTeam);
        Scene.loadScorecardAfterSimulatingRound(Scene.ATTRIBUTE_GROWTH, "Next", lastMatch);
        tap("wait 0.5");
        return tap("click onClickBack");
    }

    // From the main menu: preview, lineup, start, heads, the coin's flip. A won toss takes the given
    // choice; a lost one waits for the other side's. Answers the result.
    protected static string toss(string choice) {
        tap("click onClickNextMatch");
        tap("click onClickSelectLineup");
        tap("click onClickSimulateGame");
        string result = tap("click onClickHeads");
        tap("wait 1.5");
        if (result.Contains("You won the toss!")) tap("click " + choice);
        return result + tap("wait 1.5") + tap("wait 1.5");
    }

    protected static void settings(string toggles) {
        tap("click onClickSettings");
        foreach (string toggle in toggles.Split(';')) tap("click " + toggle);
        tap("click onClickAcknowledgeButton");
    }

    protected static void fast() => settings("onStopAtFallOfWicketToggled false;onSimulationSpeedChanged 2");

    protected static string innings() {
        tap("click onClickSimulateOver");
        return tap("wait 200");
    }

    // A whole match simulated from the toss to the scorecard.
    protected static string playMatchFromTheToss() {
        toss("onClickBat");
        fast();
        innings();
        tap("click onClickAcknowledgeButton");
        return innings();
    }

    /// <summary>A new game through the start menu: English league, first team, first season started.</summary>
    protected static string newGame(int team = 0) {
        open("start_menu");
        tap("click SaveGameSlotPrefab#1.newGame");
        tap("click onSelectNewLeague 1");
        tap("click onClickNext");
        tap("click onSelectNewTeam " + team);
        tap("click onClickNext");
        return tap("click onClickStartSeason");
    }
}
