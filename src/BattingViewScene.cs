/*
 * Game view shown while the user's side bats. It routes batsman, bowler, field and scorecard
 * clicks to the base-scene loaders, passing the current inning's players.
 */
using UnityEngine;

public class BattingViewScene : GamePlayScene {
    public override void onClickBatsman1() {
        loadPlayerView(MatchController.currentMatchController.currentInning.bat1.batsman);
    }

    public override void onClickBatsman2() {
        loadPlayerView(MatchController.currentMatchController.currentInning.bat2.batsman);
    }

    public override void onClickBowler() {
        loadPlayerView(MatchController.currentMatchController.currentInning.getCurrentBowler().player);
    }

    public void onClickField() {
        // Passing BATTING_VIEW tells the fielding tactics screen which scene to go back to.
        loadFieldingTactics(Scene.BATTING_VIEW);
    }

    public override void onClickFullScorecard() {
        loadScorecard(Scene.BATTING_VIEW, "Back", MatchController.currentMatchController.scorecard);
    }

    protected override string getAssistantOverlayText() {
        return Assistant.BATTING_VIEW;
    }
}
