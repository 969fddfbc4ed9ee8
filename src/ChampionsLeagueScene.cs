using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the teams that qualified for the Champions League and starts its season, which is played
/// in the same year as the regular season just finished.
/// </summary>
public class ChampionsLeagueScene : SceneBaseBehavior {
    public Text teams;

    void Start() {
        teams.text = string.Empty;
        foreach (Team team in ChampionsLeague.getChampionsLeagueTeams()) {
            teams.text += team.name + " (" + team.country.name + ")\n";
        }
    }

    public void onClickStartChampionsLeague() {
        game.startChampionsLeagueSeason();
        loadMainMenu();
    }

    protected override bool shouldShowAssistantOverlayOnStart() {
        return true;
    }

    protected override string getAssistantOverlayText() {
        return Assistant.CHAMPIONS_LEAGUE_QUALIFICATION;
    }
}
