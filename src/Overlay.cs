/*
 * Base for the overlays. Initialize stores the canvas, sets the title only when one is given, and
 * fills the help text either at once or, when a subclass overrides animateHelpText, by a typing
 * coroutine. shouldLoadOverlay lets loaders log and skip an overlay when there is no canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class Overlay : ProjectBaseBehavior {
    public Canvas canvas;
    public Text title;
    public Text overlayText;

    public void Initialize(Canvas canvas, string title, string helpText) {
        this.canvas = canvas;
        // A null title keeps the prefab's own title text.
        if (title != null) {
            this.title.text = title;
        }
        if (this.overlayText != null) {
            if(this.animateHelpText()) {
                this.overlayText.text = string.Empty;
                this.StartCoroutine(utils.writeText(this.overlayText, helpText, 0, 0.3f));
            } else {
                this.overlayText.text = helpText;
            }
        }
    }

    protected virtual bool animateHelpText() {
        return false;
    }

    public static bool shouldLoadOverlay(Canvas canvas, OverlayType type) {
        if(canvas == null) {
            T20Analytics.logSkippedOverlay(type);
            return false;
        }
        return true;
    }
}
