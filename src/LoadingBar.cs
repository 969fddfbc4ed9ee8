/*
 * Animates a loading bar with no fixed end: the fill grows past full, then the image flips
 * sideways and the fill shrinks back below zero, over and over.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour {
  public Image sliderImage;
  public float fillAmount;
  bool flip;

  void Update() {
    sliderImage.fillAmount = fillAmount;
    // The step is per frame, not per second, so the speed follows the frame rate; going from 0 to
    // 1.15 takes about 23 frames.
    fillAmount += flip ? -0.05f : 0.05f;
    if (fillAmount >= 1.15f) {
      flip = true;
      sliderImage.transform.localScale = new Vector2(-1, 1);
    }
    if (fillAmount < 0) {
      flip = false;
      sliderImage.transform.localScale = new Vector2(1, 1);
    }
  }

  public void makeVisible() {
    fillAmount = 0;
    flip = false;
    sliderImage.transform.localScale = new Vector2(1, 1);
    // Calling Update here draws the reset state before the object becomes visible.
    Update();
    gameObject.SetActive(true);
  }

  public void hide() {
    gameObject.SetActive(false);
  }
}
