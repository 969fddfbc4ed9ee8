/*
 * A fixed batting-order row for a batter who is either in or out. It is tinted green while batting
 * and red once out.
 */
using UnityEngine;
using UnityEngine.UI;

public class RosterItemBatterNotArrangeable : RosterItem
{
    private Inning inning;

    public void Initialize(Batter batter, int index, Inning inning)
    {
        this.inning = inning;
        (avatar as BatterAvatarPrefab).Initialize(batter);
        // Any batter who is neither batting nor out throws, so only those two states may be shown
        // here.
        if (batter.isBatting())
        {
            GetComponent<Image>().color = T20Color.LIST_BACKGROUND_GREEN.color;
        }
        else if (batter.isOut())
        {
            GetComponent<Image>().color = T20Color.LIST_BACKGROUND_RED.color;
        }
        else 
        {
            throw new UnityException("How'd we get here");
        }
        // player and index are set by hand because the base Initialize is not called here.
        player = batter.batsman;
        this.index = index;
    }


}
