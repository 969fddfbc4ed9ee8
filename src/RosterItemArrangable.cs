/*
 * Adds up and down buttons to a roster row. Each row is linked to its neighbours, and a press
 * hands the neighbour to the subclass's onReorder.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class RosterItemArrangable : RosterItem
{
    public SButton upButton;
    public SButton downButton;
    private RosterItemArrangable previous;
    private RosterItemArrangable next;

    public void onClickDown()
    {
        onReorder(next);
    }

    public void onClickUp()
    {
        onReorder(previous);
    }

    public virtual void Initialize(Player player, int index, RosterItemArrangable previous, RosterItemArrangable next )
    {
        Initialize(player, index);
        this.previous = previous;
        this.next = next;
        // The first row has no previous row and the last has no next row, so their up or down
        // button is disabled. Nothing here re-enables a button, so a row reused for a middle slot
        // needs its buttons already interactable.
        if (next == null)
        {
            downButton.interactable = false;
        }
        if (previous == null)
        {
            upButton.interactable = false;
        }
    }

    public abstract void onReorder(RosterItemArrangable itemToSwapWith);
    
}
