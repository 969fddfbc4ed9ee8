/*
 * A row of Image segments acts as a 0-based slider. Dragging over a segment sets the value to that
 * segment's index. Segments up to the value take the colour of the value's band, the rest turn
 * light gray, and every update is reported to the callback. Initialize must run first, since it
 * sets the callback and collects the segments.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraggableSlider : MonoBehaviour, IDragHandler {

    public Image[] children;

    private int value;
    private DraggableSliderCallback callback;

    public void Initialize(int numToInitialize, DraggableSliderCallback callback)
    {
        this.callback = callback;
        this.value = numToInitialize;
    
        children = GetComponentsInChildren<Image>();
        updateUX();
    }

    public void OnDrag(PointerEventData eventData){

        GameObject container = eventData.pointerCurrentRaycast.gameObject;

        if (container == null || container.GetComponentInParent<DraggableSlider>() == null)
        {
            return;
        }

        // The value is the sibling index of the object under the pointer, so segments must be
        // siblings in the same order as children.
        this.value = container.transform.GetSiblingIndex();
        updateUX();
    }

    private void updateUX()
    {
        T20Color color = getColor(value);

        // Example: value 6 colours segments 0 to 6 with SLIDER_RED_LIGHT and grays the rest.
        for(int e = 0; e <= value; e++)
        {
            children[e].color = color.color;
        }

        for(int e = value + 1; e < children.Length; e++)
        {
            children[e].color = T20Color.LIGHT_GRAY.color;
        }

        // Fires from Initialize and on every drag event, even when the index has not changed.
        this.callback.onSliderChanged(value);
    }

    private T20Color getColor(int index)
    {
        // Bands of two indexes each (0–1, 2–3, 4–5, 6–7, 8–9), and anything from 10 upward gets
        // SLIDER_RED_DARK.
        if(index <= 1)
        {
            return T20Color.SLIDER_BLUE_DARK;
        }else if (index <= 3)
        {
            return T20Color.SLIDER_BLUE_DARKER;
        }
        else if (index <= 5)
        {
            return T20Color.SLIDER_BLUE_LIGHT;
        }
        else if (index <= 7)
        {
            return T20Color.SLIDER_RED_LIGHT;
        }
        else if (index <= 9)
        {
            return T20Color.SLIDER_RED_DARKER;
        }
        return T20Color.SLIDER_RED_DARK;
    }

}
