/*
 * Sets its label to the current league's name when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaguePrefab : MonoBehaviour {
  public Image logo;
  public Text leagueName;

  void Start () {
    leagueName.text = GameManager.league.leagueName;
  }	
}
