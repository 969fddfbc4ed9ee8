/*
 * Moves a money text to a new value. The first call runs Start and sets the number directly, with
 * no animation. Later calls start an increment or decrement coroutine toward the target, and an
 * equal value starts nothing.
 */
using UnityEngine;

public class AnimatedMoneyTextPrefab : MoneyTextPrefab {
    public int newNumber = 0;
    private bool isFirstAnimation = true;

    public void animateToNewNumber(int newNumber) {
        this.newNumber = newNumber;
        if (this.isFirstAnimation) {
            this.Start();
            number = newNumber;
            this.isFirstAnimation = false;
        } else {
            if (number < newNumber) {
                StartCoroutine(utils.increment(this, number, newNumber, 0));
            } else if (number > newNumber) {
                StartCoroutine(utils.decrement(this, number, newNumber, 0));
            }
        }
    }
}
