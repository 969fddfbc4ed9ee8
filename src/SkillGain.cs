/*
 * Records one player's gains as four skill flags, all false until set.
 */
using System;

[Serializable]
public class SkillGain {

    public Player player;
    public bool consistency;
    public bool aggression;
    public bool economy;
    public bool incisiveness;

    public SkillGain(Player player)
    {
        this.player = player;
    }
}
