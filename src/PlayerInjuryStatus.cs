/*
 * Tracks one player's current injury as a name and a length in matches, rolls new injuries from
 * three severity tiers, and formats and prices the remaining time. generateInjury picks the tier,
 * and the private helpers overwrite both fields. getInjuryStatus and getCostToHealInjuryNow only
 * read those fields. Both the roll and the status text depend on GameManager's current season.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class PlayerInjuryStatus {

    public int injuryDuration;
    public string injury;
    List<string> minorInjuries;
    List<string> seriousInjuries;
    List<string> longTermInjuries;

    /// <summary>
    /// Each instance builds its own copies of the three name lists. A new status starts with an
    /// empty injury name and an injuryDuration of 0.
    /// </summary>
    public PlayerInjuryStatus() {
        injury = string.Empty;
        minorInjuries = new List<string>() {
            "Ankle sprain",
            "Neck sprain",
            "Hamstring strain",
            "Back Muscle Pain",
            "Pinched Nerve",
            "Shin Splints",
            "Lower Back Pain",
            "Neck Strain",
            "Side Stitch",
        };
        seriousInjuries = new List<string>() {
            "Knee Bursitis",
            "Bicep Tendonitis",
            "Plantar Fasciitis",
            "Rotator Cuff Syndrome",
            "Tennis Elbow",
            "Thigh Strain",
            "Dislocated Shoulder",
        };
        longTermInjuries = new List<string>() {
            "Torn Meniscus",
            "Torn Hamstring",
            "Torn calf muscle",
            "Torn ACL",
            "Broken Leg",
            "Broken Ankle",
            "Torn Rotator Cuff",
        };
    }

    public string getInjuryStatus() {
        // A duration that reaches the rounds left is shown as season-ending. With 3 rounds left, 3
        // or more gives "(Out for the season)", while 2 gives "(Out for 2 matches)".
        if (injuryDuration >= GameManager.currentGame.currentSeason.getRoundsRemaining()) {
            return "(Out for the season)";
        } else {
            if (injuryDuration == 1) {
                return "(Out for " + injuryDuration + " match)";
            } else {
                return "(Out for " + injuryDuration + " matches)";
            }
        }
    }

    public int getCostToHealInjuryNow() {
        // Cost grows linearly with matches left, so a 3-match injury costs three times
        // Money.TEN_THOUSAND.
        return injuryDuration * Money.TEN_THOUSAND;
    }

    public void generateSickness(string sickness){
        // Random.Range with int bounds excludes the upper bound, so this always sets a one-match
        // absence.
        this.injuryDuration = UnityEngine.Random.Range(1, 2);
        this.injury = sickness;
    }

    public void generateInjury() {
        // With this debug switch on, the existing injury and duration are left as they were.
        if (GameManager.DEBUG_noInjuries){
            return;
        }
        // The round check runs only after both flips come up true. A failed flip, or a next round
        // of 3 or lower, falls through to a minor injury, so the first rounds never produce
        // serious or long-term ones.
        if (CoinFlip.flip() && CoinFlip.flip() && GameManager.currentSeason.nextRoundNumber > 3) {
            if (CoinFlip.flip() && CoinFlip.flip()) {
                generateLongTermInjury();
            } else {
                generateSeriousInjury();
            }
        } else {
            generateMinorInjury();
        }
    }

    private void generateLongTermInjury() {
        // A fixed 14 matches regardless of season length; getInjuryStatus reports it as
        // season-ending whenever 14 or fewer rounds remain.
        injuryDuration = 14;
        injury = longTermInjuries[UnityEngine.Random.Range(0, longTermInjuries.Count)];
    }

    private void generateSeriousInjury() {
        // Yields 4 to 11 matches, since the upper bound is exclusive.
        injuryDuration = UnityEngine.Random.Range(4, 12);
        injury = seriousInjuries[UnityEngine.Random.Range(0, seriousInjuries.Count)];
    }

    private void generateMinorInjury() {
        // Yields 1 to 3 matches.
        injuryDuration = UnityEngine.Random.Range(1, 4);
        injury = minorInjuries[UnityEngine.Random.Range(0, minorInjuries.Count)];
    }

}
