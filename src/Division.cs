/*
 * Holds one division's teams and its end-of-season tables. The constructor picks a title and the
 * reputation and prize-money arrays from the division number, and getWinningsForPosition reads
 * prizes by league position. The is-checks compare that number with the three constants, and the
 * user-team helpers test or filter the team list against the player's club.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A group of teams that play one season against each other: the league's first and second
/// divisions, or the Champions League.
/// </summary>
[Serializable]
public class Division {

    public static readonly int CHAMPIONS_LEAGUE = 0;
    public static readonly int FIRST_DIVISION = 1;
    public static readonly int SECOND_DIVISION = 2;

    public List<Team> teams;
    public int divisonNumber;
    public string printableDivsionTitle;

    /// <summary>
    /// Indexed by the 1-based league position, so index 0 is unused.
    /// </summary>
    public int[] reputationChange;
    private int[] winnings;

    public Division(int divisonNumber, List<Team> teams) {
        this.divisonNumber = divisonNumber;
        this.teams = teams;
        if (divisonNumber == FIRST_DIVISION) {
            printableDivsionTitle = "Division 1";
            // Each table has one entry per position plus the unused slot 0, so division one's six
            // teams use indices 1 to 6. Sixth place, for example, loses 3 reputation and wins
            // Money.HUNDRED_THOUSAND.
            reputationChange = new int[] { 0, 10, 8, 5, 3, 1, -3 };
            winnings = new int[] { 0, Money.MILLION, Money.HUNDRED_THOUSAND * 7, Money.HALF_MILLION, Money.HUNDRED_THOUSAND * 3, Money.TWO_HUNDRED_THOUSAND, Money.HUNDRED_THOUSAND };
        } else if (divisonNumber == SECOND_DIVISION) {
            printableDivsionTitle = "Division 2";
            reputationChange = new int[] { 0, 6, 3, 1, 0 };
            winnings = new int[] { 0, Money.HALF_MILLION, Money.QUARTER_MILLION, Money.HUNDRED_THOUSAND, Money.FIFTY_THOUSAND };
        } else {
            printableDivsionTitle = "Champions League";
            reputationChange = new int[] { 0, 20, 12, 8, 5, 3, 1 };
            winnings = new int[] { 0, Money.THREE_MILLION, Money.TWO_MILLION, Money.MILLION, Money.HUNDRED_THOUSAND * 7, Money.HALF_MILLION, Money.QUARTER_MILLION };
        }
    }

    /// <summary>
    /// Prize money for a 1-based league position.
    /// </summary>
    public int getWinningsForPosition(int position) {
        // The position must lie between 1 and the table's last index; in division two, for
        // example, fourth place pays Money.FIFTY_THOUSAND.
        return winnings[position];
    }

    public bool isFirstDivision() {
        return divisonNumber == FIRST_DIVISION;
    }

    public bool isSecondDivision() {
        return divisonNumber == SECOND_DIVISION;
    }

    public bool isChampionsLeague() {
        return divisonNumber == CHAMPIONS_LEAGUE;
    }

    public bool isUserTeamDivision() {
        // Game.startNewSeason uses this check to pick the division that the next season is played
        // in.
        return teams.Contains(GameManager.currentGame.playerTeam);
    }

    public List<Team> getNonUserTeamsInDivison() {
        // The list is filtered through each team's own isUserTeam check.
        return teams.Where(team => !team.isUserTeam()).ToList();
    }
}
