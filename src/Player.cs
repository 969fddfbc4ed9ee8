/*
 * Holds a player's fixed profile, types and traits, plus mutable skill, contract, age, injury and
 * cost, and derives the values the screens and match code read. Skill is stored privately. The
 * public currentSkill applies any boost, while increments, season gains, type checks and cost all
 * work from the stored values. Team membership is not stored but found by scanning the league on
 * each access. endSeason ages the player, grows skills, resets the season baseline and reprices.
 */
using System;
using UnityEngine;

[Serializable]
public class Player
{
	public readonly PlayerProfile profile;
	public readonly BatsmanType batsmanType;
	public readonly BowlerType bowlerType;
	private Skill _currentSkill;
	public readonly PlayerAttribute playerAttribute;
	public readonly MentalAttribute mentalAttribute;
	public bool isBoosted = false;
	public TrainingItem trainingItem;
	public int originalSigningYear = 2018;
	

	public int marketCost;
	public PlayerContract currentContract;
	public int age;
	public Skill seasonStartSkill;
	public PlayerInjuryStatus injuryStatus = new PlayerInjuryStatus();

	public bool isPlanningToRetireAtEndOfSeason = false;
	public static int AGE_TO_START_THINKING_ABOUT_RETIREMENT = 31;

	public Player (PlayerProfile profile, int age, BatsmanType batsmanType, BowlerType bowlerType, Skill currentSkill, PlayerAttribute playerAttribute, MentalAttribute mentalAttribute)
	{
		this.profile = profile;
		this.age = age;
		this.batsmanType = batsmanType;
		this.bowlerType = bowlerType;
		this._currentSkill = currentSkill;
		this.playerAttribute = playerAttribute;
		this.mentalAttribute = mentalAttribute;
		// Builds the baseline from the four values rather than reusing the stored skill, so season
		// gains start at 0 and measure change from here.
		this.seasonStartSkill = new Skill(currentSkill.consistency, currentSkill.aggression, currentSkill.economy, currentSkill.incisiveness);
		// Cost is derived from skills, so it must come after _currentSkill is assigned.
		generateNewPlayerCost();
	}

	public Skill currentSkill
	{
		get
		{
			// A boost adds 20 to each value, capped at 99: 60 becomes 80, and 85 becomes 99. A new
			// Skill is built on each read, leaving the stored values unchanged.
			if(isBoosted)
			{
				return new Skill(Mathf.Min(_currentSkill.consistency + 20, 99), Mathf.Min(_currentSkill.aggression + 20, 99), Mathf.Min(_currentSkill.economy + 20, 99), Mathf.Min(_currentSkill.incisiveness + 20, 99));
			}
			return _currentSkill;
		}
	}

	public bool isUserTeamPlayer()
	{
		if(team == null)
		{
			return false;
		}
		return team.isUserTeam();
	}

	public Team team
	{
		get
		{
			// Scans every player of every team in the league and returns the first team that holds
			// this exact object, or null if none does; GameManager.league must be set.
			foreach(var team in GameManager.league.teams)
				foreach(var currentPlayer in team.players)
					if(currentPlayer == this)
						return team;
			return null;
		}
	}
	
	public int positionInTeam
	{
		get
		{
			if(team == null)
			{
				return -1;
			}
			// Gives -1 for a player without a team, otherwise the index in that team's list.
			return team.players.IndexOf(this);
		}
	}
	
	public virtual void endSeason()
	{
		// Contract expiry, retirement planning and the injury reset apply only to user-team
		// players; other players go straight to ageing.
		if(isUserTeamPlayer())
		{
			if(currentContract.isContractExpiringThisSeason())
			{
				team.removePlayer(this);
				// A player whose contract expires leaves the team and skips ageing, growth and
				// repricing.
				return;
			}
			// Runs before age++, so the check uses this season's age.
			tryRetiring();
			injuryStatus.injuryDuration = 0;
		}
		age++;
		// Ten growth passes happen per season, each given null as its first argument.
		for(int i = 0;i < 10;i++)
		{
			PlayerGenerator.growAttributes(null, this);
		}
		// The new season's baseline is taken after growth, from the skills without a boost, so seasonal
		// gains start from zero.
		seasonStartSkill.consistency = _currentSkill.consistency;
		seasonStartSkill.aggression = _currentSkill.aggression;
		seasonStartSkill.economy = _currentSkill.economy;
		seasonStartSkill.incisiveness = _currentSkill.incisiveness;
		// Repriced after growth so the cost reflects the new skills.
		generateNewPlayerCost();
	}
	
	public int getAttributeFor(TrainingItem item)
	{
		if(item == TrainingItem.CONSISTENCY)
		{
			return _currentSkill.consistency;
		}
		else if(item == TrainingItem.AGGRESSION)
		{
			return _currentSkill.aggression;
		}
		else if(item == TrainingItem.ECONOMY)
		{
			return _currentSkill.economy;
		}
		else if(item == TrainingItem.INCISIVENESS)
		{
			return _currentSkill.incisiveness;
		}
		// Any other item throws.
		throw new UnexpectedSwitchCaseException();
	}
	
