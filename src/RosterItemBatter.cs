/*
 * An arrangeable batting-order row that keeps the inning's battingEleven in step with the rows on
 * screen when two rows are swapped.
 */
using UnityEngine;

public class RosterItemBatter : RosterItemArrangable 
{
    private Inning inning;
    private Batter batter;

    public void Initialize(Batter batter, int index, Inning inning, RosterItemArrangable previous, RosterItemArrangable next)
    {
        this.batter = batter;
        this.inning = inning;
        base.Initialize(batter.batsman, index, previous, next);
    }


    public override void onReorder(RosterItemArrangable itemToSwapWith)
    {
        // swap exchanges only the rows' players while their indices stay put. Swapping the two
        // battingEleven entries at those same indices keeps the list and the rows matching.
        swap(itemToSwapWith);
        Batter temp = inning.battingEleven[itemToSwapWith.index];
        inning.battingEleven[itemToSwapWith.index] = inning.battingEleven[index];
        inning.battingEleven[index] = temp;
    }
}
