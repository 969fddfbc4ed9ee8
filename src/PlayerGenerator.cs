using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Makes new players from the random profile, type and attribute factories, and grows their skills
/// after matches, at the end of a season and in training.
/// </summary>
public static class PlayerGenerator {

    /// <summary>
    /// Skill ranges, min inclusive and max exclusive: a player's own discipline rolls 25 to 85,
    /// the other one 10 to 45. The weakest cost under the market's lowest training and stadium
    /// bands (Market.getRequiredTrainingLevel), so a new club can sign some and better facilities
    /// open up more.
    /// </summary>
    private static int MIN_MAIN_SKILL = 25;
    private static int MAX_MAIN_SKILL = 86;
    private static int MIN_SIDE_SKILL = 10;
    private static int MAX_SIDE_SKILL = 46;

    private static int MIN_AGE = 18;
    private static int MAX_AGE = 36;

    private static List<TrainingItem> allSkills = new List<TrainingItem> {
        TrainingItem.CONSISTENCY,
        TrainingItem.AGGRESSION,
        TrainingItem.ECONOMY,
        TrainingItem.INCISIVENESS
    };

    /// <summary>
    /// Team.MAX_SQUAD_SIZE players: the best eleven first, in batting order as the AI picks its
    /// eleven (2 top, 3 middle and 1 lower order batsmen, then 2 spinners and 3 seamers), then the
    /// five reserves, one of each kind, best first.
    /// </summary>
    public static List<Player> generateSquad(Country country) {
        List<Player> topOrder = genBatsmen(3, BattingPosition.TOP_ORDER, country);
        List<Player> middleOrder = genBatsmen(4, BattingPosition.MIDDLE_ORDER, country);
        List<Player> lowerOrder = genBatsmen(2, BattingPosition.LOWER_ORDER, country);
        List<Player> spinners = genBowlers(3, BowlingStyle.SPIN, country);
        List<Player> seamers = genBowlers(4, BowlingStyle.SEAM, country);

        List<Player> squad = new List<Player>();
        squad.AddRange(topOrder.Take(2));
        squad.AddRange(middleOrder.Take(3));
        squad.AddRange(lowerOrder.Take(1));
        squad.AddRange(spinners.Take(2));
        squad.AddRange(seamers.Take(3));

        List<Player> reserves = topOrder.Skip(2)
            .Concat(middleOrder.Skip(3))
            .Concat(lowerOrder.Skip(1))
            .Concat(spinners.Skip(2))
            .Concat(seamers.Skip(3))
            .OrderByDescending(player => player.getBattingSkill() + player.getBowlingSkill())
            .ToList();
        squad.AddRange(reserves);

        return squad;
    }

    private static List<Player> genBatsmen(int number, BattingPosition position, Country country) {
        List<Player> batsmen = new List<Player>();
        for (int i = 0; i < number; i++) {
            batsmen.Add(genPlayer(true, position, BowlingStyle.getRandomBowlingStyle(), country, TriStateAbility.NEUTRAL));
        }
        return batsmen.OrderByDescending(player => player.getBattingSkill()).ToList();
    }

    private static List<Player> genBowlers(int number, BowlingStyle style, Country country) {
        List<Player> bowlers = new List<Player>();
        for (int i = 0; i < number; i++) {
            bowlers.Add(genPlayer(false, style, country, TriStateAbility.NEUTRAL));
        }
        return bowlers.OrderByDescending(player => player.getBowlingSkill()).ToList();
    }

    /// <summary>
    /// A batsman gets a random batting position; a bowler bats in the lower order.
    /// </summary>
    public static Player genPlayer(bool isBatsman, BowlingStyle bowlingStyle, Country country, TriStateAbility ability) {
        BattingPosition position = isBatsman ? BatsmanType.getRandomPlayerType().position : BattingPosition.LOWER_ORDER;
        return genPlayer(isBatsman, position, bowlingStyle, country, ability);
    }

    /// <summary>
    /// A batsman rolls consistency and aggression in the main range and bowls with bowlingStyle as
    /// his side skill; a bowler the other way round. Every caller passes TriStateAbility.NEUTRAL,
    /// which keeps these ranges.
    /// </summary>
    public static Player genPlayer(bool isBatsman, BattingPosition position, BowlingStyle bowlingStyle, Country country, TriStateAbility ability) {
        PlayerProfile profile = PlayerProfile.getRandomProfile(country);
        int age = Random.Range(MIN_AGE, MAX_AGE);
        BatsmanType batsmanType = BatsmanType.getRandomPlayerType(position);
        BowlerType bowlerType = BowlerType.getRandomBowlerType(bowlingStyle);

        Skill skill;
        PlayerAttribute playerAttribute;
        if (isBatsman) {
            skill = new Skill(genMainSkill(), genMainSkill(), genSideSkill(), genSideSkill());
            playerAttribute = BattingAttribute.getRandomBattingAttribute();
        } else {
            skill = new Skill(genSideSkill(), genSideSkill(), genMainSkill(), genMainSkill());
            playerAttribute = BowlingAttribute.getRandomBowlingAttribute();
        }

        return new Player(profile, age, batsmanType, bowlerType, skill, playerAttribute, MentalAttribute.getRandomMentalAttribute());
    }

