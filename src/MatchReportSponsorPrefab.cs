/*
 * Fills a match report sponsor panel with income per game and per win, the sponsor logo, and the
 * winnings title text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchReportSponsorPrefab : ProjectBaseBehavior {
  public MoneyTextPrefab incomePerGame;
  public MoneyTextPrefab incomePerWin;
  public Image sponsorLogo;
  public Text sponsorWinningsTitle;

  public void Initialize(int perGame, int perWin, string sponsorWinningsTitle, Sprite sponsorLogo) {
    incomePerWin.number = perWin;
    incomePerGame.number = perGame;
    this.sponsorLogo.sprite = sponsorLogo;
    this.sponsorWinningsTitle.text = sponsorWinningsTitle;
  }
}
