/*
 * Renders number as money in the child Text, redrawing on every set and every frame, in the editor
 * too. isWhiteColor overrides all colouring. Otherwise a negative amount is red, a positive one
 * green, and zero green unless isRedWhenZero makes it red.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class MoneyTextPrefab : ProjectBaseBehavior {
    [SerializeField]
    private int _number = 0;
    public int number {
        get { return _number; }
        set {
            _number = value;
            parse();
        }
    }
    protected UnityEngine.UI.Text text;
    public bool isWhiteColor = false;
    public bool isRedWhenZero = false;

    void Update() {
        parse();
    }

    protected void Start() {
        text = GetComponentInChildren<UnityEngine.UI.Text>();
    }

    void parse() {
        // Until Start has found the Text, setting number only stores the value.
        if (text == null) return;

        if (isWhiteColor) {
            text.color = T20Color.WHITE.color;
        } else if (number == 0) {
            if (isRedWhenZero) {
                text.color = T20Color.FANCY_SLIDER_RED.color;
            } else {
                text.color = T20Color.FANCY_SLIDER_GREEN.color;
            }
        } else if (number < 0) {
            text.color = T20Color.FANCY_SLIDER_RED.color;
        } else {
            text.color = T20Color.FANCY_SLIDER_GREEN.color;
        }

        text.text = utils.getMoneyForDisplay(number);
    }
}
