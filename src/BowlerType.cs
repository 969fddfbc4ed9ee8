/*
 * Describes a bowler by hand and BowlingStyle, with eight shared presets, four seam and four spin.
 * parseBowlingStyle turns one of the two labels in allBowlerStyles into a style.
 * getRandomBowlerType then uses that style to pick a preset of the matching kind through a
 * four-way draw.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BowlerType : PlayerType {

    public readonly BowlingStyle style;

    public static BowlerType FAST_RIGHT_HAND = new BowlerType("Right arm fast", Handedness.RIGHT, BowlingStyle.SEAM);
    public static BowlerType FAST_MEDIUM_RIGHT_HAND = new BowlerType("Right arm fast-medium", Handedness.RIGHT, BowlingStyle.SEAM);
    public static BowlerType FAST_LEFT_HAND = new BowlerType("Left arm fast", Handedness.LEFT, BowlingStyle.SEAM);
    public static BowlerType FAST_MEDIUM_LET_HAND = new BowlerType("Left arm fast-medium", Handedness.LEFT, BowlingStyle.SEAM);

    public static BowlerType OFF_SPIN = new BowlerType("Off spinner", Handedness.RIGHT, BowlingStyle.SPIN);
    public static BowlerType LEG_SPIN = new BowlerType("Leg spinner", Handedness.RIGHT, BowlingStyle.SPIN);
    public static BowlerType SLOW_LEFT_ARM = new BowlerType("Slow left arm", Handedness.LEFT, BowlingStyle.SPIN);
    public static BowlerType LEFT_ARM_CHINAMAN = new BowlerType("Left arm chinaman", Handedness.LEFT, BowlingStyle.SPIN);

    /// <summary>
    /// These are the exact strings parseBowlingStyle accepts. They differ from BowlingStyle's own
    /// descriptions, which are just "Seam" and "Spin".
    /// </summary>
    public static List<string> allBowlerStyles = new List<string>(){
        "Seam Bowler",
        "Spin Bowler"
    };

    public BowlerType(string description, Handedness handedness, BowlingStyle style):base(description, handedness) {
        this.style = style;
    }

    /// <summary>
    /// Any text other than the two labels returns null. Callers should check before passing the
    /// result to getRandomBowlerType, since calling isSeam on null throws a NullReferenceException.
    /// </summary>
    public static BowlingStyle parseBowlingStyle(string style) {
        if (style == "Seam Bowler")
            return BowlingStyle.SEAM;
        if (style == "Spin Bowler")
            return BowlingStyle.SPIN;
        return null;
    }

    public static BowlerType getRandomSpinBowlerType() {
        // The switch expects flip(4) to yield 0 through 3: the two right-arm spin presets come
        // first, then the two left-arm ones.
        switch (CoinFlip.flip(4)) {
            case 0: return OFF_SPIN;
            case 1: return LEG_SPIN;
            case 2: return SLOW_LEFT_ARM;
            case 3: return LEFT_ARM_CHINAMAN;
            default: throw new UnexpectedSwitchCaseException();
        }
    }

    public static BowlerType getRandomSeamBowlerType() {
        // Same four-way draw over the seam presets: cases 0 and 1 are right-arm, cases 2 and 3 are
        // left-arm.
        switch (CoinFlip.flip(4)) {
            case 0: return FAST_RIGHT_HAND;
            case 1: return FAST_MEDIUM_RIGHT_HAND;
            case 2: return FAST_LEFT_HAND;
            case 3: return FAST_MEDIUM_LET_HAND;
            default: throw new UnexpectedSwitchCaseException();
        }
    }

    /// <summary>
    /// The style tests use BowlingStyle's description-based equality, so a copied style object
    /// still selects the right kind. A style that is neither seam nor spin throws.
    /// </summary>
    public static BowlerType getRandomBowlerType(BowlingStyle style) {
        if (style.isSeam()) {
            return getRandomSeamBowlerType();
        }
        if (style.isSpin()) {
            return getRandomSpinBowlerType();
        }
        throw new UnexpectedSwitchCaseException();
    }

}
