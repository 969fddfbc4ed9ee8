/*
 * Shows one bowler in the statistics table with wickets taken, tints the logo in the team colour,
 * and opens that player's page on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatisticsBowlWicketsPrefab : ProjectBaseBehavior {

	public Text playerName;
	public Text wickets;
	public Image logo;
	public Image background;

	private Player player;

	public void Initialize(StatisticsGenerator.BowlingStatItem bowlingStatsItem, Color backgroundColor)
	{
		player = bowlingStatsItem.player;
		// Players with no team leave the logo at its existing colour.
		if (bowlingStatsItem.player.team != null) {
			logo.color = bowlingStatsItem.player.team.color.color;
		}
		playerName.text = bowlingStatsItem.player.name;
		wickets.text = bowlingStatsItem.wicketsTaken.ToString ();
		background.color = backgroundColor;
	}

	/// <summary>
	/// Same as the overload above minus the background colour, which then stays as set in the
	/// prefab.
	/// </summary>
	public void Initialize(StatisticsGenerator.BowlingStatItem bowlingStatsItem)
	{
		player = bowlingStatsItem.player;
		if (bowlingStatsItem.player.team != null) {
			logo.color = bowlingStatsItem.player.team.color.color;
		}
		playerName.text = bowlingStatsItem.player.name;
		wickets.text = bowlingStatsItem.wicketsTaken.ToString ();
	}

	public void onClick()
	{
		loadPlayerView (player);
	}
}
