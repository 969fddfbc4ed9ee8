using System;

/// <summary>
/// Wage and the season span of a player's contract, in season years.
/// </summary>
[Serializable]
public class PlayerContract
{

    public readonly int contractCost;
    public readonly int yearContractSigned;
    public readonly int yearContractExpiring;

    public PlayerContract(int contractCost, int yearContractSigned, int yearContractExpiring)
    {
        this.contractCost = contractCost;
        this.yearContractSigned = yearContractSigned;
        this.yearContractExpiring = yearContractExpiring;
    }

    public bool isContractExpiringThisSeason()
    {
        return yearContractExpiring == GameManager.currentSeason.year;
    }

    public bool isContractExpiringNextSeason()
    {
        return yearContractExpiring == GameManager.currentSeason.year + 1;
    }

    public int getReleaseCost()
    {
        int costToRelease = 0;

        // Counts the whole seasons after the current one up to expiry, so the fee falls as the
        // contract runs.
        int seasonsRemaining = yearContractExpiring - GameManager.currentSeason.year;
        if (seasonsRemaining > 0)
        {
            costToRelease += seasonsRemaining * contractCost;
        }

        // The current season is charged pro rata on rounds still to play, so releasing late costs
        // less for this season.
        costToRelease += PlayerContract.computedProratedWageForFirstSeason(contractCost);

        // Release costs 80% of the total, with integer division; e.g. 1000 a season expiring 2
        // seasons after this one: (2000 + 1000*5/10) * 8 / 10 = 2000 with 5 of 10 rounds left.
        return costToRelease * 8 / 10;
    }

    public static int computedProratedWageForFirstSeason(int cost)
    {
        // Multiplies before dividing so integer division does not round small fractions to zero;
        // e.g. 1000 * 3 / 10 = 300.
        return cost * GameManager.currentSeason.getRoundsRemaining() / GameManager.currentSeason.getNumRounds();
    }
}
