/// <summary>
/// Builds the main menu ticker text. Before round one it returns a welcome for the season;
/// otherwise it lists "home vs away - summary;" for each scorecard of the previous round, so at
/// round 3 it shows round 2 results.
/// </summary>
public class MainMenuHeadlineManager : HeadlineManager {
  public override string getHeadline() {
    if (game.currentSeason.nextRoundNumber == 1) {
      return "Welcome to the start of the " + game.currentSeason.year + " season!";
    }
    var allScorecards = game.currentSeason.getScorecardsForRound(game.currentSeason.nextRoundNumber - 1);
    var headline = "Recent results: ";
    foreach (var scorecard in allScorecards) {
      headline += scorecard.matchDayItem.homeTeam.name + " vs " + scorecard.matchDayItem.awayTeam.name + " - " + scorecard.getMatchSummary() + "; ";
    }
    return headline;
  }
}
