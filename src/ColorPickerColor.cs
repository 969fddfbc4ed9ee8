/*
 * One swatch in the colour picker. Initialize sets its colour and preselects it if it matches the
 * player team's current colour. onClick first clears every swatch through the picker, so only one
 * swatch stays selected; selection is shown by restoring the background alpha.
 */
using UnityEngine.UI;
using UnityEngine;

public class ColorPickerColor : MonoBehaviour
{
    public Image background;
    public Image colorImage;
    public T20Color color;
    public bool isSelected;

    private ColorPicker picker;

    public void Initialize(T20Color color, ColorPicker picker)
    {
        this.color = color;
        colorImage.color = color.color;
        this.picker = picker;

        if (color.Equals(GameManager.currentGame.playerTeam.color))
            onClick();
        else
            unselectColor();
    }

    public void unselectColor()
    {
        background.zeroAlpha();
        isSelected = false;
    }

    public void onClick()
    {
        picker.unselectAll();
        background.regularAlpha();
        isSelected = true;
    }
}
