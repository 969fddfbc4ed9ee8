/*
 * One selectable item in a horizontal scroll list. Initialize sets its title, payload and
 * listeners, then resets it to the unselected look. onClick disables its button, raises the
 * background and title alpha, then notifies the containing content and the callable, passing its
 * data to the callable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HorizontalScrollItemPrefab : MonoBehaviour {
    public HorizontalScrollContent content;
    private HorizontalScrollItemClickCallable callable;
    public System.Object data;
    public Text title;
    public Image background;

    public void onClick() {
        // Disabling the button stops a selected item from being clicked again until resetState
        // runs.
        this.GetComponent<Button>().interactable = false;
        utils.regularAlpha(this.background);
        utils.regularAlpha(this.title);
        if(this.content != null) {
            this.content.onClick(this);
        }
        if(callable != null) {
            this.callable.onClick(this.data);
        }
    }

    public void resetState() {
        this.GetComponent<Button>().interactable = true;
        utils.zeroAlpha(this.background);
        utils.lowAlpha(this.title);
    }

    public void Initialize(string title, System.Object data, HorizontalScrollItemClickCallable callable, HorizontalScrollContent content) {
        this.title.text = title;
        this.data = data;
        this.callable = callable;
        this.content = content;
        this.resetState();
    }
}
