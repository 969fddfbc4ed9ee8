/*
 * Button that plays a sound on each click: the item-drag sound when playDragSound is set,
 * otherwise the button-click sound. The listener is added in Start.
 */
using UnityEngine.UI;

public class SButton : Button {
    public bool playDragSound;

    protected override void Start() {
        base.Start();
        this.onClick.AddListener(() => {this.maybePlayAudioClip();});
    }

    private void maybePlayAudioClip() {
        if(this.playDragSound) {
            ItemDragSound.Play();
        } else {
            ButtonClickSound.Play();
        }
    }

    private void Destroy() {
        this.onClick.RemoveAllListeners();
    }
}
