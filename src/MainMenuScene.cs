using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Team management hub. Every visit saves the game and runs the checkpoint waiting to be shown;
/// its buttons open the other screens through the inherited load methods.
/// </summary>
public class MainMenuScene : SceneBaseBehavior {
    public Text teamName;
    public Text seasonTitle;
    public Text nextMatch;
    public GameObject nextMatchButton;

    void Start() {
        saveGame();
        CheckpointManager.computeMainMenuVisitCheckpoints();
        CheckpointManager.runCheckpoint();

        teamName.text = game.playerTeam.name;
        seasonTitle.text = game.currentSeason.year + ": " + game.currentSeason.division.printableDivsionTitle;

        // The preview button shows only while the season still has a game for the user.
        MatchDayCalendarItem item = game.currentSeason.getPlayerNextGame();
        nextMatchButton.SetActive(item != null);
        if (item != null) {
            nextMatch.text = item.homeTeam.name + " vs " + item.awayTeam.name;
        }
    }

    public void onClickStandings() {
        loadStandings(GameManager.currentSeason);
    }

    public void onClickNextMatch() {
        loadPreview();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    /// <summary>
    /// The first visit of a saved game gets the welcome text; the assistant icon later shows the
    /// regular one.
    /// </summary>
    protected override string getAssistantOverlayText() {
        if (isSceneBeingShownForTheFirstTime()) {
            return Assistant.MAIN_MENU_FIRST_TIME;
        }
        return Assistant.MAIN_MENU;
    }
}
