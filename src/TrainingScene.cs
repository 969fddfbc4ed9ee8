/*
 * Training facility screen. Start adds a row for each player in training, then one placeholder for
 * each free spot, then sets the level slider. Every frame, Update prices the slider's level and
 * shows level + 1 spots. onSliderChanged toggles the cost panel and previews reputation.
 * onClickUpgrade checks funds, charges the bank, clears the list, sets the new level and
 * reputation, and reruns Start to rebuild the list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Text = UnityEngine.UI.Text;

public class TrainingScene : SceneBaseBehavior, BackButtonInterface, FancySliderCallback
{
    public FancySliderPrefab prefab;
    public RectTransform content;
    public GameObject lowerRegularButton;
    public GameObject costGameObject;
    public SliderWithTextPrefabChangeable reputationChangeSlider;
    public MoneyTextPrefab upgradeCost;
    public MoneyTextPrefab maintenanceCost;
    public FormattedIntTextPrefab trainingSpots;

    void Start()
    {
        foreach (var player in game.training.playersBeingTrained)
        {
            var row = Instantiate(Prefabs.load("prefabs/training/training_item_prefab")) as GameObject;
            row.transform.SetParent(content.transform);
            row.transform.localScale = Vector2.one;

            var item = row.GetComponent<TrainingItemPrefab>();

            item.Initialize(player);
        }

        // getAvailableTrainingSpots is called again on each pass of the loop.
        for (int i = 0; i < game.training.getAvailableTrainingSpots(); i++)
        {
            var spot = Instantiate(Prefabs.load("prefabs/training/available_training_spot")) as GameObject;
            spot.transform.SetParent(content.transform);
            spot.transform.localScale = Vector2.one;
        }

        prefab.Initialize(game.training.trainingLevel, Training.MAX_TRAINING_LEVEL, game.training.trainingLevel, this);
        onSliderChanged(prefab.getValue());
    }

    protected override void Update()
    {
        base.Update();
        upgradeCost.number = -1 * game.training.getUpgradeCost(prefab.getValue());
        maintenanceCost.number = -1 * game.training.getMaintenanceCost(prefab.getValue());
        // The spot count is the level plus one: level 2 shows 3 spots.
        trainingSpots.number = prefab.getValue() + 1;
    }
    
    public void onSliderChanged(int value)
    {
        // A difference of zero means the slider sits on the current level, so there is nothing to
        // buy.
        var difference = value - game.training.trainingLevel; 
        if (difference == 0)
        {
            costGameObject.SetActive(false);
            lowerRegularButton.SetActive(true);
            reputationChangeSlider.gameObject.SetActive(false);
        }
        else
        {
            costGameObject.SetActive(true);
            lowerRegularButton.SetActive(false);
            reputationChangeSlider.gameObject.SetActive(true);

            var builder = new SliderWithTextPrefab.Builder().useCustomColors().setStartValue(game.reputation).onlyUseStartValueInitially();
            
            // Reputation moves 3 points per level. Going from level 1 to 4 adds 9, so a reputation
            // of 95 previews min(100, 104) = 100.
            var change = 3 * (value - game.training.trainingLevel);
            reputationChangeSlider.Initialize(builder, Mathf.Min(100, game.reputation + change));
            reputationChangeSlider.setChange(change);
        }
    }

    public void onClickUpgrade()
    {
        // The label holds the cost as a negative number, so negating it gives the charge.
        var cost = upgradeCost.number * -1;

        // A cost equal to the balance is allowed.
        if (cost > game.bankBalance)
        {
            NotEnoughMoneyOverlay.load(FindObjectOfType<Canvas>(), "Not enough money!", 
                "You don't have enough money to upgrade your training facilities. Visit the finances page for a top up.");
            return;
        }
        
        ConstructSound.Play();
        game.bank.processFacilitiesUpgrade(cost);

        // Must run before Start runs again, or the rows and spots would be added twice.
        content.GetComponent<TListViewContent>().clear();
        game.training.trainingLevel = prefab.getValue();
        // Logged after the level is set, using the slider's value.
        T20Analytics.logTrainingFacilityUpgrade(prefab.getValue());
        // Takes the slider's stored value, which is the capped preview.
        game.reputation = reputationChangeSlider.value;
        
        Start();
    }

    public void onClickBack()
    {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart()
    {
        return true;
    }

    protected override String getAssistantOverlayText()
    {
        return Assistant.TRAINING;
    }
}
