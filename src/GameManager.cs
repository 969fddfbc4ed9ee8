using System.Collections.Generic;

/// <summary>
/// Holds the game being played and the app-wide switches, with shortcuts into the current game.
/// </summary>
public static class GameManager {

    public static Game currentGame;
    public static SaveGameSlot slotBeingUsed;
    public static bool soundEnabled = true;

    // Debug switches, all off in the released game.
    public static bool DEBUG_simulateGames = false;
    public static bool DEBUG_noPlayerSigningRequirements = false;
    public static bool DEBUG_randomizeStateDefinitionPaths = false;
    public static bool DEBUG_promoteToCLOnD2 = false;
    public static bool DEBUG_noInjuries = false;
    public static bool DEBUG_chooseBestUserTeamLineupForGames = false;

    /// <summary>
    /// True once a game has a team and a season under way.
    /// </summary>
    public static bool isInitialized() {
        return currentGame != null && currentGame.currentSeason != null;
    }

    public static Season currentSeason {
        get { return currentGame.currentSeason; }
    }

    public static List<Season> seasons {
        get { return currentGame.seasons; }
    }

    public static League league {
        get { return currentGame.league; }
    }

    public static Bank bank {
        get { return currentGame.bank; }
    }
}
