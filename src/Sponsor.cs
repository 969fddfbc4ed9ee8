/*
 * Defines a sponsor offer, made of payment amounts plus display info, and a static catalogue of
 * sponsor names and sprite paths that offers are drawn from.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Sponsor {

    public readonly SponsorInfo info;
    public readonly int moneyPerGame;
    public readonly int moneyPerWin;

    /// <summary>
    /// The constructor takes moneyPerWin before moneyPerGame, the reverse of the field order above.
    /// </summary>
    public Sponsor(SponsorInfo info, int moneyPerWin, int moneyPerGame)
    {
        this.info = info;
        this.moneyPerWin = moneyPerWin;
        this.moneyPerGame = moneyPerGame;
    }
}

[Serializable]
public class SponsorInfo
{

    public readonly string name;
    public readonly string spritePath;

    public static List<SponsorInfo> sponsorInfos;

    public SponsorInfo(string name, string spritePath)
    {
        this.name = name;
        this.spritePath = spritePath;
    }

    /// <summary>
    /// Runs once before SponsorInfo is first used, so the five-entry catalogue exists whenever
    /// sponsorInfos is read.
    /// </summary>
    static SponsorInfo()
    {
        List<SponsorInfo> sponsorInfos = new List<SponsorInfo>();
        sponsorInfos.Add(new SponsorInfo("Farm Fresh", "sponsors2/farm_fresh"));
        sponsorInfos.Add(new SponsorInfo("Old Barrel Whiskey", "sponsors2/whiskey"));
        sponsorInfos.Add(new SponsorInfo("Early Bird Chicken", "sponsors2/early_bird_chicken"));
        sponsorInfos.Add(new SponsorInfo("Smith's Grocers", "sponsors2/smiths_grocers"));
        sponsorInfos.Add(new SponsorInfo("Cocktail Club", "sponsors2/cocktail_club"));
        SponsorInfo.sponsorInfos = sponsorInfos;
    }
}
