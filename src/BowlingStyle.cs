/*
 * Represents the two bowling styles as fixed objects whose equality rests on their description
 * text. As a result, isSeam and isSpin also recognise copies created without the private
 * constructor, such as deserialized ones.
 */
using System;

[Serializable]
public class BowlingStyle {

    public static BowlingStyle SEAM = new BowlingStyle("Seam");
    public static BowlingStyle SPIN = new BowlingStyle("Spin");

    public readonly string desc;

    private BowlingStyle(string desc) {
        this.desc = desc;
    }

    public bool isSeam() {
        return this.Equals(SEAM);
    }

    public bool isSpin() {
        return this.Equals(SPIN);
    }

    public override bool Equals(object obj) {
        var other = obj as BowlingStyle;
        if (other == null) {
            return false;
        }
        return other.desc == this.desc;
    }

    public static BowlingStyle getRandomBowlingStyle() {
        if (CoinFlip.flip()) {
            return SEAM;
        } else {
            return SPIN;
        }
    }

}
