/*
 * Wraps one Batter per player, in the given list order, and exposes index and foreach access to
 * them.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class BattingEleven {

	public List<Batter> batters = new List<Batter>();

	public BattingEleven(List<Player> players) {
		foreach (Player player in players) {
			batters.Add(new Batter(player));
		}
	}

	public Batter this[int i] {
		get { return batters[i]; }
		set { batters[i] = value; }
	}

	/// <summary>
	/// Exposing GetEnumerator lets foreach run over the class directly.
	/// </summary>
	public IEnumerator<Batter> GetEnumerator() {
		return batters.GetEnumerator();
	}
}
