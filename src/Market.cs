/*
 * Keeps a pool of generated players that can be signed: 22 from the league's own country and 18
 * from other countries, rebuilt on creation, on every third postRoundMaybeRefreshPlayers call and
 * on postSeasonRefreshPlayers. Removing a player adds a replacement from any country. filter
 * narrows the pool by nationality, batting position, bowling style, willingness and minimum cost,
 * then sorts by cost. Willingness requires the game's reputation, training level and stadium level
 * to meet thresholds derived from the player's market cost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class Market {

    private List<Player> players = new List<Player>();

    public int roundsTillRefresh = 3;

    /// <summary>
    /// Generation reads GameManager.currentGame.league, so the current game and its league must
    /// exist before a Market is built.
    /// </summary>
    public Market() {
        refreshPlayers();
    }

    public void postRoundMaybeRefreshPlayers() {
        // Starting at 3, the pool is rebuilt on the third call and the counter is reset to 3.
        roundsTillRefresh--;
        if (roundsTillRefresh == 0) {
            refreshPlayers();
            roundsTillRefresh = 3;
        }
    }

    public void postSeasonRefreshPlayers() {
        refreshPlayers();
    }

    private void refreshPlayers() {
        players.Clear();
        genRegularHomeCountryPlayers(22);
        genRegularAwayCountryPlayers(18);
    }

    private void genRegularHomeCountryPlayers(int numPlayersToGen) {
        for (int i = 0; i < numPlayersToGen; i++) {
            genRegularPlayers(GameManager.currentGame.league.country);
        }
    }

    private void genRegularAwayCountryPlayers(int numPlayersToGen) {
        for (int i = 0; i < numPlayersToGen; i++) {
            genRegularPlayers(Country.getRandomCountryExcept(GameManager.currentGame.league.country));
        }
    }

    private void genRegularPlayers(Country country) {
        // Integer Random.Range excludes its maximum, so values 0 to 2 make a batsman and 3 or 4 do
        // not: about three in five players are batsmen.
        int randomInt = UnityEngine.Random.Range(0, 5);
        bool isBatsman = true;
        if (randomInt > 2) {
            isBatsman = false;
        }
	    players.Add(PlayerGenerator.genPlayer(isBatsman, BowlingStyle.getRandomBowlingStyle(), country, TriStateAbility.NEUTRAL));
    }

    public void removePlayer(Player player) {
        players.Remove(player);
        // A replacement is always added, even when the player was not in the pool.
        genRegularPlayers(Country.getRandomCountry());
    }

    public List<Player> filter(Country country, BattingPosition? battingPosition, BowlingStyle bowlingStyle, bool interestedPlayersOnly, bool sortLowToHighCost, int minPrice) {
	    // A null country, battingPosition or bowlingStyle turns that criterion off, while minPrice
	    // always applies.
	    IEnumerable<Player> returnVal = players.Where(player =>
            (player.profile.nationality.Equals(country) || country == null) &&
            ((player.batsmanType.position == battingPosition) || battingPosition == null) &&
            ((player.bowlerType.style == bowlingStyle) || bowlingStyle == null) &&
            (!interestedPlayersOnly || isWillingToSign(player)) &&
            (player.marketCost >= minPrice));

	    if (sortLowToHighCost) {
		    return returnVal.OrderBy(player => player.marketCost).ToList();
		}
		return returnVal.OrderByDescending(player => player.marketCost).ToList();
    }

	public bool isWillingToSign(Player player) {
		return doesSatisfyReputationConstraints(player) && doesSatisfyTrainingConstraints(player) && doesSatisfyStadiumConstraints(player);
	}

	public static bool doesSatisfyReputationConstraints(Player player) {
		// The debug flag bypasses all three signing checks.
		if (GameManager.DEBUG_noPlayerSigningRequirements) {
			return true;
		}
		return GameManager.currentGame.reputation >= getRequiredRepuation(player);
	}

	public static bool doesSatisfyTrainingConstraints(Player player) {
		if (GameManager.DEBUG_noPlayerSigningRequirements) {
			return true;
		}
		return GameManager.currentGame.training.trainingLevel >= getRequiredTrainingLevel(player);
	}

	public static bool doesSatisfyStadiumConstraints(Player player) {
		if (GameManager.DEBUG_noPlayerSigningRequirements) {
			return true;
		}
		return GameManager.currentGame.stadium.level >= getRequiredStadiumLevel(player);
	}

	public static int getRequiredRepuation(Player player) {
		// Only cost above SEVENTY_THOUSAND counts, as a fraction of five HUNDRED_THOUSANDs scaled
		// to 99 and truncated: SEVENTY_THOUSAND plus 2.5 HUNDRED_THOUSANDs gives 49.5, so 49; the
		// result is capped at 99.
		return Mathf.Min((int) (((float) (Mathf.Max(0, player.marketCost - Money.SEVENTY_THOUSAND))) / ((float) (Money.HUNDRED_THOUSAND * 5)) * 99.0f), 99);
	}

	/// <summary>
	/// The bands rise from level 0 to 6 with cost; a cost from two up to four HUNDRED_THOUSANDs,
	/// including exactly two, requires level 4.
	/// </summary>
	public static int getRequiredTrainingLevel(Player player) {
		if (player.marketCost < Money.FIFTY_THOUSAND) {
			return 0;
		}
		if (player.marketCost < (Money.TEN_THOUSAND * 8)) {
			return 1;
		}
		if (player.marketCost < (Money.HUNDRED_THOUSAND + Money.TWENTY_THOUSAND)) {
			return 2;
		}
		if (player.marketCost < Money.HUNDRED_THOUSAND * 2) {
			return 3;
		}
		if (player.marketCost < Money.HUNDRED_THOUSAND * 4) {
			return 4;
		}
		if (player.marketCost < Money.HUNDRED_THOUSAND * 6) {
			return 5;
		}
		return 6;
	}

	public static int getRequiredStadiumLevel(Player player) {
		// Bands start at SEVENTY_THOUSAND, so any cheaper player needs stadium level 0, and a cost
		// of seven HUNDRED_THOUSANDs or more needs level 6.
		if (player.marketCost < Money.SEVENTY_THOUSAND) {
			return 0;
		}
		if (player.marketCost < Money.HUNDRED_THOUSAND) {
			return 1;
		}
		if (player.marketCost < (Money.HUNDRED_THOUSAND + Money.FIFTY_THOUSAND)) {
			return 2;
		}
		if (player.marketCost < (Money.HUNDRED_THOUSAND * 2 + Money.FIFTY_THOUSAND)) {
			return 3;
		}
		if (player.marketCost < Money.HUNDRED_THOUSAND * 5) {
			return 4;
		}
		if (player.marketCost < Money.HUNDRED_THOUSAND * 7) {
			return 5;
		}
		return 6;
	}
}
