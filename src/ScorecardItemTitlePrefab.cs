/*
 * Labels a scorecard section with the given team's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorecardItemTitlePrefab : MonoBehaviour {

    public Text teamName;

    public void Initialize(Team team)
    {
        teamName.text = team.name;
    }

}
