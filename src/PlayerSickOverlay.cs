/*
 * Yes/no overlay for a sick player. load fills the avatar and passes the caller's title and
 * description. Yes only closes it, while no calls loadRosterUserTeam through onClickLoadRoster
 * before the overlay is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSickOverlay : YesNoOverlay {
    public PlayerAvatarPrefab avatar;

    public static PlayerSickOverlay load(Canvas canvas, Player player, string title, string description) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load(Prefabs.PLAYER_SICK_OVERLAY)) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        PlayerSickOverlay overlayScript = overlay.GetComponent<PlayerSickOverlay>();
        overlayScript.avatar.Initialize(player);
        overlayScript.Initialize(canvas, title, description, null, overlayScript.onClickLoadRoster);
        return overlayScript;
    }

    public void onClickLoadRoster() {
        this.loadRosterUserTeam();
    }
}
