/*
 * Spawns the empty-roster notice under the given canvas with no title or text, and sets its
 * callback to the overlay's own loadMarket.
 */
using UnityEngine;

public class RosterEmptyOverlay : NoticeOverlay
{
    public static void load(Canvas canvas)
    {
        var prefab = Instantiate(Prefabs.load("prefabs/UI/Overlay/roster_empty_overlay")) as GameObject;
        prefab.transform.SetParent(canvas.transform, false);
        var noticeOverlay = prefab.GetComponent<RosterEmptyOverlay>();
        noticeOverlay.Initialize(canvas, null, null, noticeOverlay.loadMarket);
    }
}
