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
            if(batter.status == BatterStatus.YET_TO_BAT)
            {
                yetToBat.text += batter.batsman.name + ", ";
            }
        }

        yetToBat.text = yetToBat.text.TrimEnd(new char[] { ',',' ' });
    }
}
