/*
 * Confirms releasing a player. load shows the player's avatar and sets yes to the caller's release
 * callback. It also shows the contract's release cost as a negative amount.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ReleasePlayerOverlay : YesNoOverlay {
    public PlayerAvatarPrefab prefab;
    public MoneyTextPrefab releaseCost;

    public static YesNoOverlay load(Canvas canvas, Player player, Action processReleaseCallback) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/release_player_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        ReleasePlayerOverlay overlayScript = overlay.GetComponent<ReleasePlayerOverlay>();
        overlayScript.prefab.Initialize(player);
        overlayScript.Initialize(canvas, null, null, processReleaseCallback, null);
        // Negated, so a release cost of 200 displays as -200.
        overlayScript.releaseCost.number = -1 * player.currentContract.getReleaseCost();
        return overlayScript;
    }
}
