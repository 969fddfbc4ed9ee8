/*
 * Fills the calendar list with the user team's match days, then with players planning to retire.
 * It adds one row every 0.03 seconds so the list appears gradually. When the current season is a
 * Champions League, the previous season's calendar is listed first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CalendarScene : SceneBaseBehavior, BackButtonInterface {
    public RectTransform content;
    public Text year;
    
    /// <summary>
    /// Unity runs a Start that returns IEnumerator as a coroutine, which allows the waits between
    /// rows.
    /// </summary>
    IEnumerator Start () {
        year.text = GameManager.currentSeason.year.ToString();
            
        if (GameManager.currentSeason.division.isChampionsLeague()) {
            // Count - 2 is the second-to-last recorded season, so this branch needs at least two
            // seasons in the list.
            Season previousSeason = GameManager.seasons[GameManager.seasons.Count - 2];
            foreach(MatchDayCalendarItem item in previousSeason.getPlayerCalendar(game.playerTeam)) {
                GameObject instantiatedObject = Instantiate(Prefabs.load("prefabs/calendar/match_day_calendar_item")) as GameObject;
                instantiatedObject.transform.SetParent(content.transform);
                instantiatedObject.transform.localScale = Vector2.one;
                instantiatedObject.GetComponent<MatchDayCalendarItemPrefab>().Initialize(item, previousSeason);
           
                yield return new WaitForSeconds(0.03f);
            }
        }

        foreach(MatchDayCalendarItem item in GameManager.currentSeason.getPlayerCalendar(game.playerTeam)) {
            GameObject instantiatedObject = Instantiate(Prefabs.load("prefabs/calendar/match_day_calendar_item")) as GameObject;
            instantiatedObject.transform.SetParent(content.transform);
            instantiatedObject.transform.localScale = Vector2.one;
            instantiatedObject.GetComponent<MatchDayCalendarItemPrefab>().Initialize(item, GameManager.currentSeason);
         
            yield return new WaitForSeconds(0.03f);
        }

        foreach(Player player in game.playerTeam.players) {
            // Only players flagged to retire at the end of the season get a row.
            if (player.isPlanningToRetireAtEndOfSeason) {
                GameObject instantiatedObject = Instantiate(Prefabs.load("prefabs/calendar/player_retiring_calendar_item")) as GameObject;
                instantiatedObject.transform.SetParent(content.transform);
                instantiatedObject.transform.localScale = Vector2.one;
                instantiatedObject.GetComponent<PlayerRetiringCalendarItemPrefab>().Initialize(player);
                yield return new WaitForSeconds(0.03f);
            }
        }
    }

    /// <summary>
    /// Opting in here makes the base class show the calendar assistant text the first time this
    /// scene appears in a game.
    /// </summary>
    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.CALENDAR;
    }

    public void onClickBack() {
        loadMainMenu();
    }
}
