/// <summary>
/// Told the new value whenever a FancySliderPrefab steps up or down.
/// </summary>
public interface FancySliderCallback {
    void onSliderChanged(int value);
}
