using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class RadialSliderPrefab : MonoBehaviour 
{
    public Image sliderImage;
    public MultiTextFadeablePrefab textFadeablePrefab;
    

    /// <summary>
    /// The fill is reset to zero before animating, so calling this again stops the running fill and
    /// restarts it from empty rather than from the old value.
    /// </summary>
    public void Initialize(int sliderValue, List<string> sliderText) 
    {
        StopAllCoroutines();
        sliderImage.fillAmount = 0;
        textFadeablePrefab.setStringsToUse(sliderText);
        // Colour is picked on a 0 to 1 scale, so sliderValue is expected to lie between 0 and 100.
        sliderImage.color = utils.getSliderColor(sliderValue / 100f);
        StartCoroutine(increaseSlider(sliderValue, 0f)); 
    }

    private IEnumerator increaseSlider(int fillAmount, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // Steps by 1 percent and pauses every fourth step, so a value of 100 takes about 26 short
        // waits.
        for (int i = 0; i <= fillAmount; i++)
        {
            sliderImage.fillAmount = i / 100f;
            if (i % 4 == 0)
            {
                yield return new WaitForSeconds(.005f);
            }
        }
        yield return null;
    }

}
