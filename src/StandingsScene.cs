/*
 * Builds the league table for one season, passed in through the static seasonToLoad, which falls
 * back to the current season in debugInit. Teams are listed in points order, one row each with
 * games played, won, lost and tied. Marker rows are inserted into the list: in a second division,
 * a promotion row after the leader; in a first division, one row after second place and a
 * relegation row after the second-to-last team. The division button is hidden for any season other
 * than the current one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StandingsScene : SceneBaseBehavior, BackButtonInterface
{
    
    public RectTransform content;
    public Text year;
    public SButton divisionButton;

    /// <summary>
    /// Static, so the value is read across scene loads; debugInit fills it only when it is null.
    /// </summary>
    public static Season seasonToLoad;

    protected override void debugInit()
    {
        if (seasonToLoad == null)
            seasonToLoad = game.currentSeason;
    }
    
    void Start()
    {
        // Compares references, so only the exact current season object keeps the division button.
        if (seasonToLoad != game.currentSeason)
            divisionButton.gameObject.SetActive(false);

        loadLeagueTable(seasonToLoad);
        year.text = seasonToLoad.year + ": " + seasonToLoad.division.printableDivsionTitle;
    }
    
    private void loadLeagueTable(Season season)
    {
        var teams = season.getTeamsSortedByPoints();
        for (int pos = 0; pos < teams.Count; pos++)
        {
            var team = teams[pos];
            var prefab = Instantiate(Prefabs.load("prefabs/standings/standings_team_item")) as GameObject;
            // SetParent keeps the world transform by default, which is why the scale is reset to
            // one on the next line.
            prefab.transform.SetParent(content.transform);
            prefab.transform.localScale = Vector2.one;
            var item = prefab.GetComponent<StandingsTeamItem>();
            // Positions are 1-based, so the top team shows as 1.
            item.Initialize(season, team, pos + 1, season.getGamesPlayedBy(team), season.getGamesWonFor(team), season.getGamesLostFor(team), season.getGamesTiedFor(team));

            if (pos == 0 && season.division.isSecondDivision())
            {
                prefab = Instantiate(Prefabs.load("prefabs/standings/standings_promotion")) as GameObject;
                prefab.transform.SetParent(content.transform);
                prefab.transform.localScale = Vector2.one;
            }
            
            if (pos == 1 && season.division.isFirstDivision())
            {
                prefab = Instantiate(Prefabs.load("prefabs/standings/standings_cl")) as GameObject;
                prefab.transform.SetParent(content.transform);
                prefab.transform.localScale = Vector2.one;
            }
            
            // With 10 teams this fires at index 8, so the relegation row sits between the ninth
            // and the last team.
            if (pos == teams.Count - 2 && season.division.isFirstDivision())
            {
                prefab = Instantiate(Prefabs.load("prefabs/standings/standings_relegation")) as GameObject;
                prefab.transform.SetParent(content.transform);
                prefab.transform.localScale = Vector2.one;
            }
        }
    }

    protected override bool shouldShowAssistantOverlayOnStart()
    {
        return true;
    }

    protected override String getAssistantOverlayText()
    {
        return Assistant.STANDINGS;
    }

    public void onClickBack()
    {
        unloadActiveScene();
    }
}
