/*
 * Wraps a draggable slider and a text label; Initialize passes the starting value and callback
 * straight to the slider.
 */
using UnityEngine;

public class AggressionPrefab : MonoBehaviour {
  public DraggableSlider draggableSlider;
  public UnityEngine.UI.Text text;

  public void Initialize(int value, DraggableSliderCallback sliderCallback) {
    draggableSlider.Initialize(value, sliderCallback);
  }
}
