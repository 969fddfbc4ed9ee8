/*
 * Shows a match scorecard one innings at a time from the static scorecardToLoad, with both logos
 * and a fading summary that adds the man of the match once the match has ended. Each innings load
 * clears the list and adds batting rows, a yet-to-bat row when not all out, and bowling rows for
 * bowlers who bowled. The static fields must be set before the scene starts; onClickBack passes
 * the user team's skill gains and injuries on when returning to attribute growth.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScorecardScene : SceneBaseBehavior, BackButtonInterface
{
    // Static
    public RectTransform content;
    public static Scorecard scorecardToLoad;
    public static Scene sceneToReturnTo;
    public static string backButtonTitle;  

    // UI Elements
    public GameObject summary;
    public Image team1Logo;
    public Image team2Logo;

    public Button secondInningButton;
    public Text nextOrBackText;

    void Start ()
    {
        loadFirstInnings ();
        // With no second inning the button to view it is disabled.
        if (scorecardToLoad.secondInning == null) {
            secondInningButton.interactable = false;		
        }
        nextOrBackText.text = backButtonTitle;

        this.team1Logo.sprite = scorecardToLoad.teamBattingFirst.sprite;
        this.team2Logo.sprite = scorecardToLoad.teamBattingSecond.sprite;

        string summaryText = scorecardToLoad.getMatchSummary ();
        MultiTextFadeablePrefab motmText = summary.GetComponentInChildren<MultiTextFadeablePrefab> ();
        List<string> summaryStrings = new List <string> ();
        summaryStrings.Add (summaryText);

        if (scorecardToLoad.isEndOfMatch ()) {
            // Only an ended match adds the man-of-the-match line to the fading texts.
            summaryStrings.Add ("Man of the match: " + scorecardToLoad.MOTM.name);
        }
        motmText.setStringsToUse (summaryStrings);
    }

    /**
	 * Loads the listview with Batting information
	 */

    private void loadBatting (Inning innings, Team team)
    {
        GameObject item = Instantiate (Prefabs.load ("prefabs/scorecard/batting_item_title")) as GameObject;
        item.transform.SetParent (content.transform);
        item.transform.localScale = Vector2.one;
        BattingItemTitlePrefab prefab = item.GetComponent<BattingItemTitlePrefab> ();
        prefab.Initialize (innings);

        // Rows cover the dismissed batsmen plus the two at the crease, capped at 11; e.g. 3
        // wickets gives 5 rows and 10 wickets gives 11.
        for (int i = 0; i < Mathf.Min (innings.wickets + 2, 11); i++) {
            item = Instantiate (Prefabs.load ("prefabs/scorecard/batting_item")) as GameObject;
            item.transform.SetParent (content.transform);
            item.transform.localScale = Vector2.one;
            item.GetComponent<BattingItemPrefab> ().Initialize (innings.battingEleven [i]);
        }

        // Yet to bat
        if (innings.wickets != 10) {
            // Only added when the side is not all out at 10 wickets.
            item = Instantiate (Prefabs.load ("prefabs/scorecard/yet_to_bat")) as GameObject;
            item.transform.SetParent (content.transform);
            item.transform.localScale = Vector2.one;
            item.GetComponent<YetToBatPrefab> ().Initialize (innings);
        }
    }

    /**
	 * Loads the list view with bowling information
	 */
    private void loadBowling (Inning innings, Team team)
    {	
	
        // Add the heading
        GameObject item = Instantiate (Prefabs.load ("prefabs/scorecard/bowling_item_title")) as GameObject;
        item.transform.SetParent (content.transform);
        item.transform.localScale = Vector2.one;
		
        // loop through the rest
        for (int i = 0; i < 11; i++) {
            // Bowlers with no overs are skipped; all 11 entries of bowlingEleven are read.
            if (innings.bowlingEleven [i].overs.Count == 0) {
                continue;
            }
            item = Instantiate (Prefabs.load ("prefabs/scorecard/bowling_item")) as GameObject;
            item.transform.SetParent (content.transform);
            item.transform.localScale = Vector2.one;
            BowlingItemPrefab prefab = item.GetComponent<BowlingItemPrefab> ();
            prefab.Initialize (innings.bowlingEleven [i]);
        }
    }

    public void loadFirstInnings ()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
        // and the rows added afterwards are not removed.
        for (int i = 0; i < content.childCount; i++) {
            Destroy (content.GetChild (i).gameObject);
        }
        loadBatting (scorecardToLoad.firstInning, scorecardToLoad.teamBattingFirst);
        loadBowling (scorecardToLoad.firstInning, scorecardToLoad.teamBattingFirst);
    }

    public void loadSecondInnings ()
    {
        // Same clearing as loadFirstInnings.
        for (int i = 0; i < content.childCount; i++) {
            Destroy (content.GetChild (i).gameObject);
        }
        loadBatting (scorecardToLoad.secondInning, scorecardToLoad.teamBattingSecond);
        loadBowling (scorecardToLoad.secondInning, scorecardToLoad.teamBattingSecond);
    }

    public void onClickBack ()
    {
        // The user team is taken as batting first when isUserTeam holds for that side, otherwise
        // as batting second.
        if (sceneToReturnTo == Scene.ATTRIBUTE_GROWTH) {
            if (scorecardToLoad.teamBattingFirst.isUserTeam ()) {
                AttributeGrowthScene.skills = scorecardToLoad.teamBattingFirstSkillGain;	
            } else {
                AttributeGrowthScene.skills = scorecardToLoad.teamBattingSecondSkillGain;
            }
            AttributeGrowthScene.playersInjured = scorecardToLoad.playersInjured;
        }
        Scene.load (sceneToReturnTo);
    }
}
