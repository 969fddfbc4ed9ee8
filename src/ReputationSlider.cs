/*
 * Shows a reputation number both as text and as a slider set to one hundredth of it. updateValue
 * animates the text counting toward the new value and passes the slider to utils to update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReputationSlider : MonoBehaviour
{

    public Slider slider;
    public Text sliderText;

    public void updateValueWithoutAnimation(int value)
    {
        sliderText.text = value + "";
        slider.value = value / 100f;
    }

    public void updateValue(int value)
    {
        adjustText(value);
        utils.updateSliderAttributesWithoutColor(this, slider, value);
    }

    private void adjustText(int value)
    {
        // An empty label counts up from zero.
        if (sliderText.text == string.Empty)
        {
            StartCoroutine(utils.increment(sliderText, 0, value, false));
        }
        else
        {
            // Otherwise the label's current text is parsed as the start value, so the label must
            // hold a plain integer. An equal start and target goes to decrement.
            int startValue = int.Parse(sliderText.text);

            if (startValue < value)
            {
                StartCoroutine(utils.increment(sliderText, startValue, value, false));
            }
            else
            {
                StartCoroutine(utils.decrement(sliderText, startValue, value, false));
            }
        }
    }
}
