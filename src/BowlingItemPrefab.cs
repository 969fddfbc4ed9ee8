/*
 * Fills one bowling row of the scorecard from a Bowler, writing runs conceded, wickets taken, the
 * bowler's name and the overs-bowled string the Bowler formats.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingItemPrefab : MonoBehaviour {

	public Text wicketsTaken;
	public Text runsConceded;
	public Text oversBowled;
	public Text bowlerName;



	public void Initialize(Bowler bowler)
	{
		runsConceded.text = bowler.getRunsConceded().ToString();
		wicketsTaken.text = bowler.getWicketsTaken().ToString();
		bowlerName.text = bowler.player.name;
		oversBowled.text = bowler.getOversBowledString();
	}
}
