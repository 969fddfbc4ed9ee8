/*
 * Screen for resizing the stadium with a slider that starts at the current level. Every frame,
 * Update recomputes capacity, expected turnout, fans, income and maintenance for the slider's
 * level. onSliderChanged shows the upgrade cost and a reputation preview whenever the chosen level
 * differs from the current one. onClickUpgrade checks the balance, charges the bank, applies the
 * new level and reputation, and then reruns Start to reset the view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Text = UnityEngine.UI.Text;

public class StadiumScene : SceneBaseBehavior, BackButtonInterface, FancySliderCallback
{
    public FancySliderPrefab prefab;
    public GameObject lowerRegularButton;
    public GameObject costGameObject;
    public MoneyTextPrefab upgradeCost;
    public SliderWithTextPrefabChangeable reputationChangeSlider;

    public FormattedIntTextPrefab stadiumCapacity;
    public FormattedIntTextPrefab expectedCapacity;
    public FormattedIntTextPrefab numFans;
    public MoneyTextPrefab expectedIncome;
    public MoneyTextPrefab maintenanceCost;

    void Start()
    {
        prefab.Initialize(game.stadium.level, Stadium.MAX_STADIUM_SIZE, game.stadium.level, this);
        // Runs the callback once by hand, so the cost panel and buttons match the starting level.
        onSliderChanged(prefab.getValue());
    }
    
    protected override void Update()
    {
        base.Update();
        stadiumCapacity.number = game.stadium.getStadiumCapacityForLevel(prefab.getValue());
        expectedCapacity.number = game.stadium.getExpectedCapacity(prefab.getValue());
        numFans.number = game.stadium.getNumFans();
        // Income is turnout times ticket price: for example, 2000 people at a price of 15 gives
        // 30000.
        expectedIncome.number = expectedCapacity.number * game.stadium.ticketPrice;
        // Costs are held as negative numbers in the money labels; onClickUpgrade negates the label
        // value back to get the charge.
        maintenanceCost.number = -1 * game.stadium.getMaintenanceCosts(prefab.getValue());
    }

    public void onSliderChanged(int level)
    {
        // When the slider sits on the current level there is nothing to buy, so the cost and the
        // reputation preview are hidden.
        if (level == game.stadium.level)
        {
            costGameObject.SetActive(false);
            lowerRegularButton.SetActive(true);
            reputationChangeSlider.gameObject.SetActive(false);
        }
        else
        {
            upgradeCost.number = -1 * game.stadium.getUpgradeCost(prefab.getValue());
            costGameObject.SetActive(true);
            lowerRegularButton.SetActive(false);
            reputationChangeSlider.gameObject.SetActive(true);

            var builder = new SliderWithTextPrefab.Builder().useCustomColors().setStartValue(game.reputation).onlyUseStartValueInitially();
            
            // Reputation moves 4 points per level. Going from level 2 to 5 gives +12, so a
            // reputation of 70 previews 82; Mathf.Min caps the preview at 100. Moving down gives a
            // negative change.
            var change = 4 * (level - game.stadium.level);
            reputationChangeSlider.Initialize(builder, Mathf.Min(100, game.reputation + change));
            reputationChangeSlider.setChange(change);
        }
    }
    
    public void onClickUpgrade()
    {
        // Turns the negative label value back into a positive charge.
        var cost = upgradeCost.number * -1;

        // A cost equal to the balance is allowed.
        if (cost > game.bankBalance)
        {
            NotEnoughMoneyOverlay.load(FindObjectOfType<Canvas>(), "Not enough money!", 
                "You don't have enough money to upgrade your stadium. Visit the finances page for a top up.");
            return;
        }
        
        T20Analytics.logStadiumUpdate(prefab.getValue());

        ConstructSound.Play();
        game.bank.processFacilitiesUpgrade(cost);

        game.stadium.level = prefab.getValue();
        // Takes the slider's stored value, which Initialize set to the capped preview.
        game.reputation = reputationChangeSlider.value;
        
        // Re-initializes the slider from the new level and runs onSliderChanged again, so the
        // panels match the new level.
        Start();
    }

    public void onClickBack()
    {
        unloadActiveScene();
    }

    protected override String getAssistantOverlayText()
    {
        return Assistant.STADIUM;
    }

    protected override bool shouldShowAssistantOverlayOnStart()
    {
        return true;
    }

    public void onClickFansHelpText()
    {
        AssistantOverlay.load(canvas, null, Assistant.FANS_HELP_TEXT);
    }

    public void onClickExpectedTurnoutHelpText()
    {
        AssistantOverlay.load(canvas, null, Assistant.EXPECTED_TURNOUT_HELP_TEXT);
    }

    public void onClickExpectedIncomeHelpText()
    {
        AssistantOverlay.load(canvas, null, Assistant.EXPECTED_INCOME_HELP_TEXT);
    }

    public void onClickMaintenanceHelpText()
    {
        AssistantOverlay.load(canvas, null, Assistant.MAINTENANCE_HELP_TEXT);
    }
}
