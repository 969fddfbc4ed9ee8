/*
 * Static helpers for a Unity UI: text formatting for numbers, money, ordinals and units, alpha
 * setters for images and text, and coroutines that animate text, positions, scale, colours and
 * sliders. Most coroutines are returned to the caller to start with StartCoroutine.
 * updateSliderAttributes and beginImageFlash start their own on a MonoBehaviour they are given or
 * reach. Several coroutines yield another IEnumerator, which Unity runs as a nested coroutine
 * before the outer one continues. The animations move or count in fixed steps, yielding only every
 * few steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class utils
{
    public static bool isDebugBuild()
    {
        // True for development builds and also whenever the app runs inside the Unity editor.
        return Debug.isDebugBuild || Application.installMode == ApplicationInstallMode.Editor;
    }

    /// <summary>
    /// With a nonzero gain the prefab gets two strings, the value and the gain with a plus sign,
    /// for example attr 7 and gain 2 give "7" and "+2". Otherwise it gets the value alone. text is
    /// always set to the plain value.
    /// </summary>
    private static void assignAttrs(MultiTextFadeablePrefab textPrefab, int attr, int gain)
    {
        if(gain != 0)
        {
            textPrefab.setStringsToUse(new List<string> { attr.ToString(), "+" + gain.ToString() });
            // colorOverrides is assigned only in this branch, so the other branch leaves whatever
            // list the prefab already holds.
            textPrefab.colorOverrides = new List<Color> { Color.white, T20Color.LIGHT_GREEN_TEXT.color };
        }
        else
        {
            textPrefab.setStringsToUse(new List<string> { attr.ToString() });
        }
        textPrefab.text = attr.ToString();
    }

    /// <summary>
    /// Any of the four prefabs may be null and is then skipped. With enableMulti false every gain
    /// passes as 0, so only the current skill values appear.
    /// </summary>
    public static void assignPlayerAttrs(Player player, MultiTextFadeablePrefab consistency, MultiTextFadeablePrefab aggression, MultiTextFadeablePrefab economy, MultiTextFadeablePrefab incisiveness, bool enableMulti)
    {
        if (consistency != null)
        {
            assignAttrs(consistency, player.currentSkill.consistency, enableMulti ? player.getSeasonConsistencyGain() : 0);
        }
        if (aggression != null)
        {
            assignAttrs(aggression, player.currentSkill.aggression, enableMulti ? player.getSeasonAggressionGain() : 0);
        }
        if (economy != null)
        {
            assignAttrs(economy, player.currentSkill.economy, enableMulti ? player.getSeasonEconomyGain() : 0);
        }
        if (incisiveness != null)
        {
            assignAttrs(incisiveness, player.currentSkill.incisiveness, enableMulti ? player.getSeasonIncisivenessGain() : 0);
        }
    }

    public static string getNumberReadableWithSuffix(int number)
    {
        string suffix;
        // 11, 12 and 13 take "th"; otherwise the last digit picks the suffix, as in 21st.
        switch (number % 100 >= 11 && number % 100 <= 13 ? 0 : number % 10)
        {
            // Traces: 22 gives selector 2 and "22nd"; 112 has 112 % 100 = 12, so the selector is 0
            // and the result is "112th".
            case 1: suffix = "st"; break;
            case 2: suffix = "nd"; break;
            case 3: suffix = "rd"; break;
            default: suffix = "th"; break;
        }
        return number.ToString() + suffix;
    }

    public static string getNumberForDisplay(int number)
    {
        // "n0" adds culture-specific group separators and no decimals, so 1234567 becomes
        // "1,234,567" under an English culture.
        return string.Format("{0:n0}", number);
    }

    public static string getMoneyForDisplay(int money)
    {
        if (money < 0)
        {
            // The minus sign goes before the dollar sign, so -1500 becomes "-$1,500" rather than
            // "$-1,500".
            return string.Format("-${0:n0}", Mathf.Abs(money));
        }
        else
        {
            return string.Format("${0:n0}", money);
        }
    }

    public static string getNumberWithDecimalPointForDisplay(double number)
    {
        // Always one decimal place, rounded, so 2 becomes "2.0" and 7.26 becomes "7.3".
        return string.Format("{0:0.0}", number);
    }

    public static string getRunRateForDisplay(double runRate)
    {
        return string.Format("{0:0.0}", runRate) + " runs / over";
    }

    public static string getWeatherForDisplay(int weather)
    {
        return weather.ToString() + "° C";
    }

    public static void zeroAlpha(this Image image)
    {
        // Color is a struct returned by value, so it must be copied, changed and assigned back.
        // Setting image.color.a directly does not compile. The Image overloads are extension
        // methods, while the Text ones must be called as utils.zeroAlpha(text).
        Color color = image.color;
        color.a = 0;
        image.color = color;
    }

    public static void zeroAlpha(Text text)
    {
        Color color = text.color;
        color.a = 0;
        text.color = color;
    }

    public static void lowAlpha(this Image image)
    {
        Color color = image.color;
        color.a = 0.4f;
        image.color = color;
    }

    public static void lowAlpha(Text text)
    {
        Color color = text.color;
        color.a = 0.4f;
        text.color = color;
    }

    public static void regularAlpha(this Image image)
    {
        Color color = image.color;
        color.a = 1f;
        image.color = color;
    }

    public static void regularAlpha(Text text)
    {
        Color color = text.color;
        color.a = 1f;
        text.color = color;
    }

    public static void fadeIn(MaskableGraphic graphic)
    {
        // Sets full opacity in a single step, with no animation.
        Color color = graphic.color;
        color.a = 1f;
        graphic.color = color;
    }

    public static IEnumerator writeText(Text textField, string text, int length, float delay)
    {
        // After the delay, shows a growing prefix of text every 0.02 seconds, starting at the
        // given length. For "Hello" from 0 it shows "", "H", ..., "Hello", six steps, with the
        // type sound at lengths 0 and 3. A length above text.Length shows nothing, and a negative
        // length makes Substring throw.
        yield return new WaitForSeconds(delay);
        while (length <= text.Length)
        {
            if (length % 3 == 0)
            {
                TypeSound.InstantiateAndPlay();
            }
            textField.text = text.Substring(0, length);
            yield return new WaitForSeconds(0.02f);
            length++;
        }
        yield return null;
    }

    public static IEnumerator animateImageColor(Image image, Color start, Color end, float delay)
    {
        image.color = start;
        yield return new WaitForSeconds(delay);
        // Steps of 0.05 give about twenty colour updates, each waiting at least a frame. Float
        // sums may leave the last lerp short of 1, so the colour is set to end after the loop.
        float increment = 0f;
        while (increment < 1f)
        {
            image.color = Color.Lerp(start, end, increment);
            increment += 0.05f;
            yield return new WaitForSeconds(0.001f);
        }
        image.color = end;
        yield return null;
    }

    public static IEnumerator slideUp(RectTransform rect, float yEnd, float delay)
    {
        yield return new WaitForSeconds(delay);
        int i = 0;
        // Moves 0.2 units per step and yields every 25 steps, so 5 units per wait. It stops once y
        // reaches yEnd and may overshoot it by up to 0.2. If y already starts at or above yEnd,
        // nothing moves.
        while (rect.anchoredPosition.y < yEnd)
        {
            Vector3 position = rect.anchoredPosition;
            position.y += 0.2f;
            rect.anchoredPosition = position;
            i++;
            if (i % 25 == 0)
            {
                yield return new WaitForSeconds(0.001f);
            }
        }
        yield return null;
    }

    public static IEnumerator slideDown(RectTransform rect, float yEnd, float delay)
    {
        yield return new WaitForSeconds(delay);
        int i = 0;
        while (rect.anchoredPosition.y > yEnd)
        {
            Vector3 position = rect.anchoredPosition;
            position.y -= 0.2f;
            rect.anchoredPosition = position;
            i++;
            if (i % 25 == 0)
            {
                yield return new WaitForSeconds(0.001f);
            }
        }
        yield return null;
    }

    public static IEnumerator slideRight(RectTransform rect, float xEnd, float delay)
    {
        yield return new WaitForSeconds(delay);
        int i = 0;
        // Horizontal slides use 0.1 units per step and yield every 100 steps, so 10 units per
        // wait.
        while (rect.anchoredPosition.x < xEnd)
        {
            Vector3 position = rect.anchoredPosition;
            position.x += 0.1f;
            rect.anchoredPosition = position;
            i++;
            if (i % 100 == 0)
            {
                yield return new WaitForSeconds(0.002f);
            }
        }
        yield return null;
    }

    public static IEnumerator slideLeft(RectTransform rect, float xEnd, float delay)
    {
        yield return new WaitForSeconds(delay);
        int i = 0;
        while (rect.anchoredPosition.x > xEnd)
        {
            Vector3 position = rect.anchoredPosition;
            position.x -= 0.1f;
            rect.anchoredPosition = position;
            i++;
            if (i % 100 == 0)
            {
                yield return new WaitForSeconds(0.002f);
            }
        }
        yield return null;
    }


    public static IEnumerator decrement(MoneyTextPrefab moneyText, int current, int min, float delay)
    {
        yield return new WaitForSeconds(delay);
        // Integer division splits the range into about twenty steps, and Mathf.Max keeps each step
        // at least 1. For example 1010 down to 0 uses step 50 and shows 1010, 960, ..., 10, then
        // the final assignment shows 0, which the steps skip.
        int decrement = (current - min) / 20;
        for (int i = current; i >= min; i -= Mathf.Max(1, decrement))
        {
            yield return new WaitForSeconds(0.0001f);
            moneyText.number = i;
        }
        moneyText.number = min;
        yield return null;
    }

    public static IEnumerator increment(MoneyTextPrefab moneyText, int current, int max, float delay)
    {
        yield return new WaitForSeconds(delay);
        // Mirrors decrement: the last stepped value may fall short of max, so max is assigned
        // after the loop.
        int increment = (max - current) / 20;
        for (int i = current; i <= max; i += Mathf.Max(1, increment))
        {
            yield return new WaitForSeconds(0.0001f);
            moneyText.number = i;
        }
        moneyText.number = max;
        yield return null;
    }

    public static IEnumerator animateText(Text text, int current, int final, bool addPercentSign)
    {
        // Equal values take the decrement branch, which shows the value once.
        if (current < final)
        {
            yield return increment(text, current, final, addPercentSign);
        }
        else
        {
            yield return decrement(text, current, final, addPercentSign);
        }
        yield return null;
    }

    public static IEnumerator increment(Text text, int current, int max, bool addPercentSign)
    {
        // Unlike the MoneyTextPrefab overload, there is no initial delay. The percent sign is
        // re-added after each write, because text.text is replaced on every step.
        int increment = ((max - current) / 20);
        for (int i = current; i <= max; i += Mathf.Max(1, increment))
        {
            yield return new WaitForSeconds(0.00005f);
            text.text = i.ToString();
            if (addPercentSign)
            {
                text.text += "%";
            }
        }
        text.text = max.ToString();
        if (addPercentSign)
        {
            text.text += "%";
        }
        yield return null;
    }

    public static IEnumerator decrement(Text text, int current, int min, bool addPercentSign)
    {

        int decrement = ((current - min) / 20);
        for (int i = current; i >= min; i -= Mathf.Max(1, decrement))
        {
            yield return new WaitForSeconds(0.0001f);
            text.text = i.ToString();
            if (addPercentSign)
            {
                text.text += "%";
            }
        }
        text.text = min.ToString();
        if (addPercentSign)
        {
            text.text += "%";
        }
        yield return null;
    }

    public static IEnumerator scaleOut(GameObject gameObject, float delay)
    {
        // Starts from zero scale and grows x and y by 0.005 until x reaches 1, about 200 steps,
        // yielding every 14 steps. z is left at zero, and nothing snaps the scale to exactly 1 at
        // the end.
        gameObject.transform.localScale = Vector3.zero;
        yield return new WaitForSeconds(delay);
        int i = 0;
        while (gameObject.transform.localScale.x < 1)
        {
            Vector3 scale = gameObject.transform.localScale;
            scale.x += 0.005f;
            scale.y += 0.005f;
            gameObject.transform.localScale = scale;
            i++;
            if (i % 14 == 0)
            {
                yield return new WaitForSeconds(0.001f);
            }
        }
        yield return null;
    }

    public static IEnumerator marquee(Canvas canvas, Text text, float delay)
    {
        yield return new WaitForSeconds(delay);

        // The text starts at the canvas width and moves left 0.5 per step until its x passes minus
        // its own width, yielding every second step. The coroutine then calls itself after 0.1
        // seconds and re-reads both widths, so it loops until stopped.
        float start = canvas.GetComponent<RectTransform>().rect.width;
        int end = -1 * (int)text.GetComponent<RectTransform>().rect.width;
        int i = 0;
        while (start >= end)
        {
            i++;
            Vector3 position = text.GetComponent<RectTransform>().localPosition;
            position.x = start;
            text.GetComponent<RectTransform>().localPosition = position;
            if (i % 2 == 0)
            {
                yield return new WaitForSeconds(0.01f);
            }
            start -= 0.5f;
        }
        yield return marquee(canvas, text, 0.1f);
    }

    public static void updateSliderAttributes(MonoBehaviour mb, Slider slider, int attributeValue)
    {
        // The colour comes from the target value, not the current one. The current slider value,
        // in the range 0 to 1, is turned into a percentage by truncation. The coroutine runs on
        // mb, so it ends if mb's GameObject is deactivated or mb is destroyed.
        slider.fillRect.GetComponentInChildren<Image>().color = getSliderColor(attributeValue / 100f);
        mb.StartCoroutine(animateSlider(slider, (int)(slider.value * 100), attributeValue, 0.05f));
    }

    public static void updateSliderAttributesWithoutColor(MonoBehaviour mb, Slider slider, int attributeValue)
    {
        mb.StartCoroutine(animateSlider(slider, (int)(slider.value * 100), attributeValue, 0.05f));
    }

    public static void beginImageFlash(Image image, T20Color colorToFlash, int timesToFlash)
    {
        // Image is itself a MonoBehaviour, so it can host the flashing coroutine.
        image.StartCoroutine(flashImage(image, colorToFlash.color, timesToFlash, 0.2f));
    }

    private static IEnumerator flashImage(Image image, Color colorToFlash, int timesToFlash, float delayTime)
    {
        // Each level waits, applies its colour, and passes the colour it replaced to the next
        // level with one fewer flash. That gives timesToFlash + 1 changes: with 2 the image goes
        // flash, original, flash, so even counts end on the flash colour and odd counts end on the
        // original.
        yield return new WaitForSeconds(delayTime);

        Color existingColor = image.color;
        image.color = colorToFlash;
        if (timesToFlash > 0)
        {
            yield return flashImage(image, existingColor, --timesToFlash, delayTime);
        }
        yield return null;
    }

    private static IEnumerator animateSlider(Slider slider, int startAttribute, int attributeValue, float delayTime)
    {
        // Equal values go to decreaseSlider, which sets the slider once.
        if (startAttribute < attributeValue)
        {
            yield return increaseSlider(slider, startAttribute, attributeValue, delayTime);
        }
        else
        {
            yield return decreaseSlider(slider, startAttribute, attributeValue, delayTime);
        }
    }

    private static IEnumerator increaseSlider(Slider slider, int startAttribute, int attributeValue, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // Moves one percent per iteration and pauses whenever the value is a multiple of 4. From
        // 10 to 30 it makes 21 assignments and pauses at 12, 16, 20, 24 and 28.
        for (int value = startAttribute; value <= attributeValue; value++)
        {
            slider.value = value / 100f;
            if(value % 4 == 0)
            {
                yield return new WaitForSeconds(0.005f);
            }
        }
        yield return null;
    }

    private static IEnumerator decreaseSlider(Slider slider, int startAttribute, int attributeValue, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        for (int value = startAttribute; value >= attributeValue; value--)
        {
            slider.value = value / 100f;
            if (value % 4 == 0)
            {
                yield return new WaitForSeconds(0.005f);
            }
        }
        yield return null;
    }

    public static Color getSliderColor(float sliderValue)
    {
        Color colorResult = new Color();
        // Four bands with upper bounds exclusive: below 0.2, below 0.4, below 0.6, and everything
        // else. A value of 0.55 takes the third band, and exactly 0.6 takes the last.
        if (sliderValue < 0.2f)
        {
            ColorUtility.TryParseHtmlString("#F5230A", out colorResult);
        }
        else if (sliderValue < 0.4f)
        {
            ColorUtility.TryParseHtmlString("#F5700A", out colorResult);
        }
        else if (sliderValue < 0.6f)
        {
            ColorUtility.TryParseHtmlString("#DDD138", out colorResult);
        }
        else
        {
            ColorUtility.TryParseHtmlString("#00B700", out colorResult);
        }
        return colorResult;
    }
}
