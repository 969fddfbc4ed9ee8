/*
 * Shows the user's club: name, logo, league, colour, and sliders for reputation, batting, bowling,
 * training and stadium. Picking a new colour animates the swatch and assigns the colour to the
 * user team. It then hands out the remaining team colours to the other teams in league order, so
 * no other team keeps the chosen one.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClubScene : SceneBaseBehavior, BackButtonInterface {
    public Image teamLogo;
    public Image clubColor;
    public Text teamName;

    public Text leagueName;

    public SliderWithTextPrefab reputationSlider;
    public SliderWithTextPrefab battingSlider;
    public SliderWithTextPrefab bowlingSlider;
    public SliderWithTextPrefab trainingSlider;
    public SliderWithTextPrefab stadiumSlider;

    public ColorPicker picker;

	// Use this for initialization
	void Start () {
	    picker.Initialize(onNewColorSelected);
        teamName.text = game.playerTeam.name;
        teamLogo.sprite = game.playerTeam.sprite;
        leagueName.text = game.league.leagueName;
        clubColor.color = GameManager.currentGame.playerTeam.color.color;

        // One builder is shared by all five sliders, so they all start at 0 and use custom
        // colours.
        SliderWithTextPrefab.Builder builder = new SliderWithTextPrefab.Builder().
            useCustomColors().
            setStartValue(0);

        reputationSlider.Initialize(builder, game.reputation);
        battingSlider.Initialize(builder, game.playerTeam.getBattingAbility());
        bowlingSlider.Initialize(builder, game.playerTeam.getBowlingAbility());

        // Training level is scaled to a percentage with float division, so it is not truncated to
        // 0. Example: level 3 of a maximum of 5 gives 0.6 * 100 = 60.
        trainingSlider.Initialize(builder, (int)(((float)game.training.trainingLevel / (float)Training.MAX_TRAINING_LEVEL) * 100));
        stadiumSlider.Initialize(builder, (int)((float)(game.stadium.level) / Stadium.MAX_STADIUM_SIZE * 100));
	}

    void onNewColorSelected(T20Color t20color) {
        StartCoroutine(utils.animateImageColor(clubColor, clubColor.color, t20color.color, 0));
        GameManager.currentGame.playerTeam.color = t20color;

        // The chosen colour is left out. index advances only for non-user teams, so there must be
        // at least as many remaining colours as other teams.
        List<T20Color> colorsToReset = T20Color.teamColors.Where(color => !color.Equals(GameManager.currentGame.playerTeam.color)).ToList();
        int index = 0;
        foreach(Team team in GameManager.currentGame.league.teams) {
            if (team.isUserTeam()) {
                continue;
            }

            team.color = colorsToReset[index];
            index++;
        }
    }

    public void onClickBack() {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.CLUB;
    }
}
