/*
 * Confirmation overlay for an accepted contract. load finds the scene's canvas, fills the avatar
 * with the player, and wires yes to unload the active scene and no to load the user's roster. An
 * explosion animation plays shortly after the overlay appears. Clicks on it are not logged.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ContractAcceptedOverlay : YesNoOverlay {
    public PlayerAvatarPrefab prefab;
    public Animator explosionAnimator;

    public static YesNoOverlay load(Player player) {
        Canvas canvas = UnityEngine.Object.FindObjectOfType<Canvas>();
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/contract_accepted_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        ContractAcceptedOverlay overlayScript = overlay.GetComponent<ContractAcceptedOverlay>();
        overlayScript.prefab.Initialize(player);
        overlayScript.Initialize(canvas, null, null, overlayScript.onOkayCallback, overlayScript.loadUserTeamSceneCallback);
        overlayScript.StartCoroutine(overlayScript.explode());
        return overlayScript;
    }

    /// <summary>
    /// Turns off the yes/no click logging done by the base class.
    /// </summary>
    public override bool shouldLogOverlayClick() {
        return false;
    }

    private void onOkayCallback() {
        unloadActiveScene();
    }

    private void loadUserTeamSceneCallback() {
        // Read before loadRosterUserTeam runs, then recorded as the roster scene's previous scene,
        // while the negotiation scene's entry is removed from the map.
        var previousScene = getPreviousScene();
        loadRosterUserTeam();
        Scene.currentSceneToPreviousSceneMap[Scene.ROSTER_USER.name] = previousScene;
        Scene.currentSceneToPreviousSceneMap.Remove(Scene.PLAYER_CONTRACT_NEGOTITATION.name);
    }

    private IEnumerator explode() {
        // The 0.1 second wait lets the overlay appear before the sound and the explode trigger
        // fire.
        yield return new WaitForSeconds(0.1f);
        SpinSound.Play();
        explosionAnimator.SetTrigger("explode");
    }
}
