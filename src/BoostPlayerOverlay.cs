/*
 * Confirmation overlay for boosting one player. load builds the overlay from its prefab under the
 * canvas, stores the player and the caller that opened it, and gives onClickBoost to the yes/no
 * base as the yes action. On confirmation the player is marked boosted, the game's boost count
 * drops by one, the boost is logged and the caller is redrawn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BoostPlayerOverlay : YesNoOverlay {
    public PlayerAvatarPrefab prefab;

    private Player player;
    private RosterItemUserTeam rosterItem;
    private PlayerViewBaseBehavior playerView;

    /// <summary>
    /// Opened from a roster row or from the player view; the other one is null. Yes uses one boost
    /// and redraws the caller; no only closes.
    /// </summary>
    public static YesNoOverlay load(Canvas canvas, Player player, RosterItemUserTeam rosterItem, PlayerViewBaseBehavior playerView) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load(Prefabs.BOOST_PLAYER_OVERLAY)) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        BoostPlayerOverlay overlayScript = overlay.GetComponent<BoostPlayerOverlay>();
        overlayScript.player = player;
        overlayScript.rosterItem = rosterItem;
        overlayScript.playerView = playerView;
        // The avatar is set up before Initialize, whose message shows the boosts left as they
        // stand before this boost is taken.
        overlayScript.prefab.Initialize(player);
        overlayScript.Initialize(canvas, "Boost Player", "Boost " + player.name + " for the next game? Boosts left: " + GameManager.currentGame.boostsAvailable, overlayScript.onClickBoost, null);
        return overlayScript;
    }

    private void onClickBoost() {
        player.isBoosted = true;
        game.boostsAvailable--;
        T20Analytics.logBoost();
        if (rosterItem != null) {
            rosterItem.reInitialize();
        }
        if (playerView != null) {
            playerView.Initialize();
        }
    }
}
