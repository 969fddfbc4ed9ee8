/*
 * Shows or hides an alert by switching its background image and its text on or off together.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertPrefab : MonoBehaviour {
  public Image background;
  public Text text;

  public void enable() {
    background.enabled = true;
    text.enabled = true;
  }

  public void disable() {
    background.enabled = false;
    text.enabled = false;
  }
}
