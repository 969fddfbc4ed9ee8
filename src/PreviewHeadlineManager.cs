/*
 * Lists the next round's fixtures, leaving out the user team's game, as "home vs away;" after a
 * fixed lead-in; if no other games remain, only the lead-in is returned.
 */
using UnityEngine;

public class PreviewHeadlineManager : HeadlineManager {
  public override string getHeadline() {
    var headline = "Other games coming up: ";
    var allGames = GameManager.currentSeason.getGamesInNextRound();
    foreach (MatchDayCalendarItem calendarItem in allGames) {
      if (calendarItem.isUserTeamGame()) {
        continue;
      }
      headline += " " + calendarItem.homeTeam.name + " vs " + calendarItem.awayTeam.name + "; ";
    }
    return headline;
  }
}
