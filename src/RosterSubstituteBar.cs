/*
 * Each frame, keeps this bar at sibling index 12 while more than 11 user-team roster items exist,
 * and destroys the bar otherwise.
 */
using UnityEngine;

public class RosterSubstituteBar : MonoBehaviour {

	void Update () {
        RosterItemUserTeam[] items = UnityEngine.Object.FindObjectsOfType<RosterItemUserTeam>();
        if (items.Length > 11)
        {
            gameObject.transform.SetSiblingIndex(12);
        }else
        {
            Destroy(gameObject);
        }
	}
}
