/*
 * An innings with a target that ends as soon as runs scored reach it, as well as on the base end
 * conditions.
 */
using System;
using UnityEngine;

[Serializable]
public class SecondInning : Inning
{
	private int runsToWin;
	
	public SecondInning(Team battingTeam, Team bowlingTeam, int runsToWin) : base(battingTeam, bowlingTeam)
	{
		this.runsToWin = runsToWin;
	}
	
	public float getRequiredRunRate()
	{
		return (runsToWin - runsScored)/getOversRemaining();
	}
	
	public override bool isEndOfInning()
	{
		return base.isEndOfInning() || runsScored >= runsToWin;
	}
}
