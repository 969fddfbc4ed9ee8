/*
 * When the scene starts, adds up the static player's batting and bowling records from every
 * scorecard of every season in GameManager.seasons. It then writes the seven totals as plain
 * integers into its text fields, and back unloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's batting and bowling totals over every season's scorecards.
/// </summary>
public class PlayerStatsScene : SceneBaseBehavior, BackButtonInterface {
    /// <summary>
    /// Set before this scene loads.
    /// </summary>
    public static Player player;

    public PlayerAvatarPrefab avatar;
    public Text matchesPlayed;
    public Text runsScored;
    public Text ballsFaced;
    public Text fours;
    public Text sixes;
    public Text wicketsTaken;
    public Text runsConceded;

    void Start() {
        avatar.Initialize(player);

        int matches = 0, runs = 0, balls = 0, numFours = 0, numSixes = 0, wickets = 0, conceded = 0;
        foreach (Season season in GameManager.seasons) {
            foreach (Scorecard scorecard in season.scorecards) {
                // Either record is null for a match the player was not part of.
                Batter batter = scorecard.getBatterObjectForPlayer(player);
                if (batter != null) {
                    // Matches are counted only from batting records. With 3 scorecards holding a
                    // bowler record and 2 of them a batter record, matches shows 2, while wickets
                    // and runs conceded add up all 3.
                    matches++;
                    runs += batter.runsScored;
                    balls += batter.ballsFaced;
                    numFours += batter.fours;
                    numSixes += batter.sixes;
                }
                Bowler bowler = scorecard.getBowlerObjectForPlayer(player);
                if (bowler != null) {
                    wickets += bowler.getWicketsTaken();
                    conceded += bowler.getRunsConceded();
                }
            }
        }

        matchesPlayed.text = matches.ToString();
        runsScored.text = runs.ToString();
        ballsFaced.text = balls.ToString();
        fours.text = numFours.ToString();
        sixes.text = numSixes.ToString();
        wicketsTaken.text = wickets.ToString();
        runsConceded.text = conceded.ToString();
    }

    public void onClickBack() {
        unloadActiveScene();
    }
}
