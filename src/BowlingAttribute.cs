/*
 * Two bowling traits held as shared instances adjust a bowler's economy and incisiveness for the
 * current innings. Both modifiers share a death-overs bonus, and incisiveness adds a further 2 for
 * the partnership breaker.
 */
using System;
using UnityEngine;

[Serializable]
public class BowlingAttribute : PlayerAttribute
{
	public static BowlingAttribute BREAKS_PARTNERSHIPS = new BowlingAttribute("Breaks partnerships");
	public static BowlingAttribute VERY_GOOD_DEATH_BOWLER = new BowlingAttribute("Very good death bowler");
	
	public BowlingAttribute(string attr) : base(attr)
	{
	}
	
	public int getEconomyModifier(Inning innings)
	{
		return getCommonModifiers(innings);
	}

	public int getIncisivenessModifier(Inning innings)
	{
		int result = getCommonModifiers(innings);
 		if(Equals(BREAKS_PARTNERSHIPS))
		{
			result += 2;
		}
		return result;
	}
	
	private int getCommonModifiers(Inning innings)
	{
		int result = 0;
		// More than 15 completed overs means the bonus starts once 16 overs are done; for example,
		// a death bowler after 16 overs gets +2.
		if(innings.getOversCompleted() > 15 && Equals(VERY_GOOD_DEATH_BOWLER))
		{
			result += 2;
		}
		return result;
	}
	
	public static PlayerAttribute getRandomBowlingAttribute()
	{
		// Values 0 and 1 each have a 1 in 10 chance; the other eight values give REGULAR.
		switch(UnityEngine.Random.Range(0, 10))
		{
			case 0:
				return BREAKS_PARTNERSHIPS;
			case 1:
				return VERY_GOOD_DEATH_BOWLER;
			default:
				return PlayerAttribute.REGULAR;
		}
	}
}
