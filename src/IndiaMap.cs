/*
 * Highlights one city on an India map. Initialize first hides all ten city markers, then shows
 * only the first one whose Location check matches, so at most one marker is visible and none when
 * no check matches.
 */
using UnityEngine;

public class IndiaMap : MonoBehaviour {
  public GameObject mumbai;
  public GameObject bangalore;
  public GameObject chennai;
  public GameObject kolkata;
  public GameObject delhi;
  public GameObject chandigarh;
  public GameObject jaipur;
  public GameObject hyderabad;
  public GameObject pune;
  public GameObject cochin;

  public void Initialize(Location location) {
    // Hiding every marker first stops a marker from an earlier call from staying visible.
    mumbai.SetActive(false);
    bangalore.SetActive(false);
    chennai.SetActive(false);
    kolkata.SetActive(false);
    delhi.SetActive(false);
    chandigarh.SetActive(false);
    jaipur.SetActive(false);
    hyderabad.SetActive(false);
    pune.SetActive(false);
    cochin.SetActive(false);
    // The checks stop at the first match, so if a Location passed two checks only the earlier
    // marker in this chain would show.
    if (location.isMumbai()) {
      mumbai.SetActive(true);
    } else if (location.isBangalore()) {
      bangalore.SetActive(true);
    } else if (location.isChennai()) {
      chennai.SetActive(true);
    } else if (location.isKolkata()) {
      kolkata.SetActive(true);
    } else if (location.isDelhi()) {
      delhi.SetActive(true);
    } else if (location.isChandigarh()) {
      chandigarh.SetActive(true);
    } else if (location.isJaipur()) {
      jaipur.SetActive(true);
    } else if (location.isHyderabad()) {
      hyderabad.SetActive(true);
    } else if (location.isPune()) {
      pune.SetActive(true);
    } else if (location.isCochin()) {
      cochin.SetActive(true);
    }
  }
}
