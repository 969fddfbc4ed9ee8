/*
 * Lists the batters who have not batted yet as comma-separated names.
 */
using UnityEngine;
using UnityEngine.UI;

public class YetToBatPrefab : MonoBehaviour
{

    public Text yetToBat;

    public void Initialize(Inning inning)
    {
        yetToBat.text = string.Empty;
        foreach(Batter batter in inning.battingEleven)
        {
            if(batter.status == Batter.BattingStatus.NOT_BATTING)
            {
                yetToBat.text += batter.batsman.name + ", ";
            }
        }

        // Trims the trailing separator, so "A, B, " becomes "A, B"; with nobody waiting, the text
        // stays empty.
        yetToBat.text = yetToBat.text.TrimEnd(new char[] { ',',' ' });
    }
}
