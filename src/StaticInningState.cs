/*
 * Holds the two current batters and their field setups in static fields shared across the program.
 * Swapping strike exchanges both pairs, then tells each batter its new role.
 */
using UnityEngine;

public class StaticInningState
{
	public static Batter onStrike;
	public static Batter offStrike;
	
	public static FieldSetup onStrikeField;
	public static FieldSetup offStrikeField;
	
	public static void switchBatsmen()
	{
		Batter _battingOnStrike = onStrike;
		onStrike = offStrike;
		offStrike = _battingOnStrike;
		
		FieldSetup onStrikeFS = onStrikeField;
		onStrikeField = offStrikeField;
		offStrikeField = onStrikeFS;
		
		// Runs after both swaps, so each batter is told the role it now holds.
		onStrike.onStrike();
		offStrike.offStrike();
	}
}
