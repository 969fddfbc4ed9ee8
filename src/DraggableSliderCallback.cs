/// <summary>
/// Told the new value whenever a DraggableSlider moves.
/// </summary>
public interface DraggableSliderCallback {
    void onSliderChanged(int value);
}
