/*
 * Shows number in the child Text through utils.getNumberForDisplay, redrawing it every frame, in
 * the editor too, once Start has found the Text.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class FormattedIntTextPrefab : ProjectBaseBehavior {
    public int number;

    UnityEngine.UI.Text text;

    void Start() {
        text = GetComponentInChildren<UnityEngine.UI.Text>();
    }

    void Update() {
        if (text == null) return;

        parse();
    }

    void parse() {
        text.text = utils.getNumberForDisplay(number);
    }
}
