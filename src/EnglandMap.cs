/*
 * Highlights one county on an England map. Initialize first hides all ten county markers, then
 * shows only the first one whose Location check matches, so at most one marker is visible and none
 * when no check matches.
 */
using UnityEngine;

public class EnglandMap : MonoBehaviour {
  public GameObject lancashire;
  public GameObject yorkshire;
  public GameObject nottingham;
  public GameObject middlesex;
  public GameObject sussex;
  public GameObject somerset;
  public GameObject essex;
  public GameObject hampshire;
  public GameObject durham;
  public GameObject leicester;

  public void Initialize(Location location) {
    // Hiding every marker first stops a marker from an earlier call from staying visible.
    lancashire.SetActive(false);
    yorkshire.SetActive(false);
    nottingham.SetActive(false);
    middlesex.SetActive(false);
    sussex.SetActive(false);
    somerset.SetActive(false);
    essex.SetActive(false);
    hampshire.SetActive(false);
    durham.SetActive(false);
    leicester.SetActive(false);
    // The checks stop at the first match, so if a Location passed two checks only the earlier
    // marker in this chain would show.
    if (location.isLancashire()) {
      lancashire.SetActive(true);
    } else if (location.isYorkshire()) {
      yorkshire.SetActive(true);
    } else if (location.isNottingham()) {
      nottingham.SetActive(true);
    } else if (location.isMiddlesex()) {
      middlesex.SetActive(true);
    } else if (location.isSussex()) {
      sussex.SetActive(true);
    } else if (location.isSomerset()) {
      somerset.SetActive(true);
    } else if (location.isEssex()) {
      essex.SetActive(true);
    } else if (location.isHampshire()) {
      hampshire.SetActive(true);
    } else if (location.isDurham()) {
      durham.SetActive(true);
    } else if (location.isLeicester()) {
      leicester.SetActive(true);
    }
  }
}
