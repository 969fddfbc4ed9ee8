/*
 * Base for roster rows that each hold one player at a list index. Initialize picks the batter,
 * bowler or plain avatar variant from the avatar's runtime type, wrapping the player in a new
 * Batter or Bowler as needed. swap exchanges the players of two rows and redraws both.
 */
using UnityEngine;
using UnityEngine.UI;


public abstract class RosterItem : ProjectBaseBehavior
{
    public PlayerAvatarPrefab avatar;
    public Player player;
    public int index;

    public void onClickViewProfile()
    {
        loadPlayerView(player);
    }

    public virtual void Initialize(Player player, int index)
    {
        this.player = player;
        this.index = index;
        if (avatar is BatterAvatarPrefab)
        {
            (avatar as BatterAvatarPrefab).Initialize(new Batter(player));
        }
        else if (avatar is BowlerAvatarPrefab)
        {
            (avatar as BowlerAvatarPrefab).Initialize(new Bowler(player));
        }
        else 
        {
            avatar.Initialize(player);
        }
    }

    public void reInitialize()
    {
        Initialize(player, index);
    }

    /// <summary>
    /// Only the players move, and each row keeps its own index. reInitialize goes through the
    /// virtual Initialize, so each row redraws the way its own type does.
    /// </summary>
    public virtual void swap(RosterItem rosterItem)
    {
        Player tempPlayer = player;
        player = rosterItem.player;
        rosterItem.player = tempPlayer;
        reInitialize();
        rosterItem.reInitialize();
    }
}
