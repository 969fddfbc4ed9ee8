/*
 * Splits its own text at spaces into firstText (the first word) and secondText (the rest, each
 * word with a leading space), copies its font size to both, and widens itself to their combined
 * width. For example, "Man of the Match" gives "Man" and " of the Match".
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class PartlyBoldText : Text {
    public Text firstText;
    public Text secondText;

    protected override void Start() {
        Update();
    }

    // Update is called once per frame
    void Update () {
        string[] splits = text.Split(new string[]{ " " }, System.StringSplitOptions.None);
        if (splits.Length > 0) {
            firstText.text = splits[0];
        } 
        secondText.text = string.Empty;
        for(int i = 1; i < splits.Length; i++) {
            secondText.text += " " + splits[i];
        }

        firstText.fontSize = fontSize;
        secondText.fontSize = fontSize;

        rectTransform.sizeDelta = new Vector2(firstText.rectTransform.rect.width + secondText.rectTransform.sizeDelta.x, rectTransform.sizeDelta.y);
    }
}
