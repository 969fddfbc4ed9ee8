/*
 * A toggle item whose selected state is a non-interactable button. onClick disables the button,
 * resetState re-enables it, and Start applies the initial selected value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TogglePrefab : MonoBehaviour {
    public Text title;
    public GameObject background;
    public bool selected = true;

    void Start() {
        if (selected) {
            onClick();
        } else {
            resetState();
        }
    }

    public void onClick() {
        GetComponent<Button>().interactable = false;
    }

    public void resetState() {
        GetComponent<Button>().interactable = true;
    }
}
