/*
 * Lets the player pick one of three leagues on a horizontal snap scroller and then starts a new
 * game in that league. Start shows the league on the starting screen and sets the three logos.
 * Each snap to a new screen calls onSelectNewLeague, which maps the screen index to a title and a
 * Country. onClickNext builds a new Game from that country, logs the pick and loads team selection
 * additively.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Text = UnityEngine.UI.Text;

public class LeaguePicker : SceneWithoutManagerBaseBehavior, BackButtonInterface
{
    public Text leagueName;
    public UnityEngine.UI.Extensions.HorizontalScrollSnap snap;
    public GameObject container;
    public GameObject teamDisplayList;

    /// <summary>
    /// Static, so the value outlives this scene: the assistant overlay shows only on the first
    /// visit while the app runs.
    /// </summary>
    private static bool shouldShow = true;
    
    private Country country;

    void Start()
    {
        onSelectNewLeague(snap.StartingScreen);
        var images = container.GetComponentsInChildren<Image>();
        // The logo order matches the index mapping in onSelectNewLeague: 0 is India, 1 is England
        // and 2 is Australia.
        images[0].sprite = Prefabs.loadSprite("league_logos/india");
        images[1].sprite = Prefabs.loadSprite("league_logos/england");
        images[2].sprite = Prefabs.loadSprite("league_logos/australia");
    }

    public void onSelectNewLeague(int leagueNumber)
    {
        // Any index other than 0, 1 or 2 leaves country null and keeps the old title.
        country = null;
        if (leagueNumber == 1)
        {
            leagueName.text = "English League";
            country = Country.ENGLAND;
        } else if (leagueNumber == 2)
        {
            leagueName.text = "Australia Big League";
            country = Country.AUSTRALIA;
        } else if (leagueNumber == 0)
        {
            leagueName.text = "Indian Super Cup";
            country = Country.INDIA;
        }
    }

    public override bool requireGameManager()
    {
        return false;
    }
    

    /**
     * Setup in the new Game
     */
    public void onClickNext()
    {
        GameManager.currentGame = new Game(country);
        T20Analytics.logLeguePick(country);
        Scene.loadAdditive(Scene.SELECT_TEAM);
    }

    public void onClickBack()
    {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart()
    {
        if (shouldShow)
        {
            // Cleared before returning true, so later visits skip the overlay.
            shouldShow = false;
            return true;
        }

        return false;
    }

    protected override String getAssistantOverlayText()
    {
        return Assistant.LEAGUE;
    }
}
