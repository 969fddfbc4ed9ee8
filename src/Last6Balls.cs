/*
 * Shows the last six deliveries of an inning as six badges, with the newest in slot one.
 * updateLast6 queues up to six balls from the current over, newest first, then tops up from the
 * previous over. populateLast6 takes them off the queue into slots one to six. An empty slot shows
 * a dash, a wicket shows a wicket sprite, and any other ball shows its runs on a circle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Last6Balls : MonoBehaviour {
  public Image sixBackground;
  public Image fiveBackground;
  public Image fourBackground;
  public Image threeBackground;
  public Image twoBackground;
  public Image oneBackground;

  public Text six;
  public Text five;
  public Text four;
  public Text three;
  public Text two;
  public Text one;

  bool firstInit = true;

  public void updateLast6(Inning inning) {
    var currentOver = inning.currentOver;
    // With no current over yet, all six slots are filled as empty.
    if (currentOver == null) {
      populateLast6(new Queue<Ball>());
      return;
    }
    var ballStack = new Queue<Ball>();
    // Walks backwards so the queue starts with the newest ball; an over holding 8 balls queues
    // indices 7 down to 2.
    for (var i = currentOver.balls.Count - 1; i >= Mathf.Max(0, currentOver.balls.Count - 6); i--) {
      ballStack.Enqueue(currentOver.balls[i]);
    }
    // With only one over there is no earlier over to take balls from.
    if (inning.overs.Count == 1) {
      populateLast6(ballStack);
      return;
    }
    var lastOver = inning.overs[inning.overs.Count - 2];
    var ballsFromCurrentOver = ballStack.Count;
    // Takes the 6 - ballsFromCurrentOver newest balls of the previous over; with 2 current balls it
    // adds 4. The loop has no floor at zero.
    for (var i = lastOver.balls.Count - 1; i >= lastOver.balls.Count - (6 - ballsFromCurrentOver); i--) {
      ballStack.Enqueue(lastOver.balls[i]);
    }
    populateLast6(ballStack);
  }

  void populateLast6(Queue<Ball> ballStack) {
    // Skipped on the first fill, so the pop animation on slot one plays only on later updates.
    if (ballStack.Count > 0 && !firstInit) {
      oneBackground.transform.localScale = new Vector2(0.7f, 0.7f);
      StartCoroutine(utils.scaleOut(oneBackground.gameObject, 0));
    }
    fill(one, oneBackground, ballStack.Count > 0 ? ballStack.Dequeue() : null);
    fill(two, twoBackground, ballStack.Count > 0 ? ballStack.Dequeue() : null);
    fill(three, threeBackground, ballStack.Count > 0 ? ballStack.Dequeue() : null);
    fill(four, fourBackground, ballStack.Count > 0 ? ballStack.Dequeue() : null);
    fill(five, fiveBackground, ballStack.Count > 0 ? ballStack.Dequeue() : null);
    fill(six, sixBackground, ballStack.Count > 0 ? ballStack.Dequeue() : null);
    firstInit = false;
  }

  void fill(Text text, Image image, Ball ball) {
    // A null ball only sets the dash; the image keeps whatever sprite and colour it had before.
    if (ball == null) {
      text.text = "-";
      return;
    }
    if (ball.isWicketTaken()) {
      text.text = string.Empty;
      image.sprite = Prefabs.loadSprite("wicket");
      image.color = T20Color.WHITE.color;
      return;
    }
    image.sprite = Prefabs.loadSprite("sprites/circle");
    text.text = ball.runsScored.ToString();
    image.color = T20Color.HEADLINES_BACKGROUND_COLOR.color;
  }
}
