/*
 * Slider with text that also shows a season gain beside the skill.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerViewSliderPrefab : SliderWithTextPrefab
{
    public Text gainText;

    public void Initialize (SliderWithTextPrefab.Builder builder, int skill, int gain)
    {
        base.Initialize (builder, skill);

        // Zero gain clears the text; e.g. a gain of 2 shows +2.
        if (gain != 0) {        
            this.gainText.text = "+" + gain.ToString ();
        } else {
            this.gainText.text = string.Empty;  
        }

    }
}
