/*
 * Plays a coin toss animation and reports the outcome. toss shows the object, triggers the
 * animator with the side that lands and stores the callbacks. coinFlipDone then shows the result
 * text, and done invokes the win or lost callback. Both depend on the values stored by toss, so
 * they must come after it. The toss is won when the landed side equals the side clicked, with true
 * meaning heads.
 */
using System;

using UnityEngine;

public class CoinToss : MonoBehaviour
{
    public Animator coinAnimator;
    public TextFadeInOnTriggerAnimation textResult;

    private bool expected;
    private bool clicked;

    private Action winTossCallback;
    private Action lostTossCallback;


	// Use this for initialization
	void Start () {

        // The object stays hidden until toss reactivates it.
        gameObject.SetActive(false);
	}
	
    public void toss(bool expected, bool clicked, Action winTossCallback, Action lostTossCallback)
    {
        gameObject.SetActive(true);
        coinAnimator.SetTrigger("toss");
        coinAnimator.SetTrigger(expected? "heads" : "tails");
        this.winTossCallback = winTossCallback;
        this.lostTossCallback = lostTossCallback;
        this.expected = expected;
        this.clicked = clicked;
    }

    public void coinFlipDone()
    {
        string result = "HEADS!!! ";
        if (!expected) result = "TAAAILS! ";

        // The same comparison decides the callback in done, so the text and the outcome always
        // agree.
        if (expected == clicked)
        {
            result += "You won the toss!";
        }
        else
        {
            result += "You lost the toss!";
        }

        textResult.setText(result);
        textResult.triggerFadeIn();
    }

    public void done()
    {
        if (expected == clicked)
        {
            winTossCallback();
        }
        else
        {
            lostTossCallback();
        }
    }
}
