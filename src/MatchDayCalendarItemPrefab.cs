/*
 * Fills a calendar entry for one match day, showing the date, the home team's location as the
 * stadium, the opponent of the user team and HOME or AWAY. Banners, the arrow and the click
 * handler are reset first, so the entry starts from a neutral state. The player's next game only
 * gets its banner. A played match with a stored scorecard swaps the HOME/AWAY label for a WIN,
 * LOSS or TIE banner and becomes clickable to open that scorecard.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchDayCalendarItemPrefab : CalendarItemPrefab
{
    public Text teamAgainst;
    public Text type;
    public Text stadium;
    public Image underlay;
    public Image logo;
    public Button underlayButton;
    public GameObject banner;
    public Text date;
    public Button scorecardViewArrow;
    public GameObject clBanner;
    public Image resultBanner;
    public Text resultText;

    private MatchDayCalendarItem item;
    private Season season;
    
    public void Initialize(MatchDayCalendarItem item, Season season)
    {
        this.item = item;
        this.season = season;

        date.text = item.dateTime.ToString("MMM dd");

        banner.SetActive(false);
        resultBanner.gameObject.SetActive(false);
        type.gameObject.SetActive(true);
        stadium.text = item.homeTeam.location.name;

        if (item.homeTeam.isUserTeam())
        {
            teamAgainst.text = item.awayTeam.name + "";
            type.text = "HOME";
            logo.sprite = item.awayTeam.sprite;
        }
        else
        {
            teamAgainst.text = item.homeTeam.name + "";
            type.text = "AWAY";
            logo.sprite = item.homeTeam.sprite;
        }

        // The Champions League banner is only ever hidden here, so in Champions League divisions
        // it keeps whatever state the prefab gives it.
        if (!season.division.isChampionsLeague())
        {
            clBanner.SetActive(false);
        }

        scorecardViewArrow.gameObject.SetActive(false);
        // Clearing listeners before one might be added keeps repeated Initialize calls from
        // stacking viewScorecard handlers.
        underlayButton.onClick.RemoveAllListeners();
        underlayButton.enabled = false;

        // The items are compared by reference, so the banner shows only when the season returns
        // this same item object.
        CalendarItem nextGame = season.getPlayerNextGame();
        if (nextGame == item)
        {
            banner.SetActive(true);
            return;
        }
        
        Scorecard scorecard = season.getScorecardForMatchDay(item.matchNumber);
        if (scorecard == null)
            return;


        type.gameObject.SetActive(false);
        scorecardViewArrow.gameObject.SetActive(true);
        underlayButton.onClick.AddListener(() => viewScorecard());
        underlayButton.enabled = true;
        resultBanner.gameObject.SetActive(true);


        Team winner = scorecard.getWinningTeam();

        // A null winner is shown as a tie, and the result banner keeps whatever colour it already
        // had.
        if (winner == null)
        {
            resultText.text = "TIE";
        }
        else if (winner.isUserTeam())
        {
            resultText.text = "WIN";
            resultBanner.color = T20Color.LIST_BACKGROUND_GREEN.color;
        }
        else
        {
            resultText.text = "LOSS";
            resultBanner.color = T20Color.LIST_BACKGROUND_RED.color;
        }
    }

    public void viewScorecard()
    {
        // Looks the scorecard up again by match number at click time instead of keeping the one
        // found during Initialize.
        Scorecard scorecard = season.getScorecardForMatchDay(item.matchNumber);
        loadScorecard(Scene.CALENDAR, "Back", scorecard);
    }
}
