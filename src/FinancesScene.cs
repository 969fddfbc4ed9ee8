/*
 * Copies the game's bank counters into the screen's money fields once at Start, flipping the sign
 * of each expenditure. The investments button opens the investments scene additively, and back
 * unloads this scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bank's counters for the season so far; expenditures are shown as negatives.
/// </summary>
public class FinancesScene : SceneBaseBehavior, BackButtonInterface {
    public MoneyTextPrefab seasonStartingBalance;
    public MoneyTextPrefab sponsorIncome;
    public MoneyTextPrefab stadiumIncome;
    public MoneyTextPrefab investmentIncome;
    public MoneyTextPrefab otherIncome;
    public MoneyTextPrefab playerContractExpenditure;
    public MoneyTextPrefab releasedPlayerExpenditure;
    public MoneyTextPrefab facilitiesUpgradeExpenditure;
    public MoneyTextPrefab maintenanceExpenditure;
    public MoneyTextPrefab otherExpenditure;
    public MoneyTextPrefab netIncome;
    public MoneyTextPrefab netExpenditure;
    public MoneyTextPrefab balance;

    void Start() {
        Bank bank = game.bank;
        seasonStartingBalance.number = bank.seasonStartingBalance;
        sponsorIncome.number = bank.sponsorIncomeThisSeason;
        stadiumIncome.number = bank.stadiumIncomeThisSeason;
        investmentIncome.number = bank.investmentIncomeThisSeason;
        otherIncome.number = bank.otherIncomeThisSeason;
        // Multiplying by -1 turns a stored contract cost of 5000 into a shown -5000. The four
        // lines below do the same for their counters.
        playerContractExpenditure.number = -1 * bank.playerContractExpenditureThisSeason;
        releasedPlayerExpenditure.number = -1 * bank.releasedPlayerExpenditureThisSeason;
        facilitiesUpgradeExpenditure.number = -1 * bank.facilitiesUpgradeExpeditureThisSeason;
        maintenanceExpenditure.number = -1 * bank.maintenanceExpenditureThisSeason;
        otherExpenditure.number = -1 * bank.otherExpenditureThisSeason;
        netIncome.number = bank.getNetIncomeThisSeason();
        // The net expenditure total is flipped as well, while net income and the balance are shown
        // as the bank returns them.
        netExpenditure.number = -1 * bank.getNetExpenditureThisSeason();
        balance.number = bank.balance;
    }

    public void onClickInvestments() {
        // Passes this scene's name to loadInvestmentsAdditive.
        loadInvestmentsAdditive("finances");
    }

    public void onClickBack() {
        unloadActiveScene();
    }
}
