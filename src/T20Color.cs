/*
 * Wraps hex color strings for the game's UI palette and converts them to UnityEngine.Color on
 * demand. Named static instances hold the theme, slider, form, list, money and team colors, and
 * teamColors groups the ten team colors in a fixed order. Each read of color re-parses the stored
 * string, Equals compares the parsed colors, and setButtonColor applies one palette entry to every
 * Image under a button.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
public class T20Color {
    /// <summary>
    /// The hex string is the only stored state; the Unity color is derived from it on each access.
    /// </summary>
    private string _hexColor;

    //Theme Colors
    public static T20Color HEADLINES_BACKGROUND_COLOR = new T20Color("#323232FF");
    public static T20Color FLASH_RED = new T20Color("#A62626FF");
    public static T20Color FLASH_GREEN = new T20Color("#157230FF");
    public static T20Color WHITE = new T20Color("#FFFFFFFF");
    public static T20Color LIGHT_GREEN_TEXT = new T20Color("#37FF05FF");

    public static T20Color LIST_BACKGROUND_ONE = new T20Color("#252525E8");
    public static T20Color LIST_BACKGROUND_TWO = new T20Color("#343434E8");

    //Retired Players Screen
    public static T20Color PLANNING_TO_RETIRE = new T20Color("#FF4E4EFF");

    //Team Colors
    private static T20Color TEAM_1 = new T20Color("#DD4A4A");
    private static T20Color TEAM_2 = new T20Color("#E6ED4F");
    private static T20Color TEAM_3 = new T20Color("#DB4BB9");
    private static T20Color TEAM_4 = new T20Color("#523EE5");
    private static T20Color TEAM_5 = new T20Color("#9F4C00");
    private static T20Color TEAM_6 = new T20Color("#9A5BF4");
    private static T20Color TEAM_7 = new T20Color("#4BD1DB");
    private static T20Color TEAM_8 = new T20Color("#F2A551");
    private static T20Color TEAM_9 = new T20Color("#35A53B");
    private static T20Color TEAM_10 = new T20Color("#A9906C");

    //Star Ratings
    public static T20Color STAR_GOLD = new T20Color("#FFC300FF");
    public static T20Color STAR_GREY = new T20Color("#454545FF");

    /// <summary>
    /// This list is built from the TEAM fields above. C# runs static initializers in textual order,
    /// so those fields must stay declared before this list or it would hold nulls. Index 0 is
    /// TEAM_1 and index 9 is TEAM_10. Their six-digit codes have no alpha part, and Unity parses
    /// that form as fully opaque.
    /// </summary>
    public static List<T20Color> teamColors = new List<T20Color> {
        TEAM_1,
        TEAM_2,
        TEAM_3,
        TEAM_4,
        TEAM_5,
        TEAM_6,
        TEAM_7,
        TEAM_8,
        TEAM_9,
        TEAM_10
    };

    public static T20Color GAME_BLUE = new T20Color("#15BDDF");

    public static T20Color FANCY_SLIDER_GREEN = new T20Color("#20C621FF");
    public static T20Color FANCY_SLIDER_FADED = new T20Color("#3C3D3DFF");
    public static T20Color FANCY_SLIDER_RED = new T20Color("#F5230AFF");
    public static T20Color FANCY_SLIDER_YELLOW = new T20Color("#DDD138FF");

    //Contract Item Colors
    public static T20Color CONTRACT_ITEM_BACKGROUND = new T20Color("#313131FF");
    public static T20Color CONTRACT_ITEM_SELECTED = new T20Color("#138D5FFF");

    //Form colors
    public static T20Color FORM_GREEN = new T20Color("#189D06FF");
    public static T20Color FORM_RED = new T20Color("#C62C08FF");
    public static T20Color LIGHT_RED = new T20Color("#DD5E5EFF");

    //Slider info bar colors
    public static T20Color RED = new T20Color("#A31E00FF");
    public static T20Color LIGHT_GRAY = new T20Color("#343434FF");
    public static T20Color DARK_GRAY = new T20Color("#222222FF");

    public static T20Color SLIDER_BLUE_LIGHT = new T20Color("#6EB2CEFF");
    public static T20Color SLIDER_BLUE_DARKER = new T20Color("#40A2CAFF");
    public static T20Color SLIDER_BLUE_DARK = new T20Color("#1195CAFF");

    public static T20Color SLIDER_RED_LIGHT = new T20Color("#BF555CFF");
    public static T20Color SLIDER_RED_DARKER = new T20Color("#BD3A42FF");
    public static T20Color SLIDER_RED_DARK = new T20Color("#C30E19FF");

    //Story list colors
    public static T20Color LIST_BACKGROUND_RED = new T20Color("#AC2626FF");
    public static T20Color LIST_BACKGROUND_GREEN = new T20Color("#388C38FF");

    //Debit/credit list colors
    public static T20Color MONEY_BACKGROUND_GREEN = new T20Color("#238841FF");
    public static T20Color MONEY_BACKGROUND_RED = new T20Color("#B02C2CFF");

    public T20Color(string hexColor) {
        _hexColor = hexColor;
    }

    /// <summary>
    /// The stored hex is parsed on every read rather than cached, so each access to color costs one
    /// string parse.
    /// </summary>
    public UnityEngine.Color color {
        get {
            UnityEngine.Color theColor;
            UnityEngine.ColorUtility.TryParseHtmlString(_hexColor, out theColor);
            return theColor;
        }
    }

    /// <summary>
    /// Equality is by parsed color rather than by string, so "#FFFFFF" and "#FFFFFFFF" compare
    /// equal. Null or any object that is not a T20Color returns false.
    /// </summary>
    public override bool Equals(object obj) {
        T20Color otherColor = obj as T20Color;

        if (otherColor == null)
            return false;
        else
            return otherColor.color.Equals(this.color);
    }

    public static void setButtonColor(Button button, T20Color color) {
        // GetComponentsInChildren returns the button's own Image as well as those of its active
        // descendants, so icons inside the button are recolored too.
        Image[] images = button.GetComponentsInChildren<Image>();
        foreach (Image img in images) {
            img.color = color.color;
        }
    }
}
