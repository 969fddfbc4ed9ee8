/*
 * A slider with a numeric label, configured through the nested fluent Builder. Initialize stores
 * the target value, animates the label from a start number to that target, and updates the slider
 * through utils, either with or without colour changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderWithTextPrefab : MonoBehaviour
{

    public Slider slider;
    public Text sliderValueText;

    public int value;

    /// <summary>
    /// Set after the first Initialize. When the builder uses onlyUseStartValueInitially, later
    /// calls animate from the label's current number instead of from the builder's start value.
    /// </summary>
    private bool initialized;
    
    public class Builder
    {
        public int startValue;
        public bool useSliderDefaultColors;
        public bool onlyUseStartInitially;

        public Builder()
        {
        }

        public Builder onlyUseStartValueInitially()
        {
            onlyUseStartInitially = true;
            return this;
        }

        public Builder setStartValue(int startValue)
        {
            this.startValue = startValue;
            return this;
        }

        public Builder useDefaultColors()
        {
            useSliderDefaultColors = true;
            return this;
        }

        public Builder useCustomColors()
        {
            useSliderDefaultColors = false;
            return this;
        }
    }

    public void Initialize(Builder builder, int sliderValue)
    {
        value = sliderValue;

        if (!builder.onlyUseStartInitially || !initialized)
        {
            // The start value is treated as a percentage: 40 puts the slider at 0.4.
            slider.value = builder.startValue / 100f;
            sliderValueText.text = builder.startValue + "";
            StartCoroutine(utils.animateText(sliderValueText, builder.startValue, sliderValue, false));
        }
        else
        {
            // Parses the label text, so the label must still hold a plain integer from the last
            // animation.
            StartCoroutine(utils.animateText(sliderValueText, int.Parse(sliderValueText.text), sliderValue, false));
        }
        
        initialized = true;

        if (builder.useSliderDefaultColors)
        {
            utils.updateSliderAttributes(this, slider, sliderValue);
        }
        else
        {
            utils.updateSliderAttributesWithoutColor(this, slider, sliderValue);
        }
    }
}