	/// <summary>
	/// Increments change the stored skill and apply no 99 cap.
	/// </summary>
	public void incrementConsistency()
	{
		_currentSkill.consistency++;
	}
	
	public void incrementAggression()
	{
		_currentSkill.aggression++;
	}
	
	public void incrementEconomy()
	{
		_currentSkill.economy++;
	}
	
	public void incrementIncisiveness()
	{
		_currentSkill.incisiveness++;
	}

	/// <summary>
	/// Random.Range(0, 2) gives 0 or 1, so an eligible player starts planning to retire half the time.
	/// </summary>
	private void tryRetiring()
	{
		// The player must be at least 31 with a contract ending next season, so the plan is set
		// one season before the final one.
		if(age >= AGE_TO_START_THINKING_ABOUT_RETIREMENT && currentContract.isContractExpiringNextSeason())
		{
			if(UnityEngine.Random.Range(0, 2) == 0)
			{
				isPlanningToRetireAtEndOfSeason = true;
			}
		}
	}

	public string getLastName()
	{
		if(!name.Contains(" "))
		{
			return name;
		}
		// Returns everything after the first space, so a three-word name keeps its last two words;
		// a name with no space comes back whole.
		return name.Substring(name.IndexOf(" ") + 1);
	}

    public int getBowlingSkill()
    {
        return _currentSkill.economy + _currentSkill.incisiveness;
	}

	public virtual string getAgeString()
	{
		return age + " years old";
	}

	public int getBattingSkill()
	{
		return _currentSkill.aggression + _currentSkill.consistency;
	}

	public Sprite getPlayerTypeIcon()
    {
		string icon;
		// The all-rounder check comes first, so it wins over the batting and bowling icons.
		if(isAllRounder())
		{
			icon = "icons/allrounder";
		}
		else if(isBetterBatsman())
        {
            icon = "icons/bat";
        }
        else
        {
            icon = "icons/bowl";
        }

        return Prefabs.loadSprite(icon);
    }

    public string getPlayerTypeDescription()
    {
		if(isAllRounder())
		{
			return "All Rounder";
		}
      if (isBetterBatsman())
        {
        return batsmanType.description;
        }
        return bowlerType.description;
    }

    public bool isBetterBatsman()
    {
        // Equal sums count as a bowler, giving the bowl icon and the bowler description.
        return this.getBattingSkill() > this.getBowlingSkill();
    }

	public bool isAllRounder()
	{
	    // && binds tighter than ||, so the test is whether the weaker discipline's sum exceeds 75.
	    // For example, batting 120 with bowling 80 is an all-rounder, and batting 120 with bowling
	    // 70 is not.
	    return isBetterBatsman() && getBowlingSkill() > 75 || !isBetterBatsman() && getBattingSkill() > 75;
	}

	public string getPlayerStatus()
	{
		if(isPlanningToRetireAtEndOfSeason)
		{
			return "(Retiring end of the season)";
		}
		// Null means there is no status to show.
		return null;
	}

	public override string ToString()
	{
		return "name: " + name + "\nage: " + age + "\nbatsman type: " +  batsmanType.ToString() + "\nbowler type: " + bowlerType.ToString() + "\nplayer attribute " + playerAttribute.ToString() + "\nmental attribute " + mentalAttribute.ToString() + "\ncurrent skill: " + _currentSkill.ToString() + "\nposition in team: " + positionInTeam;
	}

	private void generateNewPlayerCost()
	{
		// Each sum is halved, then divided by 9. Batting 180 gives an exponent of 10 and 1.55^10 ≈
		// 80.0; bowling 90 gives 5 and ≈ 8.9; so power ≈ 89.0.
		float battingSkill = getBattingSkill() / 2f / 9;
		float bowlingSkill = getBowlingSkill() / 2f / 9;
		float power = Mathf.Pow(1.55f, battingSkill) + Mathf.Pow(1.55f, bowlingSkill);
		// The product is truncated to an int before the ×10, so the skill-dependent part is always
		// a multiple of 10 on top of the two base constants.
		marketCost = Money.TEN_THOUSAND + Money.FIVE_THOUSAND + (int)(Money.FIVE_HUNDRED * power) * 10;
	}

	public string name
	{
		get
		{
			// Reads and writes go through the profile, so renaming the player renames the profile.
			return profile.playerName;
		}
		
		set
		{
			profile.playerName = value;
		}
	}

	public int getSeasonConsistencyGain()
	{
		// Compares the stored skill, not the boosted one, with the season-start baseline.
		return _currentSkill.consistency - this.seasonStartSkill.consistency;
	}

	public int getSeasonAggressionGain()
	{
		return _currentSkill.aggression - this.seasonStartSkill.aggression;
	}

	public int getSeasonEconomyGain()
	{
		return _currentSkill.economy - this.seasonStartSkill.economy;
	}

	public int getSeasonIncisivenessGain()
	{
		return _currentSkill.incisiveness - this.seasonStartSkill.incisiveness;
	}
}
