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

    /// <summary>
    /// Every label is optional; a null field is skipped so one script serves layouts that show only
    /// some of these stats.
    /// </summary>
    public void Initialize(Bowler  bowler)
    {
        Initialize(bowler.player);
        if (bowlerType != null)
            bowlerType.text = bowler.player.bowlerType.description;
        if (overs != null)
            overs.text = bowler.getOversBowledString();
        if (handedNess != null)
            handedNess.text = bowler.player.bowlerType.description;
        if (style != null)
            style.text = bowler.player.bowlerType.ToString();
        if (econ != null)
            econ.text = bowler.getRunsConceded() + "";
        if (wickets != null)
            wickets.text = bowler.getWicketsTaken() + "";

    }
}
