/*
 * Shows a stepped value from zero to six as six segments, with plus and minus buttons. Initialize
 * stores the value, its bounds and the callback, then redraws. Each click moves the value by one,
 * redraws, and then reports the new value to the callback. The segments up to the value take the
 * slider's colour and the rest are faded. A button hides when the value reaches its bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class FancySliderPrefab : MonoBehaviour {
  public GameObject one;
  public GameObject two;
  public GameObject three;
  public GameObject four;
  public GameObject five;
  public GameObject six;
  public Button incrementButton;
  public Button decrementButton;
  /// <summary>
  /// Sets the most segments the slider can show; the increment button hides at this value even when
  /// maxIncrement is higher.
  /// </summary>
  public static int SLIDER_MAX_SIZE = 6;
  int numInitialized;
  int maxIncrement;
  int minDecrement;
  public Color color;
  GameObject[] objects;

  FancySliderCallback callback;

  void Start() {
    objects = new GameObject[] {one, two, three, four, five, six};
  }

  public int getValue() { return numInitialized; }

  /// <summary>
  /// Paints every segment faded, then recolours the first numInitialized of them; for example, a
  /// value of 3 lights one, two and three.
  /// </summary>
  void updateUX() {
    // Initialize can run before Start has built the array, so the array is built here when needed.
    if (objects == null) {
      objects = new GameObject[] { one, two, three, four, five, six };
    }
    foreach (var obj in objects) {
      init(obj, T20Color.FANCY_SLIDER_FADED.color);
    }
    // Indexing objects[i] needs numInitialized to be at most six.
    for (var i = 0; i < numInitialized; i++) {
      init(objects[i], color);
    }

    if (numInitialized == minDecrement) {
      decrementButton.gameObject.SetActive(false);
    } else {
      decrementButton.gameObject.SetActive(true);
    }

    if (numInitialized == maxIncrement || numInitialized == SLIDER_MAX_SIZE) {
      incrementButton.gameObject.SetActive(false);
    } else {
      incrementButton.gameObject.SetActive(true);
    }
  }

  public void Initialize(int numToInitialize, int maxIncrement, int minDecrement, FancySliderCallback callback) {
    numInitialized = numToInitialize;
    this.callback = callback;
    this.maxIncrement = maxIncrement;
    this.minDecrement = minDecrement;
    updateUX();
  }

  void init(GameObject obj, Color color) {
    foreach (var image in obj.GetComponentsInChildren<Image>()) {
      image.color = color;
    }
  }

  public void onClickIncrement() {
    numInitialized++;
    updateUX();
    // The callback comes from Initialize, so Initialize must run before any click.
    callback.onSliderChanged(numInitialized);
  }

  public void onClickDecrement() {
    numInitialized--;
    updateUX();
    callback.onSliderChanged(numInitialized);
  }
}
