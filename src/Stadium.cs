/*
 * Models the home ground: per-level tables of upgrade cost, maintenance and seat capacity, and
 * attendance derived from reputation and ticket price.
 */
using System;
using UnityEngine;

[Serializable]
public class Stadium {

    public static readonly int MAX_STADIUM_SIZE = 6;

    public int level; // defaults to 0
    public int ticketPrice;

    /// <summary>
    /// Indexed by levels 0 to 6; entry i is the price of reaching level i, so entry 0 is never
    /// charged.
    /// </summary>
    public int[] upgradeCosts = new int[]{0, Money.TWO_HUNDRED_THOUSAND + Money.FIFTY_THOUSAND, Money.HALF_MILLION
        , Money.MILLION, Money.TWO_MILLION, Money.FIVE_MILLION, Money.TEN_MILLION};
    public int[] maintenanceCosts = new int[]{Money.FIVE_THOUSAND, Money.TWENTY_THOUSAND, Money.TWENTY_THOUSAND * 2
        , Money.TWENTY_THOUSAND * 4, Money.TWENTY_THOUSAND * 8, Money.TWENTY_THOUSAND * 16, Money.TWENTY_THOUSAND * 32};
    public int[] capacity = new int[] {2000, 5000, 10000, 20000, 40000, 60000, 80000};

    public Stadium()
    {
        level = 0;
        ticketPrice = 11;
    }

    public int getUpgradeCost(int level)
    {
        int result = 0;
        // Adds each level above the current one up to the target, e.g. 0 to 2 adds entries 1 and
        // 2; a target at or below the current level costs 0.
        for (int i = this.level + 1; i <= level; i++)
        {
            result += upgradeCosts[i];
        }
        return result;
    }

    public int getNumFans()
    {
        // At reputation 0 this is exp(6.4) * 10, about 6018 fans.
        float value = (32f + (GameManager.currentGame.reputation / 5f)) / 5;
        int numFans = 0;
        if (value > 0)
        {
            numFans = (int) (Mathf.Exp(value) * 10f);
        }
        return numFans;
    }

    public int getExpectedCapacity(int level)
    {
        // Demand falls by a factor of e for every 5 added to the price; at reputation 0 and price
        // 11, exp(5.6) * 10 is about 2704, so a level 0 stadium is held to its 2000 seats.
        float value = (39f + (GameManager.currentGame.reputation / 5f) - ticketPrice) / 5;
        int expectedCapacity = 0;
        if (value > 0)
        {
            expectedCapacity = (int)(Mathf.Exp(value) * 10f);
        }
        return Mathf.Min(getNumFans(), Mathf.Min(getStadiumCapacityForLevel(level), expectedCapacity));
    }

    public int getStadiumCapacityForLevel(int level)
    {
        return capacity[level];
    }

    public int getMaintenanceCosts(int level)
    {
        return maintenanceCosts[level];
    }
}
