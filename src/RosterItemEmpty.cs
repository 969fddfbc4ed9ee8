/*
 * Empty roster slot whose click opens the market to find a player.
 */
using UnityEngine;
using UnityEngine.UI;

public class RosterItemEmpty : ProjectBaseBehavior {

	public void onClickFindPlayer ()
	{
		loadMarket();
	}
}
