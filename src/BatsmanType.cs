/*
 * Describes a batter by hand and batting position, through six shared preset instances built from
 * three position labels and two hands. The label strings serve as each preset's description and as
 * the input that parseBattingPosition maps back to a BattingPosition, and allBatsmanTypes lists
 * them. The random getters pick among the presets, either within one position by a coin flip on
 * hand or across all six by a six-way draw. Each path hands back one of the shared preset objects
 * or throws, and never builds a new one.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BatsmanType : PlayerType {

    /// <summary>
    /// Static field initializers run in textual order, so these labels must stay above the presets
    /// below. Moved beneath them, each preset would be built with a null description.
    /// </summary>
    public static string TOP_ORDER_BATSMAN = "Top Order Bat";
    public static string MIDDLE_ORDER_BATSMAN = "Middle Order Bat";
    public static string LOWER_ORDER_BATSMAN = "Lower Order Bat";

    public readonly BattingPosition position;

    public static readonly BatsmanType TOP_ORDER_RIGHT_HAND = new BatsmanType(TOP_ORDER_BATSMAN, Handedness.RIGHT, BattingPosition.TOP_ORDER);
    public static readonly BatsmanType MIDDLE_ORDER_RIGHT_HAND = new BatsmanType(MIDDLE_ORDER_BATSMAN, Handedness.RIGHT, BattingPosition.MIDDLE_ORDER);
    public static readonly BatsmanType LOWER_ORDER_RIGHT_HAND = new BatsmanType(LOWER_ORDER_BATSMAN, Handedness.RIGHT, BattingPosition.LOWER_ORDER);

    public static readonly BatsmanType TOP_ORDER_LEFT_HAND = new BatsmanType(TOP_ORDER_BATSMAN, Handedness.LEFT, BattingPosition.TOP_ORDER);
    public static readonly BatsmanType MIDDLE_ORDER_LEFT_HAND = new BatsmanType(MIDDLE_ORDER_BATSMAN, Handedness.LEFT, BattingPosition.MIDDLE_ORDER);
    public static readonly BatsmanType LOWER_ORDER_LEFT_HAND = new BatsmanType(LOWER_ORDER_BATSMAN, Handedness.LEFT, BattingPosition.LOWER_ORDER);

    /// <summary>
    /// Holds the same three labels that parseBattingPosition accepts, in top, middle, lower order.
    /// </summary>
    public static List<string> allBatsmanTypes = new List<string>() {
        TOP_ORDER_BATSMAN,
        MIDDLE_ORDER_BATSMAN,
        LOWER_ORDER_BATSMAN
    };

    /// <summary>
    /// Private, so the six preset fields above are the only places this class is constructed.
    /// Description and hand are handed to PlayerType.
    /// </summary>
    private BatsmanType(string description, Handedness handedness, BattingPosition position) : base(description, handedness) {
        this.position = position;
    }

    public bool isRightHanded() {
        return handedness == Handedness.RIGHT;
    }

    public bool isLeftHanded() {
        return handedness == Handedness.LEFT;
    }

    public string getHandednessString() {
        // Any hand other than RIGHT yields the left-hand text.
        return handedness == Handedness.RIGHT ? "Right Hand Bat" : "Left Hand Bat";
    }

    /// <summary>
    /// Matches the exact label strings only. Any other text, including a different letter case,
    /// returns null rather than throwing, so callers must check for null.
    /// </summary>
    public static BattingPosition? parseBattingPosition(string position) {
        if (position == TOP_ORDER_BATSMAN)
            return BattingPosition.TOP_ORDER;
        if (position == MIDDLE_ORDER_BATSMAN)
            return BattingPosition.MIDDLE_ORDER;
        if (position == LOWER_ORDER_BATSMAN)
            return BattingPosition.LOWER_ORDER;
        return null;
    }

    public static BatsmanType getRandomTopOrderBatsman() {
        if (CoinFlip.flip()) {
            return TOP_ORDER_RIGHT_HAND;
        } else {
            return TOP_ORDER_LEFT_HAND;
        }
    }

    public static BatsmanType getRandomMiddleOrderBatsman() {
        if (CoinFlip.flip()) {
            return MIDDLE_ORDER_RIGHT_HAND;
        } else {
            return MIDDLE_ORDER_LEFT_HAND;
        }
    }

    public static BatsmanType getRandomLowerOrderBatsman() {
        if (CoinFlip.flip()) {
            return LOWER_ORDER_RIGHT_HAND;
        } else {
            return LOWER_ORDER_LEFT_HAND;
        }
    }

    /// <summary>
    /// A position outside the three enum cases throws UnexpectedSwitchCaseException.
    /// </summary>
    public static BatsmanType getRandomPlayerType(BattingPosition position) {
        switch (position) {
            case BattingPosition.TOP_ORDER: return getRandomTopOrderBatsman();
            case BattingPosition.MIDDLE_ORDER: return getRandomMiddleOrderBatsman();
            case BattingPosition.LOWER_ORDER: return getRandomLowerOrderBatsman();
            default: throw new UnexpectedSwitchCaseException();
        }
    }

    public static BatsmanType getRandomPlayerType() {
        // The switch expects flip(6) to yield 0 through 5, one per preset, with cases 0–2
        // right-handed and 3–5 left-handed. Any other result throws.
        switch (CoinFlip.flip(6)) {
            case 0: return TOP_ORDER_RIGHT_HAND;
            case 1: return MIDDLE_ORDER_RIGHT_HAND;
            case 2: return LOWER_ORDER_RIGHT_HAND;
            case 3: return TOP_ORDER_LEFT_HAND;
            case 4: return MIDDLE_ORDER_LEFT_HAND;
            case 5: return LOWER_ORDER_LEFT_HAND;
            default: throw new UnexpectedSwitchCaseException();
        }
    }

}
