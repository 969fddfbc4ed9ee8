using System;
using System.IO;
using System.Linq;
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

    protected Play() {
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
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    protected static Game game => GameManager.currentGame;

    /// <summary>Runs one host command (click, press, type, back, wait) and answers the screen after it.</summary>
    protected static string tap(string command) {
        Commands.run(command);
        return Screen.render();
    }

    protected static string open(string scene) {
        SceneManager.LoadScene(scene);
        EngineLoop.RunFor(0.5f);
        return Screen.render();
    }

    protected static string sceneName => SceneManager.GetActiveScene().name;

    protected static T find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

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
