/*
 * Base class for scrolling headline banners. Start begins a marquee on the text. Update asks the
 * subclass's getHeadline every frame until it returns non-null, then sets the text once and stops
 * asking.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class HeadlineManager : ProjectBaseBehavior {
  bool initialized;
  public Text text;

  public abstract string getHeadline();

  void Start() {
    StartCoroutine(utils.marquee(GetComponentInParent<Canvas>(), text, 0));
  }

  void Update() {
    if (initialized) {
      return;
    }
    var headline = getHeadline();
    if (headline != null) {
      text.text = headline;
      initialized = true;
    }
  }
}
