/*
 * Post-match row that shows a player's avatar, the player's injury status text and the injury
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class PostMatchInjuryItem : ProjectBaseBehavior
{
    public PlayerAvatarPrefab avatar;
    public Text injuryStatus;
    public Text injury;

    public void Initialize(Player player)
    {
        avatar.Initialize(player);
        injuryStatus.text = player.injuryStatus.getInjuryStatus();
        injury.text = player.injuryStatus.injury;
    }

}
