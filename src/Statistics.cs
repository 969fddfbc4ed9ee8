/*
 * Season statistics screen with two tabs: batting, by most runs, and bowling, by most wickets.
 * Each tab clears the list, adds a title row, then adds one row per player from
 * StatisticsGenerator until the first player with zero. Rows for the user's players are tinted
 * with their team colour at 0.2 alpha. Start shows a notice when no scorecards exist, but it still
 * builds the batting list under that notice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : SceneBaseBehavior, BackButtonInterface
{
    public RectTransform content;

    /// <summary>
    /// Records which tab is showing; each loader sets it.
    /// </summary>
    private bool battingLoaded;

    public void Start()
    {
        if (GameManager.currentSeason.scorecards.Count == 0)
        {
            // The notice's callback goes back to the main menu.
            NoticeOverlay.load(canvas, "No Statistics Available", "It looks like you haven't played any games yet!",
                loadMainMenu);
        }

        loadBatting();
    }

    public void loadBatting()
    {
        clearView();
        battingLoaded = true;
        
        var prefab = Instantiate(Prefabs.load("prefabs/statistics/statistics_bat_title")) as GameObject;
        prefab.transform.SetParent(content.transform);
        prefab.transform.localScale = Vector2.one;
        foreach (var item in StatisticsGenerator.generateMostRunsScoredStats(GameManager.currentSeason))
        {
            // This is a break, not a continue, so every entry after the first zero is skipped.
            // That matches a list ordered from the most runs down.
            if (item.runsScored == 0)
                break;

            prefab = Instantiate(Prefabs.load("prefabs/statistics/statistics_bat_runs")) as GameObject;
            prefab.transform.SetParent(content.transform);
            prefab.transform.localScale = Vector2.one;
            var statsPrefab = prefab.GetComponent<StatisticsBatRunsPrefab>();
            if (item.player.isUserTeamPlayer())
            {
                var color = item.player.team.color.color;
                // An alpha of 0.2 gives a faint highlight behind the user's own players.
                color.a = 0.2f;
                statsPrefab.Initialize(item, color);
            }
            else
            {
                statsPrefab.Initialize(item);
            }
        }
    }

    public void loadBowling()
    {
        clearView();
        battingLoaded = false;

        var prefab = Instantiate(Prefabs.load("prefabs/statistics/statistics_bowl_title")) as GameObject;
        prefab.transform.SetParent(content.transform);
        prefab.transform.localScale = Vector2.one;
        foreach (var item in StatisticsGenerator.generateMostWicketsTaken(game.currentSeason))
        {
            // As in batting, the first player with zero wickets ends the list.
            if (item.wicketsTaken == 0)
                break;
            
            prefab = Instantiate(Prefabs.load("prefabs/statistics/statistics_bowl_wickets")) as GameObject;
            prefab.transform.SetParent(content.transform);
            prefab.transform.localScale = Vector2.one;
            var statsPrefab = prefab.GetComponent<StatisticsBowlWicketsPrefab>();
            if (item.player.isUserTeamPlayer())
            {
                var color = item.player.team.color.color;
                color.a = 0.2f;
                statsPrefab.Initialize(item, color);
            }
            else
            {
                statsPrefab.Initialize(item);
            }
        }
    }

    private void clearView()
    {
        // Destroy takes effect at the end of the frame, so the new rows are added while the old
        // children are still attached.
        foreach (Transform child in content.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    public void onClickBack()
    {
        unloadActiveScene();
    }
}
