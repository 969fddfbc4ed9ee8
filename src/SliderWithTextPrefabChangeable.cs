/*
 * Adds a change label to the slider text prefab: positive changes show with a plus sign, negative
 * ones in red, and zero as empty text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderWithTextPrefabChangeable : SliderWithTextPrefab {

    public Text valueChange;

    public void setChange(int change)
    {
        if(change > 0)
        {
            valueChange.text = "+" + change;
        }else if(change < 0)
        {
            valueChange.color = T20Color.RED.color;
            valueChange.text = change.ToString();
        }else
        {
            valueChange.text = string.Empty;
        }
    }

}
