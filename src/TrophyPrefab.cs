/*
 * At start, shows the user team's current league position with its suffix and the matching trophy,
 * using SeasonViewItemPrefab's trophy choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrophyPrefab : MonoBehaviour {

	public Text position;
	public Text positionSuperScript;
	public Image trophy;
	
	private void Start () {
		
		int userPosition = GameManager.currentSeason.getUserTeamLeaguePosition ();
		trophy.sprite = SeasonViewItemPrefab.getTrophyForPositon(userPosition);

		position.text = userPosition.ToString ();
		// Same suffix rule as SeasonViewItemPrefab: st, nd and rd for 1 to 3, th otherwise.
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
	}
}
