/*
 * Shows a player's form as four segments, coloured by how many are lit. Not in form lights one
 * red, getting set lights two yellow, almost set lights three green, and any other form value
 * lights all four green. Unlit segments take the faded colour.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerFormSlider : MonoBehaviour 
{
    public GameObject one, two, three, four;


    public void Initialize(PlayerForm form) 
    {
        if (form == PlayerForm.NOT_IN_FORM)
        {
            init(one, T20Color.FANCY_SLIDER_RED);
            init(two, T20Color.FANCY_SLIDER_FADED);
            init(three, T20Color.FANCY_SLIDER_FADED);
            init(four, T20Color.FANCY_SLIDER_FADED);
        }
        else if (form == PlayerForm.GETTING_SET)
        {
            init(one, T20Color.FANCY_SLIDER_YELLOW);
            init(two, T20Color.FANCY_SLIDER_YELLOW);
            init(three, T20Color.FANCY_SLIDER_FADED);
            init(four, T20Color.FANCY_SLIDER_FADED);
        }
        else if (form == PlayerForm.ALMOST_SET)
        {
            init(one, T20Color.FANCY_SLIDER_GREEN);
            init(two, T20Color.FANCY_SLIDER_GREEN);
            init(three, T20Color.FANCY_SLIDER_GREEN);
            init(four, T20Color.FANCY_SLIDER_FADED);
        }
        else 
        {
            init(one, T20Color.FANCY_SLIDER_GREEN);
            init(two, T20Color.FANCY_SLIDER_GREEN);
            init(three, T20Color.FANCY_SLIDER_GREEN);
            init(four, T20Color.FANCY_SLIDER_GREEN);
        }
    }

    private void init(GameObject obj, T20Color color) 
    {
        // GetComponentsInChildren includes the segment object's own Image. Every image on or under
        // the segment takes the colour, so a segment can be built from several images.
        foreach (Image image in obj.GetComponentsInChildren<Image>()) {
            image.color = color.color;
        }
    }
}
