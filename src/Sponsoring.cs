/*
 * Holds the three sponsor offers currently open to the user, rebuilt from reputation and a random
 * pick from the catalogue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Sponsoring {

    public List<Sponsor> availableSponsors = new List<Sponsor>();

    public Sponsoring()
    {
        regenerateSponsors();
    }

    public void regenerateSponsors()
    {
        int averageSponsorship = (int) (GameManager.currentGame.reputation / 2.5f * Money.THOUSAND) + Money.TEN_THOUSAND;
        availableSponsors.Clear();
        // Ordering by a random key shuffles the catalogue; Take(3) and the indexes below need at
        // least three entries.
        List<SponsorInfo> sponsorInfos = SponsorInfo.sponsorInfos.OrderBy(x => UnityEngine.Random.Range(0, 100)).Take(3).ToList();
        // Integer Random.Range excludes its upper bound, so Range(1,2) is always 1: with an
        // average of 30000 this offer pays 27000 per game and nothing per win.
        availableSponsors.Add(new Sponsor(sponsorInfos[0], 0, averageSponsorship - (UnityEngine.Random.Range(1, 2) * averageSponsorship / 10)));
        availableSponsors.Add(new Sponsor(sponsorInfos[1], averageSponsorship + (UnityEngine.Random.Range(4, 5) * averageSponsorship / 10), 0));
        availableSponsors.Add(new Sponsor(sponsorInfos[2], averageSponsorship - (UnityEngine.Random.Range(2, 4) * averageSponsorship / 10), averageSponsorship - (UnityEngine.Random.Range(5, 6) * averageSponsorship / 10)));
    }
}
