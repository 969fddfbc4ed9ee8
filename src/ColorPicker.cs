/*
 * Lets the user choose a team colour from a panel of ColorPickerColor swatches. Initialize stores
 * the callback. onClickEdit shows the panel and binds each swatch to the T20Color.teamColors entry
 * at the same index. onClickDone passes the selected colour to the callback and hides the panel.
 */
using System;

using UnityEngine;
using System.Collections.Generic;

public class ColorPicker : MonoBehaviour
{
    public List<ColorPickerColor> colors;
    private Action<T20Color> callbackWhenDone;

    public void Start()
    {
        gameObject.SetActive(false);
    }

    public void Initialize(Action<T20Color> callbackWhenDone)
    {
        this.callbackWhenDone = callbackWhenDone;
    }

    public void onClickEdit()
    {
        gameObject.SetActive(true);
        
        // colors must not have more entries than T20Color.teamColors, or the indexing goes out of
        // range.
        for (int i = 0; i < colors.Count; i++)
        {
            colors[i].Initialize(T20Color.teamColors[i], this);   
        }    
    }

    public void unselectAll()
    {
        foreach (ColorPickerColor color in colors)
            color.unselectColor();
    }

    public void onClickDone()
    {
        callbackWhenDone(getSelectedColor());
        gameObject.SetActive(false);
    }

    private T20Color getSelectedColor()
    {
        foreach (ColorPickerColor color in colors)
        {
            if (color.isSelected)
                return color.color;
        }

        // Reached only when no swatch is selected, in which case onClickDone throws before hiding
        // the panel.
        throw new UnityException("How'd we get here");
    }
}