    private static int genMainSkill() {
        return Random.Range(MIN_MAIN_SKILL, MAX_MAIN_SKILL);
    }

    private static int genSideSkill() {
        return Random.Range(MIN_SIDE_SKILL, MAX_SIDE_SKILL);
    }

    /// <summary>
    /// Grows at most one skill by one point. After a match the skill comes from what the player
    /// showed in it: 25 runs for consistency, 15 runs at 1.5 runs a ball for aggression, two
    /// wickets for incisiveness, two overs at 7 an over or less for economy; a player who showed
    /// none gains nothing. With no scorecard (the season-end passes) any skill may grow. Either
    /// way the chance falls with age.
    /// </summary>
    public static SkillGain growAttributes(Scorecard scorecard, Player player) {
        SkillGain skillGain = new SkillGain(player);

        List<TrainingItem> skillsShown = scorecard == null ? allSkills : getSkillsShownInMatch(scorecard, player);
        // A skill already at the cap cannot be raised, so it is never reported as a gain.
        skillsShown = skillsShown.Where(skill => player.getAttributeFor(skill) < 99).ToList();
        if (skillsShown.Count == 0 || Random.Range(0, 100) >= getGrowthChance(player)) {
            return skillGain;
        }

        switch (skillsShown[Random.Range(0, skillsShown.Count)]) {
            case TrainingItem.CONSISTENCY:
                player.incrementConsistency();
                skillGain.consistency = true;
                break;
            case TrainingItem.AGGRESSION:
                player.incrementAggression();
                skillGain.aggression = true;
                break;
            case TrainingItem.ECONOMY:
                player.incrementEconomy();
                skillGain.economy = true;
                break;
            case TrainingItem.INCISIVENESS:
                player.incrementIncisiveness();
                skillGain.incisiveness = true;
                break;
        }

        return skillGain;
    }

    /// <summary>
    /// Both innings are searched by player, since player.team only knows the league's own teams.
    /// </summary>
    private static List<TrainingItem> getSkillsShownInMatch(Scorecard scorecard, Player player) {
        List<TrainingItem> skills = new List<TrainingItem>();
        foreach (Inning inning in new Inning[] { scorecard.firstInning, scorecard.secondInning }) {
            foreach (Batter batter in inning.battingEleven.batters.Where(batter => batter.batsman == player)) {
                if (batter.runsScored >= 25) {
                    skills.Add(TrainingItem.CONSISTENCY);
                }
                if (batter.runsScored >= 15 && batter.runsScored * 2 >= batter.ballsFaced * 3) {
                    skills.Add(TrainingItem.AGGRESSION);
                }
            }
            foreach (Bowler bowler in inning.bowlingEleven.bowlers.Where(bowler => bowler.player == player)) {
                if (bowler.getWicketsTaken() >= 2) {
                    skills.Add(TrainingItem.INCISIVENESS);
                }
                if (bowler.overs.Count >= 2 && bowler.getRunsConceded() <= bowler.overs.Count * 7) {
                    skills.Add(TrainingItem.ECONOMY);
                }
            }
        }
        return skills;
    }

    /// <summary>
    /// Percent chance of a growth pass: 40 up to 22 years old, 30 up to 26, 20 up to 30, 10 up to
    /// 32, then none. Icon players never grow.
    /// </summary>
    private static int getGrowthChance(Player player) {
        if (player is IconPlayer) {
            return 0;
        }
        if (player.age <= 22) {
            return 40;
        }
        if (player.age <= 26) {
            return 30;
        }
        if (player.age <= 30) {
            return 20;
        }
        if (player.age <= 32) {
            return 10;
        }
        return 0;
    }

    /// <summary>
    /// 0, 1 or 2 points for the player's training item. With the growth chance c, two points come
    /// c/2 percent of the time and one point a further 3c/2 percent; for example at 22 years old
    /// 20% give two, 60% one and 20% nothing. A skill at 99 gains nothing.
    /// </summary>
    public static int getAttributeIncreaseWhenTraining(Player player) {
        int chance = getGrowthChance(player);
        if (player.getAttributeFor(player.trainingItem) >= 99) {
            return 0;
        }
        int roll = Random.Range(0, 100);
        if (roll < chance / 2) {
            return 2;
        }
        if (roll < chance * 2) {
            return 1;
        }
        return 0;
    }
}
