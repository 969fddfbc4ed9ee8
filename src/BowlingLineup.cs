/*
 * Plans which player bowls each of 20 overs, using a 20-slot list where null means unassigned.
 * Over numbers in getBowlerForOver and setBowlerForOver are 1-based, while clear and
 * assignDefaultBowlingLineup take 0-based slot indexes. Default assignment fills only empty slots,
 * preferring seam in the first six and last three slots and choosing seam or spin by coin flip in
 * between. Each pick is the most skilled bowler of that style with fewer than four overs who does
 * not bowl an adjacent over.
 */
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class BowlingLineup {

	public readonly List<Player> lineup;

	public BowlingLineup () {
		// Pre-filling with nulls gives the list 20 entries so slots can be indexed directly;
		// isIncomplete relies on these nulls.
		lineup = new List<Player>(20);
		for (int i = 0; i < 20; i++) {
			lineup.Add(null);
		}
	}

	public void copy(BowlingLineup toCopy) {
		// Afterwards both lineups hold the same Player references.
		lineup.Clear();
		lineup.AddRange(toCopy.lineup);
	}

	public bool isIncomplete() {
		return (lineup.IndexOf(null) != -1);
	}

	public void removePlayerFromLineup(Player player) {
		for (int i = 0; i < 20; i++) {
			if (lineup[i] == player) {
				lineup[i] = null;
			}
		}
	}

	/**
	 * Over number passed in is 1 indexed (i.e. should be between 1 and 20)
	 * */
	public Player getBowlerForOver(int over) {
		if (over < 1 || over > 20) {
			return null;
		}
		return lineup[over - 1];
	}

	/**
	 * Over number passed in is 1 indexed (i.e. should be between 1 and 20)
	 * */
	public void setBowlerForOver(int over, Player bowler) {
		// The over must be 1 to 20 here; any other value indexes out of range and throws.
		lineup[over - 1] = bowler;
	}

	public int getNumOversAssignedToBowler(Player bowler) {
		return lineup.Where(b => b == bowler).Count();
	}

	public void clear(int overToClearFrom) {
		// overToClearFrom is a 0-based slot: passing 5 empties slots 5 to 19, that is overs 6
		// through 20.
		for (int i = overToClearFrom; i < 20; i++) {
			lineup[i] = null;
		}
	}

	public void assignDefaultBowlingLineup(List<Player> players, int oversToAddFrom) {
		for (int i = oversToAddFrom; i < 20; i++) {
			// if already set, just continue
			if (lineup[i] != null) {
				continue;
			}
			// if powerplay or death overs, try to assign pace bowler
			if (i < 6 || i >= 17) {
				addPaceOption(players, i);
			} else if (CoinFlip.flip()) {
				addPaceOption(players, i);
			} else {
				addSpinOption(players, i);
			}
		}
	}

	private void addPaceOption(List<Player> players, int position) {
		Player bowler = getNextBestBowler(players, BowlingStyle.SEAM, position);
		// Falls back to spin when no seam bowler qualifies; if neither style qualifies the slot
		// stays null.
		if (bowler == null) {
			bowler = getNextBestBowler(players, BowlingStyle.SPIN, position);
		}
		lineup[position] = bowler;
	}

	private void addSpinOption(List<Player> players, int position) {
		Player bowler = getNextBestBowler(players, BowlingStyle.SPIN, position);
		if (bowler == null) {
			bowler = getNextBestBowler(players, BowlingStyle.SEAM, position);
		}
		lineup[position] = bowler;
	}

	private Player getNextBestBowler(List<Player> players, BowlingStyle style, int position) {
		// Neighbours come from the current lineup, so an unassigned neighbour blocks nobody; a
		// preset later slot does block its bowler.
		Player previousOver = (position > 0 ) ? lineup[position - 1] : null;
		Player nextOver = (position >= 19) ? null : lineup[position + 1];
		Player returnVal = null;
		foreach (Player player in players) {
			// The count includes slots filled earlier in the same pass, so the four-over cap holds
			// across the whole lineup.
			int numAssignedAlready = lineup.Where(b => b == player).Count();
			if (numAssignedAlready >= 4) {
				continue;
			}
			if (previousOver == player || nextOver == player) {
				continue;
			}
			if(!player.bowlerType.style.Equals(style)) {
				continue;
			}
			// Strict comparison means that among equally skilled candidates the later one in the
			// player list wins.
			if (returnVal != null && returnVal.getBowlingSkill() > player.getBowlingSkill()) {
				continue;
			}
			returnVal = player;
		}
		return returnVal;
	}
}
