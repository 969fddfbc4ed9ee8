/*
 * Alert overlay showing a player's avatar and a speech line. load fills the avatar and passes the
 * speech as help text, with no title, along with the acknowledge callback. animateHelpText returns
 * true, so the speech is typed out instead of shown at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerChatOverlay : AlertOverlay {
    public PlayerAvatarPrefab prefab;

    public static PlayerChatOverlay load(Canvas canvas, Player player, string speech, System.Action onClickAcknowledge) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/player_chat_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        PlayerChatOverlay overlayScript = overlay.GetComponent<PlayerChatOverlay>();
        overlayScript.prefab.Initialize(player);
        overlayScript.Initialize(canvas, null, speech, onClickAcknowledge);
        return overlayScript;
    }

    protected override bool animateHelpText() {
        return true;
    }
}
