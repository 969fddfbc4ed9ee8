/*
 * Shows a team's recent results as five badges, with the newest on the right: W in green, T in
 * grey when there is no winner, and L in red. Every badge is first reset to a grey dash, so a team
 * with fewer than five games keeps dashes on the left.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormPrefab : MonoBehaviour {
  public Image one;
  public Image two;
  public Image three;
  public Image four;
  public Image five;

  public Text oneText;
  public Text twoText;
  public Text threeText;
  public Text fourText;
  public Text fiveText;

  public void Initialize(Season season, Team team) {
    oneText.text = "-";
    one.color = T20Color.LIGHT_GRAY.color;
    twoText.text = "-";
    two.color = T20Color.LIGHT_GRAY.color;
    threeText.text = "-";
    three.color = T20Color.LIGHT_GRAY.color;
    fourText.text = "-";
    four.color = T20Color.LIGHT_GRAY.color;
    fiveText.text = "-";
    five.color = T20Color.LIGHT_GRAY.color;

    var scorecardHistory = season.getScorecardsForTeam(team);
    // The start index is six back from the end. With 10 scorecards, i runs from 4 to 9; index 4
    // matches no badge in the chain below and changes nothing.
    for (var i = Mathf.Max(0, scorecardHistory.Count - 1 - 5); i <= scorecardHistory.Count - 1; i++) {
      var description = "";
      Color displayColor;

      var winningTeam = scorecardHistory[i].getWinningTeam();
      if (team.Equals(winningTeam)) {
        description = "W";
        displayColor = T20Color.LIST_BACKGROUND_GREEN.color;
      } else if (winningTeam == null) {
        description = "T";
        displayColor = T20Color.LIGHT_GRAY.color;
      } else {
        description = "L";
        displayColor = T20Color.RED.color;
      }

      // The distance from the end picks the badge: the last scorecard goes to five, the second
      // last to four, and so on down to one.
      if (i == scorecardHistory.Count - 1) {
        fiveText.text = description;
        five.color = displayColor;
      } else if (i == scorecardHistory.Count - 2) {
        fourText.text = description;
        four.color = displayColor;
      } else if (i == scorecardHistory.Count - 3) {
        threeText.text = description;
        three.color = displayColor;
      } else if (i == scorecardHistory.Count - 4) {
        twoText.text = description;
        two.color = displayColor;
      } else if (i == scorecardHistory.Count - 5) {
        oneText.text = description;
        one.color = displayColor;
      }
    }
  }
}
