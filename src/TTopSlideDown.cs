/*
 * Slides a UI element down into place. Start activates it, saves its anchored y and moves it up to
 * half its height. animate then runs utils.slideDown back to the saved y over 0.1, with a swoosh
 * if playAnimationSound is set.
 */
using UnityEngine;

public class TTopSlideDown : MonoBehaviour {

    public bool playAnimationSound;

    public bool animateOnStart = true;

    private float initialY;

	// Use this for initialization
	void Start ()
	{
	    gameObject.SetActive(true);
	    var rt = gameObject.GetComponent<RectTransform>();
	    var pos = rt.anchoredPosition;
	    initialY = pos.y;
	    // For example, a bar 120 high starts at y = 60, whatever its original y was.
	    pos.y = (rt.rect.height) / 2f;
	    rt.anchoredPosition = pos;
	    
	    if (animateOnStart)    
	        animate();
	}

    public void animate()
    {
        var rt = gameObject.GetComponent<RectTransform>();
        StartCoroutine(utils.slideDown(rt, initialY, 0.1f));
        
        if (playAnimationSound)
            StartCoroutine(SwooshSound.Play(0.1f));
    }
}
