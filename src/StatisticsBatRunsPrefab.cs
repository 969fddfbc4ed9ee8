/*
 * Shows one batter in the statistics table with runs and balls faced, tints the logo in the team
 * colour, and opens that player's page on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatisticsBatRunsPrefab : ProjectBaseBehavior {

	public Text playerName;
	public Text runsScored;
	public Text ballsFaced;
	public Image logo;
	public Image background;

	private Player player;

	public void Initialize(StatisticsGenerator.BattingStatItem battingStatsItem)
	{
		player = battingStatsItem.player;
		// Players with no team leave the logo at its existing colour.
		if (battingStatsItem.player.team != null) {
			logo.color = battingStatsItem.player.team.color.color;
		}
		playerName.text = battingStatsItem.player.name;
		runsScored.text = battingStatsItem.runsScored.ToString ();
		ballsFaced.text = battingStatsItem.ballsFaced.ToString ();
	}

	/// <summary>
	/// Same as the overload above plus a row background colour; without this overload the
	/// background stays as set in the prefab.
	/// </summary>
	public void Initialize(StatisticsGenerator.BattingStatItem battingStatsItem, Color backgroundColor)
	{
		player = battingStatsItem.player;
		if (battingStatsItem.player.team != null) {
			logo.color = battingStatsItem.player.team.color.color;
		}
		playerName.text = battingStatsItem.player.name;
		runsScored.text = battingStatsItem.runsScored.ToString ();
		ballsFaced.text = battingStatsItem.ballsFaced.ToString ();
		background.color = backgroundColor;
	}

	public void onClick()
	{
		loadPlayerView (player);
	}
}
