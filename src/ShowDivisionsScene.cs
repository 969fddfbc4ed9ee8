/*
 * Shows the league logo and the team logos of the first two divisions, with the user team in its
 * own slot. The static isStartOfGame picks between a start-of-game flow, with an opening animation
 * and a start-season button, and a plain view with a back button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShowDivisionsScene : SceneBaseBehavior, BackButtonInterface
{
    public static bool isStartOfGame = false;

    // Division One
    public List<Image> divison1Teams;
    public Image division1UserTeam;

    // Division Two
    public List<Image> divison2Teams;
    public Image division2UserTeam;
    public CanvasGroup division1UserTeamCG;
    public CanvasGroup division2UserTeamCG;
    public GameObject startOfGameButton;
    public GameObject regularBackButton;
    public Image leagueLogo;


	public Animator animator;

    void Start ()
    {
        leagueLogo.sprite = game.league.logoSprite;

        // The start path leaves the slides to startingAnimationDone; the plain path slides them at
        // once.
        if (isStartOfGame) {
        
            regularBackButton.SetActive (false);
				animator.SetTrigger("animate_start");
        } else {
            startOfGameButton.SetActive (false);
            animateTopDownSlides();
			animator.SetTrigger ("make_visible");
        }

        // We need to fill in with the correct divisions.
        Division divison = game.divisions [0];
        // When the user is not in this division, its slot is hidden with alpha 0 and appended to
        // the team list, giving the loop below one more image to fill.
        if (!divison.isUserTeamDivision ()) {
            divison1Teams.Add (division1UserTeam);
            division1UserTeamCG.alpha = 0;
        } else {
            division1UserTeam.sprite = game.playerTeam.sprite;   
        }
        List<Team> nonUserTeams = divison.getNonUserTeamsInDivison ();
        // Fills images by index, so the list needs at least as many images as non-user teams.
        for (int i = 0; i < nonUserTeams.Count; i++) {
            divison1Teams [i].sprite = nonUserTeams [i].sprite;
        }

        // We need to fill in with the correct divisions.
        divison = game.divisions [1];
        if (!divison.isUserTeamDivision ()) {
            division2UserTeamCG.alpha = 0;
            divison2Teams.Add (this.division2UserTeam);
        } else {
            division2UserTeam.sprite = game.playerTeam.sprite;   
        }
        nonUserTeams = divison.getNonUserTeamsInDivison ();
        for (int i = 0; i < nonUserTeams.Count; i++) {
            divison2Teams [i].sprite = nonUserTeams [i].sprite;
        }
    }

    public void startingAnimationDone ()
    {
        animateTopDownSlides();   
        StartCoroutine (showAssistant ());
    }

    private IEnumerator showAssistant ()
    {
        // Waits 0.7 seconds and then opens the assistant through the first AssistantIcon found.
        yield return new WaitForSeconds (0.7f);
        FindObjectOfType<AssistantIcon> ().onClick ();
    }

    /**
     * Makes the image share box and the title move to the top and bottom respectively
	 */
    void animateTopDownSlides ()
    {
        FindObjectOfType<TBottonSlideUp> ().animate ();
        FindObjectOfType<TTopSlideDown> ().animate ();
    }

    public void onClickStartSeason ()
    {
        // The new season is started before returning to the main menu.
        GameManager.currentGame.startNewSeason ();
        loadMainMenu ();
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }

    protected override string getAssistantOverlayText ()
    {
        return Assistant.SHOW_DIVISONS;
    }
}
