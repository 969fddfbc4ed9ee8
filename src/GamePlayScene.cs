/*
 * Shared base of the in-match screens. updateUI redraws everything from
 * MatchController.currentMatchController.currentInning, and subclasses supply the click handlers.
 * Auto-play runs in the waitForAndSimulateOver coroutine, which counts down, bowls one ball
 * through simulateBall and pauses, looping while simulationState stays SIMULATE. simulationState
 * is the single flag shared by the buttons, the settings overlay, the coroutine and the stop rules
 * for wickets, end of over, a missing bowler and innings changes. After each ball,
 * callbackAfterWicketAcknowledged runs the inning cleanup and hands the resulting MatchState to
 * handleState, which opens the innings-break overlay or ends the match.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public abstract class GamePlayScene : SceneBaseBehavior {
    public GameObject powerplayObject;

    public BatterAvatarPrefab batsman1;
    public BatterAvatarPrefab batsman2;
    public BowlerAvatarPrefab bowler;
    public Field field;

    public Text scoreAndWickets;
    public Text oversBowled;
    public MultiTextFadeablePrefab statusPrefab;

    public Last6Balls last6Balls;
    public Text ballDescription;

    public AggressionPrefab bat1AggressionPrefab;
    public AggressionPrefab bat2AggressionPrefab;

    public SButton simulateButton;
    public Text simulateButtonText;

    public Image headlineBackground;

    /// <summary>
    /// Stays STOPPED until the simulate button is pressed. The coroutine polls this flag every 0.1
    /// seconds rather than being told directly.
    /// </summary>
    private SimulationState simulationState = SimulationState.STOPPED;
    /// <summary>
    /// Handle of the running auto-play coroutine, kept so the next button press can stop it before
    /// starting another.
    /// </summary>
    private Coroutine simulation;

    void Start() {
        // Runs the after-ball cleanup and the match state for the ball that was last bowled before
        // this scene opened (an innings ended behind the batting order or the bowler pick), and only
        // then draws the UI.
        callbackAfterWicketAcknowledged();
        updateUI();
    }

    protected virtual void updateUI() {
        ballDescription.text = MatchController.currentMatchController.currentInning.previousBallBowledDescription;
        if (!MatchController.currentMatchController.currentInning.isPowerPlay()) {
            powerplayObject.SetActive(false);
        }
        headlineBackground.color = T20Color.HEADLINES_BACKGROUND_COLOR.color;

        Inning currentInning = MatchController.currentMatchController.currentInning;

        batsman1.Initialize(MatchController.currentMatchController.currentInning.bat1);
        batsman2.Initialize(MatchController.currentMatchController.currentInning.bat2);
        if (bat1AggressionPrefab != null) {
            bat1AggressionPrefab.Initialize(MatchController.currentMatchController.currentInning.bat1AggressionValue, new Aggression1SliderCallback(bat1AggressionPrefab.text));
        }
        if (bat2AggressionPrefab != null) {
            bat2AggressionPrefab.Initialize(MatchController.currentMatchController.currentInning.bat2AggressionValue, new Aggression2SliderCallback(bat2AggressionPrefab.text));
        }

        // Only the on-strike batter's avatar button is interactable, chosen by comparing bat1 with
        // StaticInningState.onStrike.
        if (MatchController.currentMatchController.currentInning.bat1 == StaticInningState.onStrike) {
            batsman1.GetComponent<Button>().interactable = true;
            batsman2.GetComponent<Button>().interactable = false;
        } else {
            batsman1.GetComponent<Button>().interactable = false;
            batsman2.GetComponent<Button>().interactable = true;
        }

        Bowler bowlerPlayer = currentInning.getCurrentBowler();
        // With no current bowler (for example, while the bowler pick is pending), the avatar is
        // hidden instead of initialized.
        if (bowlerPlayer == null) {
            bowler.gameObject.SetActive(false);
        } else {
            bowler.Initialize(bowlerPlayer);
        }
        field.updateField();

        scoreAndWickets.text = currentInning.runsScored + " / " + currentInning.wickets;
        oversBowled.text = currentInning.getOversReadable();

        last6Balls.updateLast6(currentInning);

        // The first innings shows only the run rate. The second adds the required rate and the
        // runs to win, and statusPrefab cycles through these lines.
        List<string> statusUpdatesList = new List<string>();

        if (MatchController.currentMatchController.currentInning.isFirstInning()) {
            statusUpdatesList.Add("Run rate: " + utils.getRunRateForDisplay(MatchController.currentMatchController.scorecard.getCurrentRunRate()));
        } else {
            statusUpdatesList.Add("Run rate: " + utils.getRunRateForDisplay(MatchController.currentMatchController.scorecard.getCurrentRunRate()));
            statusUpdatesList.Add("Required run rate: " + utils.getRunRateForDisplay(MatchController.currentMatchController.scorecard.getRequiredRunRate()));
            // Runs still needed for the target of first-innings runs + 1; for example 150 + 1 - 120
            // gives "31 runs to win".
            statusUpdatesList.Add(MatchController.currentMatchController.scorecard.firstInning.runsScored + 1 - MatchController.currentMatchController.scorecard.secondInning.runsScored + " runs to win");
        }
        statusPrefab.setStringsToUse(statusUpdatesList);
    }

    void flashHeadlines(int result) {
        // A wicket flashes red; boundaries of 4 or 6 flash green.
        if (result == Inning.WICKET)
            utils.beginImageFlash(headlineBackground, T20Color.FLASH_RED, 4);
        else if (result == 4 || result == 6)
            utils.beginImageFlash(headlineBackground, T20Color.FLASH_GREEN, 5);
    }

    void endMatch() {
        MatchController.currentMatchController.endMatch();
        // The scorecard opens with a Next button leading to ATTRIBUTE_GROWTH, the report scene
        // that books the match's money.
        Scene.loadScorecardAfterSimulatingRound(Scene.ATTRIBUTE_GROWTH, "Next", GameManager.currentSeason.getLastGameScorecardForTeam(game.playerTeam));
    }

    public abstract void onClickBatsman1();

    public abstract void onClickBatsman2();

    public abstract void onClickBowler();

    public abstract void onClickFullScorecard();

    public void onClickSettings() {
        // Only the flag is set. The coroutine sees it within its next 0.1 second tick and restores
        // the button text.
        simulationState = SimulationState.STOPPED; // stop the simulation if it is in progress
        SimSettingsOverlay.load(canvas, null, null, null);
    }

    /// <summary>
    /// Toggles between simulating and stopped. Every press stops the last coroutine and starts a
    /// new one, and a stopped one exits at its first check.
    /// </summary>
    public virtual void onClickSimulateOver() {
        switch (simulationState) {
            case SimulationState.SIMULATE:
                simulationState = SimulationState.STOPPED;
                break;
            case SimulationState.STOPPED:
                simulationState = SimulationState.SIMULATE;
                break;
            default:
                throw new UnexpectedSwitchCaseException();
        }
        if (simulation != null)
            StopCoroutine(simulation);
        simulation = StartCoroutine(waitForAndSimulateOver());
    }

    /// <summary>
    /// Each cycle shows "...2" and then "...1" for getTenthsOfSecondsToWait() tenths each, bowls a
    /// ball, and waits the same time again. With 5 tenths that is 0.5 s per step: 1 s before the
    /// ball and 0.5 s after. The flag is checked after every tick, so stopping takes about 0.1 s at
    /// most and leaves the loop with the text reset to Simulate.
    /// </summary>
    IEnumerator waitForAndSimulateOver() {
        bool stopped = false;
        while (true) {
            simulateButtonText.text = "Stop (...2)";
            for (int i = 0; i < game.simulationSettings.getTenthsOfSecondsToWait(); i++) {
                yield return new WaitForSeconds(0.1f);
                if (simulationState == SimulationState.STOPPED) {
                    Debug.Log("stopped");
                    stopped = true;
                    break;
                }
            }
            if (stopped) break;
            simulateButtonText.text = "Stop (...1)";
            for (int i = 0; i < game.simulationSettings.getTenthsOfSecondsToWait(); i++) {
                yield return new WaitForSeconds(0.1f);
                if (simulationState == SimulationState.STOPPED) {
                    stopped = true;
                    break;
                }
            }
            if (stopped) break;
            // simulateBall may itself set STOPPED (on a wicket, end of over, no bowler or an
            // innings change), and the wait after the ball then picks that up.
            int result = simulateBall();
            switch (result) {
            case Inning.WICKET:
                simulateButtonText.text = "Stop (Wicket)";
                break;
            case 0:
                simulateButtonText.text = "Stop (Dot Ball)";
                break;
            case 1:
                simulateButtonText.text = "Stop (1 Run)";
                break;
            // Every other result, such as 2, 4 or 6, shows its run count.
            default:
                simulateButtonText.text = "Stop (" + result + " Runs)";
                    break;
            }

            for (int i = 0; i < game.simulationSettings.getTenthsOfSecondsToWait(); i++) {
                yield return new WaitForSeconds(0.1f);
                if (simulationState == SimulationState.STOPPED) {
                    stopped = true;
                    break;
                }
            }
            if (stopped) break;
        }
        simulateButtonText.text = "Simulate";
    }

    /// <summary>
    /// Bowls one ball and decides how auto-play reacts. With stop-on-wicket set, the cleanup is
    /// deferred: WicketOverlay runs callbackAfterWicketAcknowledged once the wicket is
    /// acknowledged, and it is also given loadBattingLineup. With no current bowler, the cleanup is
    /// not run here either. Otherwise the cleanup and state handling run at once, and the end of an
    /// over stops play if that setting is on. Every ball redraws the UI and flashes the headline.
    /// </summary>
    int simulateBall() {
        Debug.Log("simball");
        int result = MatchController.currentMatchController.bowlOneBall();
        if (result == Inning.WICKET && game.simulationSettings.stopOnFallOfWicket) {
            WicketOverlay.load(canvas, MatchController.currentMatchController.currentInning.lastWicket, callbackAfterWicketAcknowledged, loadBattingLineup);
            simulationState = SimulationState.STOPPED;
        } else if (MatchController.currentMatchController.currentInning.getCurrentBowler() == null) {
            simulationState = SimulationState.STOPPED;
        } else {
            callbackAfterWicketAcknowledged();
            if (game.simulationSettings.stopAtEndOfOver && MatchController.currentMatchController.currentInning.isEndOfOver()) {
                simulationState = SimulationState.STOPPED;
            }
        }
        updateUI();
        flashHeadlines(result);
        return result;
    }

    /// <summary>
    /// Cleanup runs before postBallBowledHandler reads the match state, and the returned state is
    /// acted on at once. WicketOverlay and Start both reuse this as the after-ball step.
    /// </summary>
    void callbackAfterWicketAcknowledged() {
        MatchController.currentMatchController.currentInning.postBallBowledCleanup();
        handleState(MatchController.currentMatchController.postBallBowledHandler());
    }

    void handleState(MatchState state) {
        // Any state other than REGULAR (innings break or match end) stops auto-simulation.
        if (state != MatchState.REGULAR) {
            simulationState = SimulationState.STOPPED;
        }
        // Both innings-break overlays show the first-innings total, for example "150 / 6", with
        // its overs. The batting view gets the first innings' bowling team and the bowling view
        // gets its batting team, and the overlay continues to that view.
        if (state == MatchState.BATTING_VIEW) {
            InningsCompletedOverlay.load(MatchController.currentMatchController.scorecard.firstInning.runsScored + " / " + MatchController.currentMatchController.scorecard.firstInning.wickets, MatchController.currentMatchController.scorecard.firstInning.getOversReadable(), MatchController.currentMatchController.scorecard.firstInning.bowlingTeam, loadBattingView);
            updateUI();
        } else if (state == MatchState.BOWLING_VIEW) {
            InningsCompletedOverlay.load(MatchController.currentMatchController.scorecard.firstInning.runsScored + " / " + MatchController.currentMatchController.scorecard.firstInning.wickets, MatchController.currentMatchController.scorecard.firstInning.getOversReadable(), MatchController.currentMatchController.scorecard.firstInning.battingTeam, loadBowlingView);
            updateUI();
        } else if (state == MatchState.END_MATCH) {
            endMatch();
        }
    }

    /// <summary>
    /// Writes the dragged value into the inning's bat1 aggression and labels it with the matching
    /// AggressionLevel name. Aggression2SliderCallback does the same for bat2.
    /// </summary>
    class Aggression1SliderCallback : DraggableSliderCallback {
        public Text text;

        public Aggression1SliderCallback(Text text) {
            this.text = text;
        }

        public void onSliderChanged(int value) {
            MatchController.currentMatchController.currentInning.bat1AggressionValue = value;
            text.text = AggressionLevel.getAggressionLevel(value).name;
        }
    }

    class Aggression2SliderCallback : DraggableSliderCallback {
        public Text text;

        public Aggression2SliderCallback(Text text) {
            this.text = text;
        }

        public void onSliderChanged(int value) {
            MatchController.currentMatchController.currentInning.bat2AggressionValue = value;
            text.text = AggressionLevel.getAggressionLevel(value).name;
        }
    }
}
