/*
 * First-innings type; only passes both teams to Inning's constructor.
 */
using UnityEngine;

[System.Serializable]
public class FirstInning : Inning {
    public FirstInning(Team battingTeam, Team bowlingTeam) : base(battingTeam, bowlingTeam) {
    }
}
