/*
 * Pops up a reputation slider that animates from an old value to a new one with a signed change
 * label. The public load starts a coroutine on the given behaviour. That coroutine waits, creates
 * the slider under the canvas, and runs updateToNewReputation. The sequence shows the old value,
 * fades in the difference, animates to the new value, and can trigger a fade-out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReputationChangeSlider : ReputationSlider 
{
    public TextFadeInOnTriggerAnimation textAnimated;
    public Animator animator;

    public static void load(MonoBehaviour behavior, Canvas canvas, int oldReputation, int newReputation, bool shouldFadeOut) 
    {
        // The coroutine runs on the caller's behaviour, not on the new slider. The whole sequence
        // stops if that behaviour's object is destroyed or deactivated.
        behavior.StartCoroutine(load(canvas, oldReputation, newReputation, shouldFadeOut));
    }

    private static IEnumerator load(Canvas canvas, int oldReputation, int newReputation, bool shouldFadeOut) 
    {
        yield return new WaitForSeconds(.5f);
        GameObject obj = (GameObject) GameObject.Instantiate(Prefabs.load("prefabs/UI/reputation_change_slider"));
        obj.transform.SetParent(canvas.transform, false);
        yield return obj.GetComponent<ReputationChangeSlider>().updateToNewReputation(oldReputation, newReputation, shouldFadeOut);
        yield return null;
    }

    public IEnumerator updateToNewReputation(int oldReputation, int newReputation, bool shouldFadeOut)
    {
        updateValueWithoutAnimation(oldReputation);
        yield return new WaitForSeconds(.5f);
        textAnimated.triggerFadeIn();
        // Example: old 40 and new 45 shows "+5". Old 45 and new 40 shows "-5" in red, with the
        // minus sign coming from the number itself. A change of zero takes the else branch and
        // shows "0" in red.
        if (newReputation - oldReputation > 0)
        {
            textAnimated.setText("+" + (newReputation - oldReputation));
        }
        else 
        {
            textAnimated.setText(newReputation - oldReputation + "");
            textAnimated.text.color = T20Color.RED.color;
        }
        
        yield return new WaitForSeconds(.7f);
        updateValue(newReputation);
        yield return new WaitForSeconds(2.5f);
        if (shouldFadeOut)
        {
            animator.SetTrigger("fade_out");
        }
        yield return null;
    }
    
}
