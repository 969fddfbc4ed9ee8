/*
 * Alert-style overlay for a completed innings. load uses the scene's canvas and sets the team logo
 * sprite. It passes the score-and-wickets string as the title, the overs string as help text, and
 * the callback to run on acknowledge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InningsCompletedOverlay : AlertOverlay {
    public Image teamLogo;

    public static void load(String score_and_wickets, String overs, Team team, Action callback) {
        Canvas canvas = UnityEngine.Object.FindObjectOfType<Canvas>();
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/innings_completed_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        overlay.GetComponent<InningsCompletedOverlay>().teamLogo.sprite = team.sprite;
        overlay.GetComponent<AlertOverlay>().Initialize(canvas, score_and_wickets, overs, callback);
    }
}
