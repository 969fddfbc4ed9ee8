/*
 * Team selection for a new game. A snap scroller shows every team of
 * GameManager.currentGame.league with its sprite, and the current screen index picks selectedTeam.
 * onClickNext logs the choice, hands it to initTeam and loads the division screen to start the
 * season.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class TeamSelectScene : SceneBaseBehavior, BackButtonInterface
{

    public UnityEngine.UI.Extensions.HorizontalScrollSnap snap;
    public WMG_Radar_Graph statsGraph;
    public GameObject container;
    public Text teamName;
    public Slider battingSlider;
    public Slider bowlingSlider;
    public Text battingNum;
    public Text bowlingNum;
    
    /// <summary>
    /// Static, so the help overlay shows only on the first visit while the app runs.
    /// </summary>
    private static bool shouldShow = true;
    
    private Team selectedTeam;

    void Start()
    {
        onSelectNewTeam(snap.StartingScreen);
        
        var images = container.GetComponentsInChildren<Image>();
        var teams = GameManager.currentGame.league.teams;
        for (int i = 0; i < teams.Count; i++)
        {
            // Needs at least one Image per team, or the indexing throws. Image i shows team i,
            // which is the same index that onSelectNewTeam receives.
            images[i].sprite = teams[i].sprite;
        }
    }

    public void onSelectNewTeam(int teamNumber)
    {
        // The screen index is used directly as the team index.
        selectedTeam = GameManager.currentGame.league.teams[teamNumber];
        teamName.text = selectedTeam.name + "";
    }

    protected override bool initTeamAndStartNewSeason()
    {
        return false;
    }

    /**
     * Setup in the new Game
     */
    public void onClickNext()
    {
        T20Analytics.logTeamPick(selectedTeam);
        GameManager.currentGame.initTeam(selectedTeam);
        loadShowDivisonsStartSeason();
    }

    public void onClickBack()
    {
        unloadActiveScene();
    }

    protected override bool shouldShowAssistantOverlayOnStart()
    {
        if (shouldShow)
        {
            shouldShow = false;
            return true;
        }

        return false;
    }
    
    protected override String getAssistantOverlayText()
    {
        return Assistant.TEAM_SELECT;
    }
}
