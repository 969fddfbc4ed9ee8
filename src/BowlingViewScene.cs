/*
 * Game view shown while the user's side bowls. Each UI refresh rewires the simulate button. With
 * no bowler set for the over, the button opens the in-match bowling lineup and the choose-bowler
 * prompt is shown. Otherwise the button simulates the over.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingViewScene : GamePlayScene {
    public GameObject chooseBowlerGameObject;

    protected override void updateUI() {
        // Listeners are removed first because updateUI runs repeatedly; without this, one click
        // would fire every handler added so far.
        simulateButton.onClick.RemoveAllListeners();

        Bowler bowler = MatchController.currentMatchController.currentInning.getCurrentBowler();
        if (bowler == null) {
            simulateButton.onClick.AddListener(loadInMatchBowlingLineup);
            simulateButtonText.text = "Choose Bowler";

            chooseBowlerGameObject.SetActive(true);
        } else {
            simulateButton.onClick.AddListener(onClickSimulateOver);
            
            chooseBowlerGameObject.SetActive(false);
        }

        base.updateUI();
    }

    public override void onClickBatsman1() {
        loadPlayerView(MatchController.currentMatchController.currentInning.bat1.batsman);
    }

    public override void onClickBatsman2() {
        loadPlayerView(MatchController.currentMatchController.currentInning.bat2.batsman);
    }

    public override void onClickBowler() {
        // Before a bowler has been chosen for the over there is no one to show.
        Bowler bowler = MatchController.currentMatchController.currentInning.getCurrentBowler();
        if (bowler != null)
            loadPlayerView(bowler.player);
    }

    public void onClickField() {
        loadFieldingTactics(Scene.BOWLING_VIEW);
    }

    public override void onClickFullScorecard() {
        loadScorecard(Scene.BOWLING_VIEW, "Back", MatchController.currentMatchController.scorecard);
    }

    protected override string getAssistantOverlayText() {
        return Assistant.BOWLING_VIEW;
    }
}
