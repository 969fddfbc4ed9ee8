using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text that fades in from transparent each time triggerFadeIn is called.
/// </summary>
public class TextFadeInOnTriggerAnimation : MonoBehaviour {
    public Text text;

    public void setText(string value) {
        text.text = value;
    }

    /// <summary>
    /// Only alpha changes, so a colour set while the fade runs is kept.
    /// </summary>
    public void triggerFadeIn() {
        utils.zeroAlpha(text);
        StartCoroutine(fadeIn());
    }

    private IEnumerator fadeIn() {
        // Twenty steps of 0.05 alpha, one every 0.02 seconds.
        for (int i = 1; i <= 20; i++) {
            yield return new WaitForSeconds(0.02f);
            Color color = text.color;
            color.a = i * 0.05f;
            text.color = color;
        }
    }
}
