/*
 * Button whose state tint fades every Graphic under its target graphic, not just one.
 * DoStateTransition picks the color for the selection state and, for color-tint transitions,
 * cross-fades all those graphics to it. The child list is gathered on first use and cached, so
 * graphics added later are not tinted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MultiImageButton : SButton {
    private Graphic[] m_graphics;

    protected Graphic[] Graphics {
        get {
            if(m_graphics == null)
                m_graphics = targetGraphic.GetComponentsInChildren<Graphic>();
            return m_graphics;
        }
    }

    protected override void DoStateTransition(SelectionState state, bool instant) {
        Color tintColor;
        switch(state) {
        case SelectionState.Normal:
            tintColor = this.colors.normalColor;
            break;
        case SelectionState.Highlighted:
            tintColor = this.colors.highlightedColor;
            break;
        case SelectionState.Pressed:
            tintColor = this.colors.pressedColor;
            break;
        case SelectionState.Disabled:
            tintColor = this.colors.disabledColor;
            break;
        default:
            // Any state not listed above tints to black.
            tintColor = Color.black;
            break;
        }

        // An inactive object gets no transition; any transition mode other than ColorTint throws
        // NotSupportedException.
        if(gameObject.activeInHierarchy) {
            switch(transition) {

            case Transition.ColorTint:
                ColorTween((tintColor * this.colors.colorMultiplier), instant);
                break;
            default:
                throw new NotSupportedException();
            }
        }
    }

    private void ColorTween(Color targetColor, bool instant) {
        if(targetGraphic == null)
            return;

        foreach(var graphic in Graphics)
            graphic.CrossFadeColor(targetColor, instant ? 0f : this.colors.fadeDuration, true, true);
    }
}
