/*
 * Shows the game's bank balance on a green background when it is positive and a red one otherwise.
 * When animate is set, Start counts the shown figure from zero to the balance. Update compares a
 * cached currentMoney with game.bankBalance each frame. On any change it starts a count from the
 * old value to the new one, then recolours the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class BankBalancePrefab : ProjectBaseBehavior 
{
    public Image background;
    public MoneyTextPrefab moneyPrefab;

    /// <summary>
    /// Last balance the display was counted toward; Update uses it to detect a change in the
    /// balance.
    /// </summary>
    public int currentMoney;
    public bool animate = true;

	void Start () 
    {
        if (game.bankBalance > 0)
        {
            background.color = T20Color.MONEY_BACKGROUND_GREEN.color;
        }
        else
        {
            background.color = T20Color.MONEY_BACKGROUND_RED.color;
        }

        currentMoney = game.bankBalance;

        if (animate)
        {
            if (game.bankBalance > 0)
            {
                StartCoroutine(utils.increment(moneyPrefab, 0, game.bankBalance, 0));
            }
            else
            {
                // Zero and negative balances take this path, so a zero balance counts from 0 to 0.
                StartCoroutine(utils.decrement(moneyPrefab, 0, game.bankBalance, 0));
            }
        }
        else
        {
            moneyPrefab.number = game.bankBalance;
        }
	}

    void Update()
    {
        if (currentMoney < game.bankBalance)
        {
            StartCoroutine(utils.increment(moneyPrefab, currentMoney, game.bankBalance, 0));
            // Caching right after starting the coroutine stops later frames from starting another
            // count for the same change.
            currentMoney = game.bankBalance;
        }
        else if(currentMoney > game.bankBalance)
        {
            StartCoroutine(utils.decrement(moneyPrefab, currentMoney, game.bankBalance, 0));
            currentMoney = game.bankBalance;
        }

        if (background == null)
            return;

        if (currentMoney > 0)
        {
            background.color = T20Color.MONEY_BACKGROUND_GREEN.color;
        }
        else
        {
            background.color = T20Color.MONEY_BACKGROUND_RED.color;
        }
    }

    public void setMoney(int money)
    {
        moneyPrefab.number = money;
    }

    public void onClick()
    {
        loadFinancesAdditive();
    }
}
