/*
 * Highlights one city on an Australia map. Initialize first hides all ten city markers, then shows
 * only the first one whose Location check matches, so at most one marker is visible and none when
 * no check matches.
 */
using UnityEngine;

public class AustraliaMap : MonoBehaviour {
  public GameObject melbourne;
  public GameObject perth;
  public GameObject canberra;
  public GameObject hobart;
  public GameObject sydney;
  public GameObject brisbane;
  public GameObject adelaide;
  public GameObject darwin;
  public GameObject cairns;
  public GameObject goldCoast;

  public void Initialize(Location location) {
    // Hiding every marker first stops a marker from an earlier call from staying visible.
    melbourne.SetActive(false);
    perth.SetActive(false);
    canberra.SetActive(false);
    hobart.SetActive(false);
    sydney.SetActive(false);
    brisbane.SetActive(false);
    adelaide.SetActive(false);
    darwin.SetActive(false);
    cairns.SetActive(false);
    goldCoast.SetActive(false);
    // The checks stop at the first match, so if a Location passed two checks only the earlier
    // marker in this chain would show.
    if (location.isMelbourne()) {
      melbourne.SetActive(true);
    } else if (location.isPerth()) {
      perth.SetActive(true);
    } else if (location.isCanberra()) {
      canberra.SetActive(true);
    } else if (location.isHobart()) {
      hobart.SetActive(true);
    } else if (location.isSydney()) {
      sydney.SetActive(true);
    } else if (location.isBrisbane()) {
      brisbane.SetActive(true);
    } else if (location.isAdelaide()) {
      adelaide.SetActive(true);
    } else if (location.isDarwin()) {
      darwin.SetActive(true);
    } else if (location.isGoldCoast()) {
      goldCoast.SetActive(true);
    } else if (location.isCairns()) {
      cairns.SetActive(true);
    }
  }
}
