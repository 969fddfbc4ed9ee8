/*
 * Fills a player avatar with a batter's runs and, where those optional fields are wired up, the
 * form slider, batting style and dismissal text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatterAvatarPrefab : PlayerAvatarPrefab {
  public Text runs;
  public PlayerFormSlider batsmanForm;
  public Text style;
  public Text wicketReason;

  public void Initialize(Batter batter) {
    Initialize(batter.batsman);
    runs.text = batter.getDisplayRuns();
    // The form, style and wicket fields may be null in some layouts, so each one is filled only
    // when it is present.
    if (batsmanForm != null) {
      batsmanForm.Initialize(batter.getForm());
    }
    if (style != null) {
      style.text = batter.batsman.batsmanType.description;
    }
    if (wicketReason != null) {
      if (batter.isOut()) {
        wicketReason.text = batter.wicketTaken.generateReasonString();
      } else {
        wicketReason.text = "Not out";
      }
    }
  }
}
