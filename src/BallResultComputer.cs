/*
 * Decides the outcome of one delivery: -1 for a wicket, or 0, 1, 2, 3, 4 or 6 runs. Batter
 * consistency against bowler incisiveness gives a survival score. Batter aggression against bowler
 * economy gives a scoring score. Both are shifted by the field's attack score and the aggression
 * level, then sampled against run thresholds.
 */
using System;
using System.Linq;
using UnityEngine;

public class BallResultComputer {

	/// <summary>
	/// Cumulative upper bounds on a 0 to 99 roll. With these defaults, 0 to 24 is one run, 25 to 29
	/// two runs, 30 to 34 three, 35 to 44 four, 45 to 49 six, and 50 to 99 a dot ball.
	/// </summary>
	public static int DEFAULT_ONE_RUN = 25;
	public static int DEFAULT_TWO_RUNS = 30;
	public static int DEFAULT_THREE_RUNS = 35;
	public static int DEFAULT_FOUR_RUNS = 45;
	public static int DEFAULT_SIX_RUNS = 50;
	
	public static int computeResult(Batter batter, Bowler bowler, FieldSetup field, InningState inningState, AggressionLevel aggressionLevel) {

		int batterStrength = batter.batsman.currentSkill.consistency;
		int batterAggression = batter.batsman.currentSkill.aggression;

		int bowlerStrength = bowler.player.currentSkill.incisiveness;
		int bowlerDefense = bowler.player.currentSkill.economy;

		// Compute wicket chances
		int batterWicketChance = (batterStrength + (100 - bowlerStrength))/2;
		// For example, aggression 60 and economy 40 give (60 + 60) / 2 = 60. A higher value widens
		// the boundary bands.
		int batterAggnChance = (batterAggression + (100 - bowlerDefense))/2;

		// A more attacking field makes a wicket more likely and also raises scoring, since each
		// attack point moves both scores by 2.
		batterWicketChance -= field.getAttackScore() * 2;
		batterAggnChance += field.getAttackScore() * 2;

		// These are independent checks. If more than one level predicate is true, the adjustments
		// stack.
		if(aggressionLevel.isVeryAggressive()) {
			batterWicketChance -= 10;
			batterAggnChance += 15;
		}
		if(aggressionLevel.isAggressive()) {
			batterWicketChance -= 5;
			batterAggnChance += 5;
		}
		if(aggressionLevel.isVeryDefensive()) {
			batterWicketChance += 20;
			batterAggnChance -= 15;
		}
		if(aggressionLevel.isDefensive()) {
			batterWicketChance += 10;
			batterAggnChance -= 5;
		}

		// A malformed field raises both survival and scoring by large fixed amounts.
		if(field.isNotWellFormedField()) {
			batterWicketChance += 50;
			batterAggnChance += 25;
			Debug.Log("Field not well formed");
		}

		// Only 1 ball in 6 can produce a wicket at all. Even then the roll must exceed the
		// survival score and pass a further 9-in-10 check. For example, a score of 70 gives 1/6 ×
		// 29/100 × 9/10, about 4.4%.
		if(UnityEngine.Random.Range(0,6) == 0) {
			int roll = UnityEngine.Random.Range(0, 100);
			if(roll > batterWicketChance && UnityEngine.Random.Range(0, 10) != 0) {
				return -1;
			}
		}

		RunLevels levels = new RunLevels();
		// Integer division, so 60 becomes 12 and values from 0 to 4 add nothing.
		levels.increaseExplosivenessBy(batterAggnChance/5);
		return levels.getResult();

	}

	private class RunLevels {
		public int one_run;
		public int two_runs;
		public int three_runs;
		public int four_runs;
		public int six_runs;

		public RunLevels() {
			one_run = DEFAULT_ONE_RUN;
			two_runs = DEFAULT_TWO_RUNS;
			three_runs = DEFAULT_THREE_RUNS;
			four_runs = DEFAULT_FOUR_RUNS;
			six_runs = DEFAULT_SIX_RUNS;
		}
		/// <summary>
		/// The four and six bounds move twice as far. With 12, the bounds become 37, 42, 47, 69 and
		/// 74, so fours cover 47 to 68 and dots shrink to 74 to 99.
		/// </summary>
		public void increaseExplosivenessBy(int num) {
			one_run += num;
			two_runs += num;
			three_runs += num;
			four_runs += num*2;
			six_runs += num*2;
		}
		/// <summary>
		/// Shifts every bound equally, which changes only the single-run and dot-ball bands.
		/// </summary>
		public void incrementAllLevelsBy(int num) {
			one_run += num;
			two_runs += num;
			three_runs += num;
			four_runs += num;
			six_runs += num;
		}
		public void decrementAllLevelsBy(int num) {
			one_run -= num;
			two_runs -= num;
			three_runs -= num;
			four_runs -= num;
			six_runs -= num;
		}
		public int getResult() {
			assertLevelsCorrect();
			// The range stretches below 0 or above 100 when the bounds do. The upper end is
			// exclusive, so it is at least 0 to 99.
			int res = UnityEngine.Random.Range(Mathf.Min(0, one_run), Mathf.Max(100, six_runs));
			if(res < one_run) {
				return 1;
			}
			if(res < two_runs) {
				return 2;
			}
			if(res < three_runs) {
				return 3;
			}
			if(res < four_runs) {
				return 4;
			}
			if(res < six_runs) {
				return 6;
			}
			// A roll at or above six_runs is a dot ball.
			return 0;
		}

		private void assertLevelsCorrect() {
		}
		/// <summary>
		/// Prints each threshold on its own line for logging.
		/// </summary>
		public override string ToString() {
			return "" + 
				"1: " + one_run + "\n" +
			    "2: " + two_runs + "\n" +
				"3: " + three_runs + "\n" +
				"4: " + four_runs +"\n" +
				"6: " + six_runs;
		}
	}

}
