/*
 * Slides a UI element up into place. Start records its anchored y and moves it down to half its
 * height below zero. animate then runs utils.slideUp back to the recorded y over 0.1, with an
 * optional swoosh sound.
 */
using UnityEngine;

public class TBottonSlideUp : MonoBehaviour
{

    public bool animateOnStart = true;
    public bool playAnimationSound = true;

    private float initialY;

    void Start()
    {
        var rt = gameObject.GetComponent<RectTransform>();
        var pos = rt.anchoredPosition;
        initialY = pos.y;
        // For example, an element 200 high starts at y = -100, whatever its original y was.
        pos.y = (-1f * rt.rect.height) / 2f;
        rt.anchoredPosition = pos;
        
        if (animateOnStart)
            animate();
    }

    public void animate()
    {
        var rt = gameObject.GetComponent<RectTransform>();
        StartCoroutine(utils.slideUp(rt, initialY, 0.1f));
        
        if (playAnimationSound)
            StartCoroutine(SwooshSound.Play(0.1f));
    }
}
