/*
 * Defines six fixed aggression levels, each pairing an odd value from 1 to 11 with a display name
 * and a slider colour. getAggressionLevel maps any integer onto the lowest level whose value is at
 * least that integer. The is* helpers test a level through the name-based Equals.
 */
using System;

public class AggressionLevel {

	public static AggressionLevel VERY_DEFENSIVE = new AggressionLevel(1, "Very Defensive",  T20Color.FANCY_SLIDER_RED);
	public static AggressionLevel DEFENSIVE = new AggressionLevel(3, "Defensive", T20Color.FANCY_SLIDER_RED);
	public static AggressionLevel NEUTRAL1 = new AggressionLevel(5, "Neutral", T20Color.FANCY_SLIDER_YELLOW);
	public static AggressionLevel NEUTRAL2 = new AggressionLevel(7, "Neutral", T20Color.FANCY_SLIDER_YELLOW);
	public static AggressionLevel AGGRESSIVE = new AggressionLevel(9, "Aggressive", T20Color.FANCY_SLIDER_GREEN);
	public static AggressionLevel VERY_AGGRESSIVE = new AggressionLevel(11, "Very Aggressive", T20Color.FANCY_SLIDER_GREEN);

	public readonly int value;
	public readonly string name;
	public readonly T20Color color;

	public AggressionLevel(int value, string name, T20Color color) {
		this.value = value;
		this.name = name;
		this.color = color;
	}

	/// <summary>
	/// Equality compares names only, so NEUTRAL1 and NEUTRAL2, both named "Neutral", count as equal
	/// despite values 5 and 7; null or a non-AggressionLevel argument gives false.
	/// </summary>
	public override bool Equals(Object obj) {
		AggressionLevel otherValue = obj as AggressionLevel;
		if (otherValue == null) {
			return false;
		} else {
			return (otherValue.name == this.name);
		}
	}

	/// <summary>
	/// Thresholds are checked in ascending order, so 0 or 1 gives VERY_DEFENSIVE, 4 gives NEUTRAL1,
	/// 8 gives AGGRESSIVE, and anything above 9, such as 10 or 50, gives VERY_AGGRESSIVE.
	/// </summary>
	public static AggressionLevel getAggressionLevel(int value) {
		if (value <= VERY_DEFENSIVE.value) {
			return VERY_DEFENSIVE;
		}
		if (value <= DEFENSIVE.value) {
			return DEFENSIVE;
		}
		if (value <= NEUTRAL1.value) {
			return NEUTRAL1;
		}
		if (value <= NEUTRAL2.value) {
			return NEUTRAL2;
		}
		if (value <= AGGRESSIVE.value) {
			return AGGRESSIVE;
		}
		return VERY_AGGRESSIVE;
	}

	public bool isVeryAggressive() {
		return Equals(VERY_AGGRESSIVE);
	}

	public bool isAggressive() {
		return Equals(AGGRESSIVE);
	}

	public bool isDefensive() {
		return Equals(DEFENSIVE);
	}

	public bool isVeryDefensive() {
		return Equals(VERY_DEFENSIVE);
	}
}
