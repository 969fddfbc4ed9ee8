/*
 * Tracks the training facility level and the players in training, and applies attribute gains each
 * session. Free spots are the level plus one, minus the players already training. An upgrade costs
 * the sum of the per-level prices above the current level, and maintenance is a lookup by level.
 * runTrainingSession records who gained one or two points, for notifications, and raises each
 * player's chosen attribute.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Training
{
    public static readonly int MAX_TRAINING_LEVEL = 6;

    public int trainingLevel;
    public List<Player> playersBeingTrained;

    // these two are temporary and are used for notifications after training sessions
    public List<Player> playersImprovedByOneInLastSession = new List<Player>();
    public List<Player> playersImprovedByTwoInLastSession = new List<Player>();
    //                                 0                1                                2                 3             4               5                6           7
    public int[] upgradeCosts       = { 0, Money.HUNDRED_THOUSAND + Money.TWENTY_THOUSAND + Money.FIVE_THOUSAND, Money.TWO_HUNDRED_THOUSAND + Money.FIFTY_THOUSAND, Money.HALF_MILLION, Money.MILLION, Money.TWO_MILLION, Money.THREE_MILLION, Money.FOUR_MILLION};
    /// <summary>
    /// Indexed by level; getMaintenanceCost reads it directly, so the level must fall within its
    /// eight entries.
    /// </summary>
    public int[] maintenanceCosts   = { Money.FIVE_THOUSAND, Money.TEN_THOUSAND, Money.TWENTY_THOUSAND, Money.TWENTY_THOUSAND*2, Money.TWENTY_THOUSAND*3, Money.TWENTY_THOUSAND*4, Money.TWENTY_THOUSAND*5, Money.TWENTY_THOUSAND*6 };

    public Training()
    {
        trainingLevel = 0;
        playersBeingTrained = new List<Player>();
    }

    public bool isPlayerBeingTrained(Player player)
    {
        return playersBeingTrained.Contains(player);
    }

    public void trainPlayer(Player player)
    {
        // Duplicates are ignored, and no spot limit is checked here.
        if (!isPlayerBeingTrained(player))
        {
            playersBeingTrained.Add(player);
        }
    }

    public void stopTrainingPlayer(Player player)
    {
        playersBeingTrained.Remove(player);
        // A player leaving training has their training focus reset to consistency.
        player.trainingItem = TrainingItem.CONSISTENCY;
    }

    public int getAvailableTrainingSpots()
    {
        // Level 0 allows one trainee. For example, level 2 with one player training leaves 2 + 1 -
        // 1 = 2 spots, and the result can go negative.
        return trainingLevel + 1 - playersBeingTrained.Count;
    }

    public int getUpgradeCost(int level)
    {
        int totalCost = 0;

        // Adds the cost of each level above the current one up to the target. Going from level 1
        // to 3 adds upgradeCosts[2] + upgradeCosts[3]. A target at or below the current level
        // costs 0.
        for (int i = trainingLevel+1; i <= level; i++)
        {
            totalCost += upgradeCosts[i];
        }

        return totalCost;
    }

    public int getMaintenanceCost(int level)
    {
        return maintenanceCosts[level];
    }

    public void runTrainingSession()
    {
        playersImprovedByOneInLastSession.Clear();
        playersImprovedByTwoInLastSession.Clear();

        // Iterates the current game's training list rather than this instance's own list; they
        // match only when this object is the game's Training.
        foreach (Player player in GameManager.currentGame.training.playersBeingTrained)
        {
            int attributeIncrease = PlayerGenerator.getAttributeIncreaseWhenTraining(player);

            // Gains other than 1 or 2 are still applied below but are not recorded for
            // notifications.
            if (attributeIncrease == 1)
            {
                playersImprovedByOneInLastSession.Add(player);
            }
            else if (attributeIncrease == 2)
            {
                playersImprovedByTwoInLastSession.Add(player);
            }

            // Only the player's current training item is raised, by one increment per point
            // gained.
            if (player.trainingItem == TrainingItem.CONSISTENCY)
            {
                for (int i = 0; i < attributeIncrease; i++)
                {
                    player.incrementConsistency();
                }
            }

            if (player.trainingItem == TrainingItem.AGGRESSION)
            {
                for (int i = 0; i < attributeIncrease; i++)
                {
                    player.incrementAggression();
                }
            }

            if (player.trainingItem == TrainingItem.ECONOMY)
            {
                for (int i = 0; i < attributeIncrease; i++)
                {
                    player.incrementEconomy();
                }
            }

            if (player.trainingItem == TrainingItem.INCISIVENESS)
            {
                for (int i = 0; i < attributeIncrease; i++)
                {
                    player.incrementIncisiveness();
                }
            }
        }
    }
}
