/*
 * Walks the start flow from splash through league and team selection to the main menu, and checks
 * back navigation and the sound toggle. Each test starts from a scene opened directly, not from
 * newGame.
 */
using System.Linq;
using Xunit;

public class StartTests : Play {
    [Fact]
    public void NewGamePicksLeagueAndTeamAndStartsTheFirstSeason() {
        string screen = open("splash");
        Assert.Contains("scene: splash", screen);
        // After 1.2 seconds the splash has moved on to the start menu.
        Assert.Contains("scene: start_menu", tap("wait 1.2"));
        tap("click SaveGameSlotPrefab#1.newGame");
        Assert.Equal("select_league", sceneName);
        Assert.Contains("English League", tap("click onSelectNewLeague 1"));
        tap("click onClickNext");
        Assert.Equal("select_team", sceneName);
        Assert.Equal(Country.ENGLAND, game.league.country);
        screen = tap("click onSelectNewTeam 3");
        Assert.Contains("teamName: " + game.league.teams[3].name, screen);
        tap("click onClickNext");
        Assert.Equal("show_divisions", sceneName);
        // The chosen team must be in one of the first two divisions.
        Assert.Contains(game.divisions.Take(2), d => d.teams.Contains(game.playerTeam));
        screen = tap("click onClickStartSeason");
        Assert.Equal("main_menu", sceneName);
        Assert.Contains("teamName: " + game.playerTeam.name, screen);
    }

    [Fact]
    public void BackFromTeamSelectReturnsToLeagueSelect() {
        open("start_menu");
        tap("click SaveGameSlotPrefab#1.newGame");
        tap("click onClickNext");
        Assert.Equal("select_team", sceneName);
        tap("back");
        Assert.Equal("select_league", sceneName);
    }

    [Fact]
    public void SoundButtonFlipsTheSoundIcon() {
        open("start_menu");
        var menu = find<StartMenu>();
        tap("click onSoundClicked");
        // One click must turn sound off and swap the icon for its muted version.
        Assert.False(GameManager.soundEnabled);
        Assert.False(menu.soundIcon.activeSelf);
        Assert.True(menu.soundIconMute.activeSelf);
    }
}
