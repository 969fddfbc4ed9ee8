/*
 * A list row for picking a player. It fills the avatar and keeps the player. Select hands the
 * player to the caller's callback, and view profile opens the player's profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectPrefab : ProjectBaseBehavior
{
    public PlayerAvatarPrefab prefab;
    private Player player;
    System.Action<Player> callback;

    public void Initialize(Player player, System.Action<Player> callback)
    {
        this.prefab.Initialize(player);
        this.player = player;
        this.callback = callback;
    }

    public void onViewProfile()
    {
        loadPlayerView(player);
    }

    public void onClickSelect()
    {
        callback(player);
    }
}
