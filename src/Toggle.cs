/*
 * Keeps one TogglePrefab selected among its children: onClick resets every child except the
 * clicked one.
 */
using UnityEngine;

public class Toggle : MonoBehaviour {
    public void onClick(TogglePrefab itemClicked) {
        var items = this.GetComponentsInChildren<TogglePrefab>();

        foreach(var item in items) {
            if (item != itemClicked) {
                item.resetState();
            }
        }
    }
}
