/*
 * Shows a wicket popup for a dismissed batter. It picks the user-team or the opponent prefab based
 * on the batsman's team, parents it to the canvas, fills the batter avatar, and connects the yes
 * and no callbacks.
 */
using UnityEngine;

public class WicketOverlay : YesNoOverlay {
  public BatterAvatarPrefab batterAvatar;

  public static WicketOverlay load(Canvas canvas, Batter batter, System.Action yesCallback, System.Action noCallback) {
    GameObject obj = null;
    if (batter.batsman.isUserTeamPlayer()) {
      obj = Instantiate(Prefabs.load(Prefabs.WICKET_OVERLAY_USER)) as GameObject;
    } else {
      obj = Instantiate(Prefabs.load(Prefabs.WICKET_OVERLAY)) as GameObject;
    }
    // Passing false keeps the prefab's own local layout rather than keeping its world position.
    obj.transform.SetParent(canvas.transform, false);
    var overlay = obj.GetComponent<WicketOverlay>();
    overlay.batterAvatar.Initialize(batter);
    overlay.Initialize(canvas, null, null, yesCallback, noCallback);
    return overlay;
  }

  public override bool shouldLogOverlayClick() {
    return false;
  }
}
