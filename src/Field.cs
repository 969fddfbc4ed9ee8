/*
 * Lays out fielder markers on a pitch diagram from a FieldSetup and turns dragged markers back
 * into a FieldSetup. Initialize destroys the existing Fielder children and creates one marker per
 * position. saveSetup reads the markers back, names each after its closest standard position, and
 * reports a "Custom" setup through the stored callback. Both flip x when the batter is
 * left-handed. updateField rebuilds the field from the current inning: it uses the stored
 * on-strike field when the user's team is bowling, and otherwise a field worked out for the
 * inning.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Field : MonoBehaviour {
  public GameObject players;
  public bool isLeftHanded;
  public Text description;
  public FieldSetup fieldSetup;
  public bool isEditable;
  System.Action<FieldSetup> fieldChangedCallback;

  public void Initialize(FieldSetup fieldSetup, bool isLeftHanded, System.Action<FieldSetup> fieldChangedCallback) {
    this.isLeftHanded = isLeftHanded;
    this.fieldSetup = fieldSetup;
    this.fieldChangedCallback = fieldChangedCallback;
    // Unity's Destroy takes effect at the end of the frame, so the old markers are still children
    // for the rest of this call.
    foreach (Fielder fielderToDelete in players.GetComponentsInChildren<Fielder>()) {
      Destroy(fielderToDelete.gameObject);
    }
    foreach (FieldingPosition fieldingPosition in fieldSetup.positions) {
      GameObject filderPlayer = Instantiate(Prefabs.load(Prefabs.FIELDER)) as GameObject;
      filderPlayer.transform.SetParent(players.transform);
      filderPlayer.transform.localScale = Vector2.one;
      Vector2 position = fieldingPosition.position;
      // Positions are stored for a right-hander; negating x mirrors them, so (120, 40) becomes
      // (-120, 40).
      if (isLeftHanded) {
        position.x = -1 * position.x;
      }
      filderPlayer.GetComponent<RectTransform>().anchoredPosition = position;
      filderPlayer.GetComponent<Fielder>().Initialize(isEditable);
    }
    if (description != null) {
      description.text = fieldSetup.getFieldSetupDescription();
    }
  }

  public void updateField() {
    if (MatchController.currentMatchController.currentInning.bowlingTeam.isUserTeam()) {
      Initialize(StaticInningState.onStrikeField, StaticInningState.onStrike.batsman.batsmanType.isLeftHanded(), null);
      return;
    }
    Initialize(FieldSetup.getFieldForInningState(MatchController.currentMatchController.currentInning),
                               StaticInningState.onStrike.batsman.batsmanType.isLeftHanded(),
                               null);
  }

  public int getNumFieldersAllowedOutsideTheCircle() {
    // Two fielders may stand outside the circle during a powerplay and five otherwise; Fielder
    // uses this number to limit drags.
    return MatchController.currentMatchController.currentInning.isPowerPlay() ? 2 : 5;
  }

  public int getNumFieldersOutsideTheCircle() {
    var i = 0;
    foreach (Fielder fielder in players.GetComponentsInChildren<Fielder>()) {
      if (fielder.isOutsideTheCircle()) {
        i++;
      }
    }
    return i;
  }

  /// <summary>
  /// Rebuilds the markers from the new setup and then reports it, keeping the current handedness
  /// and callback.
  /// </summary>
  public void setField(FieldSetup newSetup) {
    Initialize(newSetup, isLeftHanded, fieldChangedCallback);
    fieldChangedCallback(fieldSetup);
  }

  public void saveSetup() {
    List<FieldingPosition> positions = new List<FieldingPosition>();
    foreach (Fielder fielder in players.GetComponentsInChildren<Fielder>()) {
      Vector2 position = fielder.GetComponent<RectTransform>().anchoredPosition;
      // Reverses the mirroring so the saved setup is back in right-hander coordinates, which is
      // what Initialize expects.
      if (isLeftHanded) {
        position.x = -1 * position.x;
      }
      // Only the name of the closest standard position is kept; the exact dragged position is
      // stored with it.
      FieldingPosition closestPosition = FieldingPosition.getClosestPosition(position, isLeftHanded);
      positions.Add(new FieldingPosition(closestPosition.name, position));
    }
    fieldSetup = new FieldSetup("Custom", positions.ToArray());
    fieldChangedCallback(fieldSetup);
  }
}
