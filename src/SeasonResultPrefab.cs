/*
 * Shows a season's outcome banner: promoted() shows PROMOTION on green, and relegated() shows
 * RELEGATION on light red.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonResultPrefab : MonoBehaviour {

	public Text result;
	public Image background;

	public void promoted()
	{
		result.text = "PROMOTION";
		background.color = T20Color.LIST_BACKGROUND_GREEN.color;
	}

	public void relegated()
	{
		result.text = "RELEGATION";
		background.color = T20Color.LIGHT_RED.color;
	}
}
