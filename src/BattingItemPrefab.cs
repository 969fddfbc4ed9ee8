/*
 * Fills one scorecard batting row from a Batter: name, runs and balls, the dismissal text, and
 * fours and sixes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattingItemPrefab : MonoBehaviour {

    public Text playerName;
    public Text wicketReason;
    public Text runsScored;
    public Text fours;
    public Text sixes;
    public Text ballsFaced;
    public Image background;

    public void Initialize(Batter item)
    {
        playerName.text = item.getDisplayName();

        // Batters who have not come in show blank runs and balls instead of zeros, but fours and
        // sixes below are still written for them.
        if (item.status == Batter.BattingStatus.NOT_BATTING)
        {
            runsScored.text = string.Empty;
            ballsFaced.text = string.Empty;
        }
        else
        {
            runsScored.text = item.runsScored.ToString();
            ballsFaced.text = item.ballsFaced.ToString();
        }

        // With no wicket recorded, the dismissal column reads "not out".
        if(item.wicketTaken != null)
        {
            wicketReason.text = item.wicketTaken.generateReasonString();
        }else
        {
            wicketReason.text = "not out";
        }

        fours.text = item.fours.ToString();
        sixes.text = item.sixes.ToString();
    }

}
