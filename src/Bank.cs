/*
 * Tracks the club's cash balance and splits the season's money into income and expense buckets.
 * Each process method takes the absolute value of its amount, moves the balance and adds to one
 * bucket. endSeason takes a new snapshot of the balance, zeroes the buckets, then charges every
 * player's contract for the coming season.
 */
using System;
using UnityEngine;

[Serializable]
public class Bank {
	
	/// <summary>
	/// Only this class changes the balance. No method stops it from going negative.
	/// </summary>
	public int balance { get; private set; }
	/// <summary>
	/// The balance when the counters were last reset, at construction or at endSeason.
	/// </summary>
	public int seasonStartingBalance { get; private set; }
	public int playerContractExpenditureThisSeason { get; private set; }
	public int releasedPlayerExpenditureThisSeason { get; private set; }
	public int otherExpenditureThisSeason { get; private set; }
	public int facilitiesUpgradeExpeditureThisSeason { get; private set; }
	public int maintenanceExpenditureThisSeason { get; private set; }
	public int sponsorIncomeThisSeason { get; private set; }
	public int investmentIncomeThisSeason { get; private set; }
	public int stadiumIncomeThisSeason { get; private set; }
	public int otherIncomeThisSeason { get; private set; }

	public Bank() {
		balance = Money.MILLION + Money.TWO_HUNDRED_THOUSAND;
		resetCounters();
	}

	private void resetCounters () {
		seasonStartingBalance = balance;
		playerContractExpenditureThisSeason = 0;
		releasedPlayerExpenditureThisSeason = 0;
		otherExpenditureThisSeason = 0;
		facilitiesUpgradeExpeditureThisSeason = 0;
		maintenanceExpenditureThisSeason = 0;
		sponsorIncomeThisSeason = 0;
		investmentIncomeThisSeason = 0;
		otherIncomeThisSeason = 0;
		stadiumIncomeThisSeason = 0;
	}

	/// <summary>
	/// Sums only the four income buckets. Expenditure is not subtracted.
	/// </summary>
	public int getNetIncomeThisSeason() {
		return sponsorIncomeThisSeason + investmentIncomeThisSeason + otherIncomeThisSeason + stadiumIncomeThisSeason;
	}

	public int getNetExpenditureThisSeason() {
		return playerContractExpenditureThisSeason + releasedPlayerExpenditureThisSeason + otherExpenditureThisSeason + facilitiesUpgradeExpeditureThisSeason + maintenanceExpenditureThisSeason;
	}

	/// <summary>
	/// Only a prorated first-season wage is charged now. For example, with year Y and 3 seasons
	/// offered, a mid-season signing runs from Y to Y+2. At the end of a season it runs from Y to
	/// Y+3, because the current season is treated as finished.
	/// </summary>
	public void processPlayerContractSignedExpenditure(Player player, int moneyOffered, int seasonsOffered) {
		int proratedWage = PlayerContract.computedProratedWageForFirstSeason (moneyOffered);
		playerContractExpenditureThisSeason += proratedWage;
		balance -= proratedWage;

		player.currentContract = new PlayerContract (moneyOffered, GameManager.currentSeason.year, GameManager.currentSeason.year + (GameManager.currentSeason.isEndOfSeason()? seasonsOffered : seasonsOffered-1));
	}

	public void processReleasedPlayerExpenditure(int cost) {
		// Taking Abs means callers may pass either sign and the amount is still treated as a cost.
		cost = Mathf.Abs (cost);
		releasedPlayerExpenditureThisSeason += cost;
		balance -= cost;
	}

	public void processFacilitiesUpgrade(int cost) {
		cost = Mathf.Abs (cost);
		facilitiesUpgradeExpeditureThisSeason += cost;
		balance -= cost;
	}

	public void processMaintenanceExpenditure(int cost) {
		cost = Mathf.Abs (cost);
		maintenanceExpenditureThisSeason += cost;
		balance -= cost;
	}

	public void processOtherExpenditure(int cost) {
		cost = Mathf.Abs (cost);
		otherExpenditureThisSeason += cost;
		balance -= cost;
	}

	public void processSponsorIncome(int income) {
		// Income is also made positive, so it always raises the balance.
		income = Mathf.Abs (income);
		balance += income;
		sponsorIncomeThisSeason += income;
	}

	public void processInvestmentIncome(int income) {
		income = Mathf.Abs (income);
		balance += income;
		investmentIncomeThisSeason += income;
	}

	public void processStadiumIncome(int income) {
		income = Mathf.Abs (income);
		balance += income;
		stadiumIncomeThisSeason += income;
	}

	public void processOtherIncome(int income) {
		income = Mathf.Abs (income);
		balance += income;
		otherIncomeThisSeason += income;
	}

	/// <summary>
	/// Resetting first means the contract charges land in the new season's bucket and fall after
	/// the seasonStartingBalance snapshot. The team comes from GameManager.currentGame, not from
	/// this object.
	/// </summary>
	public void endSeason() {
		resetCounters ();

		GameManager.currentGame.playerTeam.players.ForEach(delegate(Player player) {
			balance -= player.currentContract.contractCost;
			playerContractExpenditureThisSeason += player.currentContract.contractCost;
		});
	}
}
