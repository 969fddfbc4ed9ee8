/*
 * End-of-season summary. It shows a relegation or promotion banner and counts up the prize money
 * for the final league position. It plays the reputation change once, then lists players whose
 * contracts are expiring. When the team has qualified for the Champions League, the next button
 * starts that instead, and the result and contract panels are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EndSeasonScene : SceneBaseBehavior {
    public RectTransform content;

    public MoneyTextPrefab winnings;
    public SeasonResultPrefab seasonResult;
    public GameObject expiringContractsObject;

    public Text nextButtonText;
    /// <summary>
    /// This static flag keeps the reputation animation from replaying when the scene is loaded
    /// again, for example after viewing the table. onClickEndSeason resets it.
    /// </summary>
    public static bool shown = false;

    void Start() {
        // Only two outcomes get a banner: finishing last in the first division, or first in the
        // second division. Any other finish hides the banner.
        if (game.currentSeason.division.isFirstDivision() && game.currentSeason.isUserTeamLastPlace()) {
            seasonResult.relegated();
        } else if (game.currentSeason.division.isSecondDivision() && game.currentSeason.isUserTeamFirstPlace()) {
            seasonResult.promoted();
        } else {
           seasonResult.gameObject.SetActive(false);
        }

        int position = GameManager.currentSeason.getUserTeamLeaguePosition();
        StartCoroutine(utils.increment(winnings, 0, GameManager.currentSeason.division.getWinningsForPosition(position), delay: 0f));

        if (!shown) {
            // The start value is the current reputation minus this position's change, so the
            // slider runs from the pre-change value up to the current one.
            ReputationChangeSlider.load(this, canvas, game.reputation - GameManager.currentGame.currentSeason.division.reputationChange[position], game.reputation, shouldFadeOut: true);
        }
        shown = true;

        if (ChampionsLeague.isChampionsLeagueQualified()) {
            championsLeagueQualified();
        }

        List<Player> playersWithContractsExpiringAtEndOfSeason = game.playerTeam.getPlayersWithContractsExpiringAtEndOfSeason();

        // With no expiring contracts, a single placeholder row is added and Start returns.
        if (playersWithContractsExpiringAtEndOfSeason.Count == 0) {
            GameObject instantiatedObject = Instantiate(Prefabs.load("prefabs/no_expiring_contracts_item")) as GameObject;
            instantiatedObject.transform.SetParent(content.transform);
            instantiatedObject.transform.localScale = Vector2.one;
            return;
        }

        foreach(Player player in playersWithContractsExpiringAtEndOfSeason) {
            GameObject instantiatedObject = Instantiate(Prefabs.load("prefabs/player_contract_expiring_item")) as GameObject;
            instantiatedObject.transform.SetParent(content.transform);
            instantiatedObject.transform.localScale = Vector2.one;
            instantiatedObject.GetComponent<PlayerContractExpiringPrefab>().Initialize(player);
        }
    }

    private void championsLeagueQualified() {
        nextButtonText.text = "Start Champions League";
        expiringContractsObject.SetActive(false);
        seasonResult.gameObject.SetActive(false);
    }

    public void onClickViewTable() {
        loadStandings(GameManager.currentSeason);
    }

    public void onClickEndSeason() {
        // The flag is cleared before leaving, so the next season's summary plays its animation
        // again.
        shown = false;
        if (ChampionsLeague.isChampionsLeagueQualified()) {
            loadChampionsLeagueQualification();
        } else {
            GameManager.currentGame.startNewSeason();
            loadMainMenu();
        }
    }
}
