/*
 * Holds the fielding side's players and builds one Bowler per player in the same order, so a
 * player's bowling figures are found through the Bowler linked to that player.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class BowlingEleven {

	public List<Player> players = new List<Player>();
	public List<Bowler> bowlers = new List<Bowler>();

	public BowlingEleven (List<Player> players) {
		this.players = players;
		foreach (Player player in players) {
			bowlers.Add(new Bowler(player));
		}
	}

	public Bowler getBowlerForPlayer(Player player) {
		// SingleOrDefault returns null when no Bowler matches and throws if more than one Bowler
		// holds the same player.
		return bowlers.Where(bowler => bowler.player == player).SingleOrDefault();
	}

    public Bowler this[int i] {
        get { return bowlers[i]; }
        set { bowlers[i] = value; }
    }

    public IEnumerator<Bowler> GetEnumerator () {
        return bowlers.GetEnumerator();
    }
}
