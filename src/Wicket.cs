/*
 * Records a dismissal by player and formats it as a short scorecard line from the reason and the
 * last names of the players involved.
 */
using System;
using UnityEngine;

[Serializable]
public class Wicket
{
	public WicketReason reason;
	public Player batsman;
	public Player bowlerInvolved;
	public Player otherPlayerInvolved;
	
	public Wicket(WicketReason reason, Batter batsman, Bowler bowlerInvolved, Player otherPlayerInvolved)
	{
		this.reason = reason;
		this.batsman = batsman.batsman;
		// With no bowler given, bowlerInvolved stays null; only the run-out line leaves it unread.
		if(bowlerInvolved != null)
		{
			this.bowlerInvolved = bowlerInvolved.player;
		}
		this.otherPlayerInvolved = otherPlayerInvolved;
	}
	
	public string generateReasonString()
	{
		switch(reason)
		{
		case WicketReason.BOWLED:
			return "b " + bowlerInvolved.getLastName();
		case WicketReason.CAUGHT:
			// A catch names the fielder first and the bowler second, both by last name.
			return "c " + otherPlayerInvolved.getLastName() + " b " + bowlerInvolved.getLastName();
		case WicketReason.LBW:
			return "lbw " + bowlerInvolved.getLastName();
		case WicketReason.RUN_OUT:
			return "run out " + otherPlayerInvolved.getLastName();
		}
		// Any reason without a case above throws.
		throw new UnexpectedSwitchCaseException();
	}
}
