/*
 * A player built with age 0 whose age text is a dash. At season end it clears injury and leaves
 * its team when its contract expires.
 */
using System;
using UnityEngine;


[Serializable]
public class IconPlayer : Player
{
    public IconPlayer(PlayerProfile profile, BatsmanType batsmanType, BowlerType bowlerType, Skill currentSkill, PlayerAttribute playerAttribute, MentalAttribute mentalAttribute) : base(profile, 0, batsmanType, bowlerType, currentSkill, playerAttribute, mentalAttribute)
    {
    }

    /// <summary>
    /// Replaces the base season end, so this player is never aged, grown, repriced or considered
    /// for retirement.
    /// </summary>
    public override void endSeason()
    {
        injuryStatus.injuryDuration = 0; 

        if (currentContract.isContractExpiringThisSeason())
        {
            team.removePlayer(this);
        }
    }

    public override string getAgeString()
    {
        return "-";
    }
}
