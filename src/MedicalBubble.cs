/*
 * Spawns a spray of bubble effects on a canvas. createBubbles starts one delayed coroutine per
 * horizontal slot; each waits up to 1.5 seconds, plays a sound, and places a bubble with a random
 * font size near its slot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MedicalBubble : MonoBehaviour {
  public Text text;
  public RectTransform rectTransform;

  public void Initialize(int size, int xPosition) {
    text.fontSize = size;
    var anchor = rectTransform.anchoredPosition;
    anchor.x = xPosition;
    rectTransform.anchoredPosition = anchor;
  }

  public void destroyBubble() {
    Destroy(gameObject);
  }

  public static void createBubbles(MonoBehaviour behavior, Canvas canvas, int count) {
    // Slots run from -count/2 to count/2 - 1, so a count of 6 gives -3 to 2; an odd count loses
    // one bubble to integer division.
    for (var i = -1 * (count / 2); i < count / 2; i++)
    {
      behavior.StartCoroutine(createBubbleAsync(canvas, i, count));
    }
  }

  static IEnumerator createBubbleAsync(Canvas canvas, int xOffset, int count) {
    yield return new WaitForSeconds(Random.Range(0, 1500) / 1000f);
    // Uses integer division: a count of 6 gives 170/3 = 56 per slot, so slot -3 centres at -168
    // and is then moved by -10 to +9.
    var spreadMid = (170 / (count / 2) * xOffset);
    BubbleSound.InstantiateAndPlay();
    GameObject obj = Instantiate(Prefabs.load("prefabs/effects/medical_bubble")) as GameObject;
    obj.transform.SetParent(canvas.transform, false);
    obj.GetComponent<MedicalBubble>().Initialize(Random.Range(30, 90), Random.Range(spreadMid - 10, spreadMid + 10));
    yield return null;
  }
}
