/*
 * Builds the pre-match screen for the user's next calendar game: match number, the home team's
 * country map, both logos, recent form, weather and pitch. From here the user can open either
 * side's roster, go on to lineup selection once a sponsor is signed, or go back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/**
 * Preview conditions and chose lineup
 */ 
public class Preview : SceneBaseBehavior,BackButtonInterface
{
    public Text matchDayText;
    public Image team1Logo;
    public Image team2Logo;
    private Team team1;//home team or starting team
    private Team team2;//away team
    public FormPrefab form1;
    public FormPrefab form2;
    public AustraliaMap aussieMap;
    public IndiaMap indiaMap;
    public EnglandMap englandMap;
    private MatchDayCalendarItem item;

    public Text pitchConditionsText;
    public Text idealForText;

    public GameObject sun;
    public GameObject clouds;
    public Text temperature;

    // Use this for initialization
    void Start ()
    {
        item = GameManager.currentSeason.getPlayerNextGame ();
        // matchNumber is zero-based for display, e.g. 0 shows Match Day 1.
        matchDayText.text = "Match Day " + (item.matchNumber + 1);
        // All maps are hidden first so only the home country's map stays visible.
        aussieMap.gameObject.SetActive (false);
        englandMap.gameObject.SetActive (false);
        indiaMap.gameObject.SetActive (false);
        if (item.homeTeam.country.Equals (Country.AUSTRALIA)) {
            aussieMap.Initialize (item.homeTeam.location);
            aussieMap.gameObject.SetActive (true);
        } else if (item.homeTeam.country.Equals (Country.ENGLAND)) {
            englandMap.Initialize (item.homeTeam.location);
            englandMap.gameObject.SetActive (true);

        } else if (item.homeTeam.country.Equals (Country.INDIA)) {
            indiaMap.Initialize (item.homeTeam.location);
            indiaMap.gameObject.SetActive (true);

        } else {
            // A home country other than these three has no map and aborts Start.
            throw new UnexpectedSwitchCaseException ();
        }

        this.team1 = item.homeTeam;
        this.team2 = item.awayTeam;

        this.team1Logo.sprite = item.homeTeam.sprite;
        this.team2Logo.sprite = item.awayTeam.sprite;
        // Form panels are hidden for round 1 and filled from the current season in any later
        // round.
        if (GameManager.currentSeason.nextRoundNumber == 1) {
            form1.gameObject.SetActive (false);
            form2.gameObject.SetActive (false);
        } else {
            form1.Initialize (GameManager.currentSeason, team1);
            form2.Initialize (GameManager.currentSeason, team2);

        }

        // Conditions are generated only when missing and stored on the calendar item, so later
        // readers of the same item see the same weather and pitch.
        if (item.weatherConditions == null) {
            item.weatherConditions = WeatherConditions.generateRandomWeatherConditions ();
        }
        if (item.pitchConditions == null) {
            item.pitchConditions = PitchConditions.generateRandomGroundConditions ();
        }
        temperature.text = utils.getWeatherForDisplay (item.weatherConditions.temperature);

        // Exactly one of sun or clouds is hidden, depending on isSunny.
        if (item.weatherConditions.isSunny ()) {
            clouds.SetActive (false);	
        } else {
            sun.SetActive (false);	
        }

        this.pitchConditionsText.text = item.pitchConditions.type;
        this.idealForText.text = item.getIdealConditions ();

    }

    public void onClickTeam1Lineup ()
    {
        loadRoster (team1);
    }

    public void onClickTeam2Lineup ()
    {
        loadRoster (team2);
    }

    public void onClickSelectLineup ()
    {
        // Lineup selection is blocked with an overlay until a sponsor is signed.
        if (game.sponsor == null) {
            NoSponsorsOverlay.load (canvas);
        } else {
            loadPreviewSelectLineup (item);

        }
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }

}
