/*
 * Writes the innings header as team name, runs " / " wickets, then the overs string the Inning
 * formats, for example "Lions 120 / 4 " followed by the overs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattingItemTitlePrefab : MonoBehaviour
{

    public Text battingSummary;

    public void Initialize(Inning inning)
    {
        battingSummary.text = inning.battingTeam.name + " " + inning.runsScored + " / " + inning.wickets + " " + inning.getOversReadable();
    }
}
