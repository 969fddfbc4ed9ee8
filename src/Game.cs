using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One saved game: the league and its divisions, the player's club and its parts, and every season
/// played. It is saved whole, so everything it holds must be serializable.
/// </summary>
[Serializable]
public class Game {

    private static readonly int FIRST_YEAR = 2018;

    /// <summary>
    /// The league's ten teams are split six in division one and four in division two, so each
    /// division plays an even round robin.
    /// </summary>
    private static readonly int FIRST_DIVISION_SIZE = 6;

    public Team playerTeam;
    public League league;
    public List<Division> divisions;
    public Season currentSeason;
    public List<Season> seasons = new List<Season>();
    public int currentYear;

    public Bank bank;
    public Market market;
    public Stadium stadium;
    public Training training;
    public Sponsoring sponsoring;
    /// <summary>
    /// The sponsor signed for this season; null until one is signed.
    /// </summary>
    public Sponsor sponsor;
    public SimulationSettings simulationSettings;
    public BowlingLineup bowlingLineup;

    public int reputation = 10;
    public int boostsAvailable = 3;
    public bool boostUpsold;
    public int adsViewedThisRound;
    public bool sharedOnFacebook;
    public bool lowOnCashCheckpointShownThisSeason;
    public List<string> scenesOverlayShownFor = new List<string>();

    /// <summary>
    /// Builds the country's league, split into two divisions by strength, and the club's parts.
    /// The game becomes the current game here, because the market and the sponsors read it while
    /// they are built.
    /// </summary>
    public Game(Country country) {
        GameManager.currentGame = this;
        currentYear = FIRST_YEAR;
        league = new League(country);

        List<Team> teamsByStrength = sortByStrength(league.teams);
        divisions = new List<Division> {
            new Division(Division.FIRST_DIVISION, teamsByStrength.Take(FIRST_DIVISION_SIZE).ToList()),
            new Division(Division.SECOND_DIVISION, teamsByStrength.Skip(FIRST_DIVISION_SIZE).ToList())
        };

        bank = new Bank();
        stadium = new Stadium();
        training = new Training();
        simulationSettings = new SimulationSettings();
        bowlingLineup = new BowlingLineup();
        market = new Market();
        sponsoring = new Sponsoring();
    }

    public int bankBalance {
        get { return bank.balance; }
    }

    /// <summary>
    /// Makes the team the player's. The player starts in division two, so a team picked from division
    /// one changes places with division two's strongest team.
    /// </summary>
    public void initTeam(Team team) {
        playerTeam = team;

        Division divisionOne = divisions[0];
        Division divisionTwo = divisions[1];
        if (divisionOne.teams.Contains(team)) {
            Team swappedTeam = sortByStrength(divisionTwo.teams).First();
            divisionOne.teams[divisionOne.teams.IndexOf(team)] = swappedTeam;
            divisionTwo.teams[divisionTwo.teams.IndexOf(swappedTeam)] = team;
        }

        // The squad starts on contracts at a fifth of its market cost a season, running out over
        // the first three seasons.
        foreach (Player player in team.players) {
            player.currentContract = new PlayerContract(player.marketCost / 5, currentYear, currentYear + UnityEngine.Random.Range(0, 3));
        }

        bowlingLineup = new BowlingLineup();
        bowlingLineup.assignDefaultBowlingLineup(team.getStartingEleven(), 0);
    }

    /// <summary>
    /// Starts the first season, or, once the current season is over, rolls over to the next
    /// year's regular season. A season still being played is left as it is.
    /// </summary>
    public void startNewSeason() {
        if (currentSeason != null) {
            if (!currentSeason.isEndOfSeason()) {
                return;
            }
            endSeason();
        }

        currentSeason = new Season(divisions.First(division => division.isUserTeamDivision()), currentYear);
        seasons.Add(currentSeason);
    }

    /// <summary>
    /// Starts the Champions League in the same year as the regular season just finished, for a
    /// team that qualified from it (ChampionsLeague.isChampionsLeagueQualified). Its end rolls over
    /// to the next regular season through startNewSeason.
    /// </summary>
    public void startChampionsLeagueSeason() {
        if (!currentSeason.isEndOfSeason() || !ChampionsLeague.isChampionsLeagueQualified()) {
            return;
        }

        T20Analytics.logEndOfSeason();
        EndSeasonScene.shown = false;

        Division championsLeague = new Division(Division.CHAMPIONS_LEAGUE, ChampionsLeague.getChampionsLeagueTeams());
        divisions.Add(championsLeague);
        currentSeason = new Season(championsLeague, currentYear);
        seasons.Add(currentSeason);
    }

    /// <summary>
    /// The end of a year: players, bank, market, the other clubs and sponsors move on, division
    /// two's winner changes places with division one's last team, and the year advances.
    /// </summary>
    private void endSeason() {
        T20Analytics.logEndOfSeason();

        // After a Champions League the places come from the regular season before it.
        Season regularSeason = currentSeason.division.isChampionsLeague() ? seasons[seasons.Count - 2] : currentSeason;
        List<Team> divisionOne = getFinalStandings(divisions[0], regularSeason);
        List<Team> divisionTwo = getFinalStandings(divisions[1], regularSeason);
        Team relegated = divisionOne.Last();
        Team promoted = divisionTwo.First();
        divisionOne.Remove(relegated);
        divisionOne.Add(promoted);
        divisionTwo.Remove(promoted);
        divisionTwo.Add(relegated);

        foreach (Team team in league.teams) {
            // A copy, since a player whose contract ends leaves the squad.
            team.players.ToList().ForEach(player => player.endSeason());
        }
        bank.endSeason();
        // Overs left empty by players who have gone are filled again.
        bowlingLineup.assignDefaultBowlingLineup(playerTeam.getStartingEleven(), 0);
        market.postSeasonRefreshPlayers();
        foreach (Team team in league.teams.Where(team => !team.isUserTeam())) {
            team.churnWeakestPlayer();
        }
        sponsoring.regenerateSponsors();
        sponsor = null;
        lowOnCashCheckpointShownThisSeason = false;
        EndSeasonScene.shown = false;

        currentYear++;
        // New divisions, so the seasons already played keep their own tables.
        divisions = new List<Division> {
            new Division(Division.FIRST_DIVISION, divisionOne),
            new Division(Division.SECOND_DIVISION, divisionTwo)
        };
    }

    /// <summary>
    /// The division the season was played in finishes in table order; the other division, which
    /// played no games the player saw, finishes in order of strength.
    /// </summary>
    private static List<Team> getFinalStandings(Division division, Season season) {
        if (season.division == division) {
            return season.getTeamsSortedByPoints();
        }
        return sortByStrength(division.teams);
    }

    private static List<Team> sortByStrength(List<Team> teams) {
        return teams.OrderByDescending(team => team.getBattingAbility() + team.getBowlingAbility()).ThenBy(team => team.name).ToList();
    }
}
