using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one standings row from counts the caller computes, plus the team's logo and its recent
/// form.
/// </summary>
public class StandingsTeamItem : MonoBehaviour {

	public Text position;
	public Text teamName;
	public Text played;
	public Text won;
	public Text lost;
	public Text tie;
	public Text pts;
	public Image logo;
	public FormPrefab form;

	public void Initialize(Season season, Team team, int leaguePosition, int gamesPlayed, int gamesWon, int gamesLost, int gamesTied){
		teamName.text = team.name;
		position.text = leaguePosition.ToString();
		played.text = gamesPlayed.ToString ();
		won.text = gamesWon.ToString ();
		lost.text = gamesLost.ToString ();
		tie.text = gamesTied.ToString ();
		logo.sprite = team.sprite;
		form.Initialize(season,team);
		// Points are three per win and one per tie, and losses score nothing: 5 wins and 2 ties
		// give 17.
		pts.text = (gamesWon * 3 + gamesTied).ToString();
	}

}
