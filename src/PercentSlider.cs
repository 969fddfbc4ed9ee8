/*
 * Slider with a percent label. Start clears the label and zeroes the slider. updateValue animates
 * the label from its current number to the new percent while a utility updates the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class PercentSlider : MonoBehaviour {
    public Slider slider;
    public Text text;

    private void Start() {
        this.text.text = string.Empty;
        slider.value = 0f;
    }

    public void updateValue(int percent) {
        this.adjustText(percent);
        utils.updateSliderAttributesWithoutColor(this, this.slider, percent);
    }

    private void adjustText(int percent) {
        // An empty label, as left by Start, counts up from 0.
        if(this.text.text == string.Empty) {
            this.StartCoroutine(utils.increment(this.text, 0, percent, true));
            return;
        }

        // Drops the last character as a suffix, so a label of 45% parses as 45. An equal value
        // takes the decrement path.
        int existingValue = int.Parse(this.text.text.Substring(0, this.text.text.Length - 1));

        if(existingValue < percent) {
            this.StartCoroutine(utils.increment(this.text, existingValue, percent, true));
        } else {
            this.StartCoroutine(utils.decrement(this.text, existingValue, percent, true));
        }
    }
}
