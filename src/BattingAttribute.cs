/*
 * Defines a fixed set of batting traits as shared instances and turns the trait a player holds
 * into small integer adjustments for the current innings. Both public modifiers start from the
 * same common sum, which looks at the current bowler's style, whether this is the first innings,
 * and the trait itself. The aggression modifier then adds a further bonus for the big-hitter
 * trait. A random trait, or the regular one, can be drawn for a new player.
 */
using System;
using UnityEngine;

[Serializable]
public class BattingAttribute : PlayerAttribute
{
	public static BattingAttribute BIG_HITTER =  new BattingAttribute("Big Hitter");
	public static BattingAttribute FINDS_THE_GAPS = new BattingAttribute("Finds the gaps");
	public static BattingAttribute QUICK_BETWEEN_WICKETS = new BattingAttribute("Quick between wickets");
	public static BattingAttribute SPECIALIST_CHASING = new BattingAttribute("Specialist chasing");
	
	public static BattingAttribute THRIVES_AGAINST_SPIN = new BattingAttribute("Thrives against spin bowling");
	public static BattingAttribute THRIVES_AGAINST_SEAM = new BattingAttribute("Thrives against seam bowling");
	
	public static BattingAttribute FLAT_TRACK_BULLY = new BattingAttribute("Flat track bully");
	
	public static BattingAttribute POOR_AGAINST_SPIN = new BattingAttribute("Poor against spin bowling");
	public static BattingAttribute POOR_AGAINST_SEAM = new BattingAttribute("Poor against seam bowling");
	
	
	public BattingAttribute(string attr) : base(attr)
	{
	}
	
	/// <summary>
	/// Uses only the shared adjustments; for example, Thrives against seam bowling facing a seam
	/// bowler gives 1, and Big Hitter gives 0 here.
	/// </summary>
	public int getConsistencyModifier(Inning innings)
	{
		return getCommonModifiers(innings);
	}
	
	public int getAggressionModifier(Inning innings)
	{
		int result = getCommonModifiers(innings);
 		// Compares by reference, while getCommonModifiers compares labels through Equals; both
 		// match the shared instance.
 		if(this == BIG_HITTER)
		{
			result += 2;
		}
		return result;
	}
	
	private int getCommonModifiers(Inning innings)
	{
		int result = 0;
		
		// Reads the current bowler of the innings, so a bowler must already be set when this runs.
		BowlingStyle bowlingStyle = innings.getCurrentBowler().player.bowlerType.style;
		if(bowlingStyle.isSeam())
		{
			if(Equals(THRIVES_AGAINST_SEAM))
			{
				result++;
			}
			if(Equals(POOR_AGAINST_SEAM))
			{
				result--;
			}
		}
		if(bowlingStyle.isSpin())
		{
			if(Equals(THRIVES_AGAINST_SPIN))
			{
				result++;
			}
			if(Equals(POOR_AGAINST_SPIN))
			{
				result--;
			}
		}
		
		// The chasing bonus applies only outside the first innings.
		if(!innings.isFirstInning() && Equals(SPECIALIST_CHASING))
		{
			result += 1;
		}
		
		// Flat track bully matches no branch here or in the aggression bonus, so it adds 0.
		if(Equals(FINDS_THE_GAPS) || Equals(QUICK_BETWEEN_WICKETS))
		{
			result++;
		}
		
		return result;
	}
	
	public static PlayerAttribute getRandomBattingAttribute()
	{
		// The integer Range excludes its upper bound and gives 0–9. Each of the nine traits has a
		// 1 in 10 chance, and 9 falls to the default REGULAR, which is why the return type is the
		// base class.
		switch(UnityEngine.Random.Range(0, 10))
		{
			case 0:
				return BIG_HITTER;
			case 1:
				return FINDS_THE_GAPS;
			case 2:
				return QUICK_BETWEEN_WICKETS;
			case 3:
				return SPECIALIST_CHASING;
			case 4:
				return THRIVES_AGAINST_SEAM;
			case 5:
				return THRIVES_AGAINST_SPIN;
			case 6:	
				return FLAT_TRACK_BULLY;
			case 7:
				return POOR_AGAINST_SPIN;
			case 8:
				return POOR_AGAINST_SEAM;
			default:
				return PlayerAttribute.REGULAR;
		}
	}
}
