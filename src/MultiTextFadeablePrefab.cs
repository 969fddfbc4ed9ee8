/*
 * A Text that cycles through a list of lines, switching every 1.5 seconds once setStringsToUse
 * gives it a non-empty list. The first Update starts a single endless coroutine. A later list
 * replaces the lines that coroutine reads, but currentString keeps counting and is taken modulo
 * the new count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class MultiTextFadeablePrefab : Text {
    List<string> stringsToUse;
    public List<Color> colorOverrides;
    int currentString = 0;
    bool started = false;

    protected override void Start() {
        base.Start();
    }

    public void setStringsToUse(List<string> stringsToUse) {
        this.stringsToUse = stringsToUse;
        text = stringsToUse[0];
    }

    void Update() {
        if (started) return;
        if (stringsToUse == null || stringsToUse.Count == 0) return;

        started = true;
        text = stringsToUse[currentString++ % stringsToUse.Count];
        StartCoroutine(updateText(1.5f));
    }

    IEnumerator updateText(float delay) {
        // Loops forever, waiting 1.5 seconds per step; it stops only when the object is disabled or
        // destroyed.
        while (true) {
            yield return new WaitForSeconds(delay);

            if (colorOverrides.Count != 0) {
                // The index is currentString modulo the line count, so colorOverrides needs at
                // least as many entries as there are lines.
                color = colorOverrides[currentString % stringsToUse.Count];
            }
            text = stringsToUse[currentString++ % stringsToUse.Count];
        }
    }
}
