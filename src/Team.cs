/*
 * Models a club: its identity, a squad generated from its country, and the ratings and selections
 * derived from that squad. Batting and bowling ability average the top players' attributes. The AI
 * starting eleven fills quotas by batting position and bowling style, then tops up any gaps from
 * the best remaining players. Squad changes go through addPlayer, removePlayer,
 * swapPlayerPositions and churnWeakestPlayer, which also keep the game's training and bowling
 * lineup in step. Many members read GameManager.currentGame or currentSeason, so they need a
 * running game.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System.Linq.Expressions;

[System.Serializable]
public class Team
{
    /// <summary>
    /// isSquadFull tests for exactly this count.
    /// </summary>
    public static int MAX_SQUAD_SIZE = 16;

    public readonly string name;
    public readonly Location location;
    public T20Color color;
    public readonly string spriteName;
    public readonly Country country;

    // Players must be in descending order of ability
    public List<Player> players;

    public Team(string name, Location location, T20Color color, string spriteName, Country country)
    {
        this.name = name;
        this.color = color;
        this.spriteName = spriteName;
        this.location = location;
        this.country = country;
        // The squad is generated from the country at construction, so every new team starts with
        // players.
        this.players = PlayerGenerator.generateSquad(country);
    }

    public Sprite sprite {

        get {

            // The sprite is loaded by name on every read; nothing is cached here.
            return Prefabs.loadSprite(spriteName);
        }
    }

    public Division division
    {
        // Searches every division's teams, matching by reference; a team found in none of them
        // throws.
        get
        {
            foreach (Division division in GameManager.currentGame.divisions)
            {
                foreach (Team team in division.teams)
                {
                    if (team == this)
                        return division;
                }
            }

            throw new UnityException(name + " not present in divisions. Current division: " + GameManager.currentSeason.division.divisonNumber);
        }
    }

    public List<Player> getPlayersPlanningToRetireAtTheEndOfSeason()
    {
        return players.Where(player => player.isPlanningToRetireAtEndOfSeason).ToList();
    }

    public List<Player> getPlayersWithContractsExpiringAtEndOfSeason()
    {
        return players.Where(player => player.currentContract.isContractExpiringThisSeason()).ToList();
    }

    public bool isUserTeam()
    {
        return this == GameManager.currentGame.playerTeam;
    }

    public Player this[int i]
    {
        get { return players[i]; }
    }

    public int getSquadSize()
    {
        return players.Count;
    }

    public bool isSquadFull()
    {
        return players.Count == MAX_SQUAD_SIZE;
    }

    public List<Player> getInjuredPlayers()
    {
        return players.Where(player => player.injuryStatus.injuryDuration > 0).ToList();
    }

    public List<Player> getStartingEleven()
    {
        // The user team fields the first eleven squad entries in the user's chosen order unless
        // the debug flag asks for the AI pick. A squad smaller than eleven fields all of its
        // players.
        if (isUserTeam() && !GameManager.DEBUG_chooseBestUserTeamLineupForGames)
        {
            return players.Take(Mathf.Min(11, players.Count)).ToList();
        }
        else
        {
            return getStartingElevenForAI();
        }
    }

    public int getBattingAbility()
    {
        // Takes the six best batsmen by batting skill and averages their two batting attributes.
        // For example, attributes summing to 720 across six players give 720 / 12 = 60. The
        // divisor stays 12 even with fewer players, and the integer division truncates.
        List<Player> bats = getBatsmenSortedByAbility().Take(6).ToList();
        int sum = 0;
        foreach (Player bat in bats)
        {
            sum += bat.currentSkill.consistency;
            sum += bat.currentSkill.aggression;
        }

        return sum / 12;
    }

    public int getBowlingAbility()
    {
        // Works like batting ability, but over the five best bowlers with economy plus
        // incisiveness. It divides by 10 however many bowlers were found.
        List<Player> bowlers = getBowlersSortedByAbility().Take(5).ToList();
        int sum = 0;
        foreach (Player bowler in bowlers)
        {
            sum += bowler.currentSkill.economy;
            sum += bowler.currentSkill.incisiveness;
        }

        return sum / 10;
    }

    private List<Player> genSixBatsmen(List<Player> playersToChooseFrom)
    {
        // Quota of two top-order, three middle-order and one lower-order batsman. Each position's
        // picks leave the pool before the next position is filled, so no player is picked twice.
        var playersToGen = new Dictionary<BattingPosition, int>();
        playersToGen.Add(BattingPosition.TOP_ORDER, 2);
        playersToGen.Add(BattingPosition.MIDDLE_ORDER, 3);
        playersToGen.Add(BattingPosition.LOWER_ORDER, 1);

        // Select runs lazily, so the removals happen in order as ToList enumerates. A position
        // with too few players returns fewer than its quota. Reassigning playersToChooseFrom
        // changes only this method's variable, not the caller's list.
        return playersToGen.Keys.Select(battingPosition =>
        {
            var batsmen = getBestBatsmen(playersToChooseFrom, battingPosition, playersToGen[battingPosition]);
            playersToChooseFrom = playersToChooseFrom.Except(batsmen).ToList();
            return batsmen;
        }).SelectMany(i => i).ToList();
    }

    private List<Player> genFiveBowlers(List<Player> playersToChooseFrom)
    {
        // Two spinners and three seamers, using the same pool narrowing as genSixBatsmen.
        var playersToGen = new Dictionary<BowlingStyle, int>();
        playersToGen.Add(BowlingStyle.SPIN, 2);
        playersToGen.Add(BowlingStyle.SEAM, 3);

        return playersToGen.Keys.Select(bowlingStyle =>
        {
            var bowlers = getBestBowlers(playersToChooseFrom, bowlingStyle, playersToGen[bowlingStyle]);
            playersToChooseFrom = playersToChooseFrom.Except(bowlers).ToList();
            return bowlers;
        }).SelectMany(i => i).ToList();
    }

    private List<Player> getStartingElevenForAI()
    {
        // Works on a copy so the squad order is left untouched.
        List<Player> playersToChooseFrom = players.Select(p => p).ToList();

        List<Player> startingEleven = genSixBatsmen(playersToChooseFrom);

        // genSixBatsmen's pool narrowing stays inside it, so the chosen batsmen are filtered out
        // here.
        playersToChooseFrom = playersToChooseFrom.Where(p => !startingEleven.Contains(p)).ToList();

        // Fills gaps left by the position quotas with the best remaining batsmen of any position.
        // For example, if no lower-order player exists, five are picked and one more is taken
        // here.
        if (startingEleven.Count != 6)
        {
            startingEleven.AddRange(getAnyBestBatsmen(playersToChooseFrom, 6 - startingEleven.Count));
            playersToChooseFrom = playersToChooseFrom.Where(p => !startingEleven.Contains(p)).ToList();
        }

        // The bowlers are drawn only from players not already chosen as batsmen.
        startingEleven.AddRange(genFiveBowlers(playersToChooseFrom));

        // The pool is filtered again to drop the bowlers just picked, then any shortfall is filled
        // with the best remaining bowlers of any style. A squad under eleven still yields fewer
        // than eleven players.
        if (startingEleven.Count != 11)
        {
            playersToChooseFrom = playersToChooseFrom.Where(p => !startingEleven.Contains(p)).ToList();
            startingEleven.AddRange(getAnyBestBowlers(playersToChooseFrom, 11 - startingEleven.Count));
        }

        return startingEleven;
    }

    private List<Player> getAnyBestBatsmen(List<Player> playersToChooseFrom, int number)
    {
        return playersToChooseFrom
                .OrderByDescending(player => player.getBattingSkill())
                .Take(number)
                .ToList();
    }

    private List<Player> getAnyBestBowlers(List<Player> playersToChooseFrom, int number)
    {
        return playersToChooseFrom
                .OrderByDescending(player => player.getBowlingSkill())
                .Take(number)
                .ToList();
    }

    /// <summary>
    /// Matches the exact batting position, then ranks by batting skill; Take returns fewer players
    /// when not enough match.
    /// </summary>
    private List<Player> getBestBatsmen(List<Player> playersToChooseFrom, BattingPosition battingPositon, int number)
    {
        return playersToChooseFrom
                .Where(player => player.batsmanType.position == battingPositon)
                .OrderByDescending(player => player.getBattingSkill())
                .Take(number)
                .ToList();
    }

    /// <summary>
    /// Matches the exact bowling style, then ranks by bowling skill, returning fewer players when
    /// not enough match.
    /// </summary>
    private List<Player> getBestBowlers(List<Player> playersToChooseFrom, BowlingStyle bowlingStyle, int number)
    {
        return playersToChooseFrom
                .Where(player => player.bowlerType.style == bowlingStyle)
                .OrderByDescending(player => player.getBowlingSkill())
                .Take(number)
                .ToList();
    }

    /// <summary>
    /// Ranks the whole squad, bowlers included, by batting skill.
    /// </summary>
    private List<Player> getBatsmenSortedByAbility()
    {
        return players.OrderByDescending(player => player.getBattingSkill()).ToList();
    }

    /// <summary>
    /// Ranks the whole squad, batsmen included, by bowling skill.
    /// </summary>
    private List<Player> getBowlersSortedByAbility()
    {
        return players.OrderByDescending(player => player.getBowlingSkill()).ToList();
    }

    public void swapPlayerPositions(Player player1, Player player2)
    {
        // Relies on positionInTeam matching each player's current index in players.
        int player1Index = player1.positionInTeam;
        int player2Index = player2.positionInTeam;

        players[player1Index] = player2;
        players[player2Index] = player1;

        // Index 11 and above lies outside the starting eleven, so whoever moves into such a slot
        // leaves the bowling lineup. For example, swapping index 3 with index 12 puts player1 at
        // 12, and player1 is removed.
        if (player1Index > 10)
        {
            GameManager.currentGame.bowlingLineup.removePlayerFromLineup(player2);
        }

        if (player2Index > 10)
        {
            GameManager.currentGame.bowlingLineup.removePlayerFromLineup(player1);
        }
    }

    public void addPlayer(Player player)
    {
        players.Add(player);
    }

    public void removePlayer(Player player)
    {
        // Training is checked only for the user team; the player leaves training before leaving
        // the squad.
        if (isUserTeam() && GameManager.currentGame.training.isPlayerBeingTrained(player))
        {
            GameManager.currentGame.training.stopTrainingPlayer(player);
        }

        players.Remove(player);
        // The player is removed from the game's bowling lineup whichever team this is.
        GameManager.currentGame.bowlingLineup.removePlayerFromLineup(player);
    }

    public override string ToString()
    {
        string result = "Team Name: " + name + "\n";
        result += "Location: " + location.ToString();
        result += "\n\n PLAYERS";

        foreach (Player player in players)
        {
            result += "\n\n" + player.ToString();
        }
        return result;
    }

    public Player getWeakestPlayer()
    {
        // Needs a non-empty squad. Overall skill is batting plus bowling skill, and on a tie the
        // earlier player is kept, because only a strictly lower total replaces it.
        Player weakest = players[0];
        foreach (Player player in players)
        {
            int weakestOverallSkill = weakest.getBattingSkill() + weakest.getBowlingSkill();
            int playerOverallSkill = player.getBattingSkill() + player.getBowlingSkill();
            if (weakestOverallSkill > playerOverallSkill)
            {
                weakest = player;
            }
        }

        return weakest;
    }

    public void churnWeakestPlayer()
    {
        // Replaces the weakest player with a new one of the same nationality. A better batsman is
        // replaced by a batsman in the same batting position with a random bowling style;
        // otherwise the replacement is a bowler of the same style.
        Player playerToRemove = getWeakestPlayer();
        removePlayer(playerToRemove);
        Player newPlayer;

        if (playerToRemove.isBetterBatsman())
        {
            newPlayer = PlayerGenerator.genPlayer(true, playerToRemove.batsmanType.position, BowlingStyle.getRandomBowlingStyle(), playerToRemove.profile.nationality, TriStateAbility.NEUTRAL);
        }
        else
        {
            newPlayer = PlayerGenerator.genPlayer(false, playerToRemove.bowlerType.style, playerToRemove.profile.nationality, TriStateAbility.NEUTRAL);
        }

        addPlayer(newPlayer);
    }

    public string tryGettingInterestingFact()
    {
        int gamesPlayed = GameManager.currentSeason.getGamesPlayedBy(this);
        int gamesWon = GameManager.currentSeason.getGamesWonFor(this);
        int gamesLost = GameManager.currentSeason.getGamesLostFor(this);

        // Record-based facts need more than five games played. For example, with 8 played and 3
        // won, 8 - 3 = 5 > 2, so the win count is reported.
        if (gamesPlayed > 5)
        {
            if (gamesPlayed - gamesWon > 2)
            {
                return name + " have won " + gamesWon + " of " + gamesPlayed + " games played this season";
            }
            // Reached only when two or fewer games went unwon; the loss count is then reported if
            // more than two games were not lost.
            if (gamesPlayed - gamesLost > 2)
            {
                return name + " have lost " + gamesLost + " of " + gamesPlayed + " games played this season";
            }
        }

        // Falls back to a table-position headline, or null when none applies.
        string standingBasedHeadline = tryGettingStandingBasedHeadlines(this);
        if (standingBasedHeadline != null)
        {
            return standingBasedHeadline;
        }

        return null;
    }

    private string tryGettingStandingBasedHeadlines(Team team)
    {
        // No headline is given before the team has a scorecard this season.
        if (GameManager.currentSeason.getScorecardsForTeam(team).Count == 0)
            return null;

        var orderedTeams = GameManager.currentSeason.getTeamsSortedByPoints();
        // Table places are matched by team name, and only first or second place produces a
        // headline.
        if (orderedTeams[0].name == team.name)
        {
            return team.name + " is currently in 1st place on the table!";
        }

        if (orderedTeams[1].name == team.name)
        {
            return team.name + " is currently in 2nd place on the table!";
        }

        return null;
    }
}
