/*
 * Summarises one season for the player's team: year, division, games played, won and lost,
 * finishing position with its suffix and trophy, and an in-progress marker. Clicking the item
 * opens that season's standings.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonViewItemPrefab : ProjectBaseBehavior {

	public Text seasonYear;
	public Text division;
	public Text position;
	public Text positionSuperScript;
	public GameObject inProgress;
	public Image trophy;

	public Text gamesPlayed;
	public Text gamesWon;
	public Text gamesLost;

	private Season season;

	public void Initialize(Season season)
	{

		this.season = season;

		seasonYear.text = season.year.ToString ();
		division.text = season.division.printableDivsionTitle;

		gamesPlayed.text = season.getGamesPlayedBy(game.playerTeam).ToString();
		gamesWon.text = season.getGamesWonFor(game.playerTeam).ToString();
		gamesLost.text = season.getGamesLostFor (game.playerTeam).ToString();

		// Position is the team's 1-based rank in the points-sorted list; if the team is absent,
		// IndexOf returns -1 and the position becomes 0.
		int userPosition = season.getTeamsSortedByPoints().IndexOf(game.playerTeam) + 1;

		position.text = userPosition.ToString ();
		// Suffixes are st, nd and rd for 1, 2 and 3, and th for every other value.
		switch(userPosition){
		case 1:
			positionSuperScript.text = "st";
			break;
		case 2:
			positionSuperScript.text = "nd";
			break;
		case 3:
			positionSuperScript.text = "rd";
			break;
		default:
			positionSuperScript.text = "th";
			break;
		}

		trophy.sprite = getTrophyForPositon (userPosition);

		// The in-progress marker is only ever hidden here, never shown, so while the season runs
		// it keeps whatever state the prefab starts with.
		if (season.isEndOfSeason ()) {
			inProgress.SetActive(false);
		}
	}

	/// <summary>
	/// First place gets gold, second silver, and every other position, including 0, bronze;
	/// TrophyPrefab reuses this choice.
	/// </summary>
	public static Sprite getTrophyForPositon(int position)
	{
		switch(position){
		case 1:
			return Prefabs.loadSprite("trophies/gold");
		case 2:
			return Prefabs.loadSprite("trophies/silver");
		default :
			return Prefabs.loadSprite("trophies/bronze");
		}
	}

	public void onClick()
	{
		loadStandings(season);
	}
}
