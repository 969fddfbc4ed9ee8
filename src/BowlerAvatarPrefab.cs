/*
 * Fills a bowler's card by first setting the shared player fields through the base Initialize,
 * then each bowling text field the prefab has assigned, skipping any left null. The overs and
 * wickets come from the Bowler's own getters, and the economy is worked out here from runs
 * conceded against legal balls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BowlerAvatarPrefab : PlayerAvatarPrefab
{
    public Text overs;
    public Text wickets;
    public Text econ;
    public Text style;
    public Text handedNess;
    public Text bowlerType;

    public void Initialize(Bowler  bowler)
    {
        Initialize(bowler.player);
        if (bowlerType != null)
            bowlerType.text = bowler.player.bowlerType.description;
        if (overs != null)
            overs.text = bowler.getOversBowledString();
        if (handedNess != null)
            handedNess.text = bowler.player.bowlerType.handedness == Handedness.RIGHT ? "Right Arm" : "Left Arm";
        if (style != null)
            style.text = bowler.player.bowlerType.style.desc;
        if (econ != null)
        {
            // Runs per over of six balls; blank before his first ball, as the overs are.
            int balls = bowler.overs.Sum(over => over.numBallsBowledExcludeExtras());
            // Worked example: 30 runs conceded off 18 legal balls gives 30 * 6 / 18 = 10.0, shown
            // with one decimal place.
            econ.text = balls == 0 ? string.Empty : string.Format("{0:0.0}", bowler.getRunsConceded() * 6f / balls);
        }
        if (wickets != null)
            wickets.text = bowler.getWicketsTaken() + "";

    }
}
