/*
 * Rating prompt built on the alert overlay with no callback. onClickRate logs the chosen value,
 * stores it in the saved having-fun entity, and closes the overlay through the acknowledge handler
 * after a short delay.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HavingFunOverlay : AlertOverlay {
    public static AlertOverlay load(Canvas canvas) {
        GameObject overlay = UnityEngine.Object.Instantiate(Prefabs.load("prefabs/UI/Overlay/having_fun_overlay")) as GameObject;
        overlay.transform.SetParent(canvas.transform, false);
        HavingFunOverlay overlayScript = overlay.GetComponent<HavingFunOverlay>();
        overlayScript.Initialize(canvas, null, null, null);
        return overlayScript;
    }

    public void onClickRate(int value) {
        T20Analytics.logHavingFunRating(value);
        AppState.getHavingFunDefinition().getEntity().rating = value;
        AppState.getHavingFunDefinition().saveEntity();
        StartCoroutine(this.end());
    }

    private IEnumerator end() {
        // The 0.3 second delay keeps the overlay visible briefly after a rating is tapped.
        yield return new WaitForSeconds(0.3f);
        this.onClickAcknowledgeButton();
    }
}
