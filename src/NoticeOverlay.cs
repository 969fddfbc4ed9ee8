/*
 * Alert overlay loaded from the notice prefab. Title, help text and the acknowledge callback go to
 * AlertOverlay.Initialize. Unlike AlertOverlay.load, it makes no null-canvas check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NoticeOverlay : AlertOverlay {
    public static void load(Canvas canvas, string title, string helpText, Action callback) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/notice_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        overlay.GetComponent<AlertOverlay>().Initialize(canvas, title, helpText, callback);
    }
}
