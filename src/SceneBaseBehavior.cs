/*
 * Base for each scene's root behaviour. Awake does the shared setup. It initializes the Facebook
 * SDK, creates a default game when the scene requires one and none exists, and shows the assistant
 * overlay once per scene per game. It also creates the sound, purchase and network instances,
 * starts the slide-up animation and clears the list views. Update maps the Escape key to
 * onClickBack for scenes that implement BackButtonInterface. Subclasses adjust this behaviour
 * through the virtual hooks.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook.Unity;
using UnityEngine.Purchasing;

public class SceneBaseBehavior : ProjectBaseBehavior {
    /// <summary>
    /// Makes Escape trigger back only once per scene instance; later presses are ignored.
    /// </summary>
    bool backClicked = false;

    public Canvas canvas;
    public List<RectTransform> objectsToSlideUp;

    void Awake() {
        if(!FB.IsInitialized) {
            FB.Init();
        }       

        if (requireGameManager() && GameManager.currentGame == null) {
            // A scene opened with no game gets a new one, with the league's first team as the user
            // team and a season started when the hook allows it.
            GameManager.currentGame = new Game(Country.AUSTRALIA);

            if (initTeamAndStartNewSeason()) {
                GameManager.currentGame.initTeam(game.league.teams[0]);
                GameManager.currentGame.startNewSeason();
            }
        }

        // The overlay needs all three conditions: the subclass opts in, this scene has not shown
        // it before in this game, and the build is not a debug build.
        if (shouldShowAssistantOverlayOnStart() && isSceneBeingShownForTheFirstTime() && !utils.isDebugBuild()) {
            string overlayText = getAssistantOverlayText();

            if (overlayText != null) {
                AssistantOverlay.load(canvas, null, overlayText);

                if (game != null) {
                    // Recording the scene name stops the overlay from appearing here again for
                    // this game.
                    game.scenesOverlayShownFor.Add(Scene.getCurrentSceneName());
                }
            }
        }

        if (GameManager.DEBUG_simulateGames) {
            debugInit();
        }

        ItemDragSound.Instantiate();
        ButtonClickSound.Instantiate();
        SpinSound.Instantiate();
        ConstructSound.Instantiate();
        SwooshSound.Instantiate();
        InAppPurchaseManager.Instantiate();
        T20NetworkPrefab.Instantiate();

        StartCoroutine(animateObjects());

        clearAllListViews();
    }

    protected void clearAllListViews() {
        TListViewContent[] lists = GetComponentsInChildren<TListViewContent>();
        foreach (TListViewContent list in lists) {
            list.clear();
        }
    }

    protected virtual void Update() {
        if (!backClicked && (this) is BackButtonInterface && Input.GetKeyUp(KeyCode.Escape)) {
            ButtonClickSound.Play();
            ((BackButtonInterface)this).onClickBack();
            backClicked = true;
        }
    }

    IEnumerator animateObjects() {
        if (objectsToSlideUp == null || objectsToSlideUp.Count == 0) {
            yield break;
        }

        float firstObjectY = objectsToSlideUp[0].anchoredPosition.y;
        float additionalDelayFromLastObject = 0f;

        foreach (RectTransform rt in objectsToSlideUp) {
            Vector2 previousAnchoredPosition = rt.anchoredPosition;
            // Each object is moved below the screen while keeping its spacing from the first one.
            // Example: first y = 100 and another y = 40 gives -300 and -360. Each then slides back
            // to its own y, starting 0.01 s after the one before.
            rt.anchoredPosition = new Vector2(previousAnchoredPosition.x, -300 - (firstObjectY - previousAnchoredPosition.y));

            StartCoroutine(utils.slideUp(rt, previousAnchoredPosition.y, additionalDelayFromLastObject));
            additionalDelayFromLastObject += 0.01f;
        }


    }

    protected virtual void debugInit() {

    }

    protected virtual bool initTeamAndStartNewSeason() {
        return true;
    }

    public virtual bool requireGameManager() {
        return true;
    }

    protected virtual string getAssistantOverlayText() {
        return null;
    }

    protected virtual bool shouldShowAssistantOverlayOnStart() {
        return false;
    }

    protected bool isSceneBeingShownForTheFirstTime() {
        return game == null || !game.scenesOverlayShownFor.Contains(Scene.getCurrentSceneName());
    }

    public void loadOverlay() {
        AssistantOverlay.load(canvas, null, getAssistantOverlayText());
    }
}
