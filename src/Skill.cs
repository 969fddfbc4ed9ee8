/*
 * Holds four ratings, consistency, aggression, economy and incisiveness, each capped at 99
 * whenever it is set. The constructor assigns through the properties, so the cap applies at
 * creation as well as on later changes.
 */
using System;

[Serializable]
public class Skill {

    private int _consistency;
    private int _aggression;
    private int _economy;
    private int _incisiveness;

    public Skill(int consistency, int aggression, int economy, int incisiveness) {
        this.consistency = consistency;
        this.aggression = aggression;
        this.economy = economy;
        this.incisiveness = incisiveness;
    }

    public int consistency {
        // Only the upper end is capped: 120 is stored as 99, while a negative value is kept as
        // given. The other three setters follow the same rule.
        set {
            _consistency = value;
            if (_consistency > 99) {
                _consistency = 99;
            }
        }
        get {
            return _consistency;
        }
    }

    public int aggression {
        set {
            _aggression = value;
            if (_aggression > 99) {
                _aggression = 99;
            }
        }
        get {
            return _aggression;
        }
    }

    public int economy {
        set {
            _economy = value;
            if (_economy > 99) {
                _economy = 99;
            }
        }
        get {
            return _economy;
        }
    }

    public int incisiveness {
        set {
            _incisiveness = value;
            if (_incisiveness > 99) {
                _incisiveness = 99;
            }
        }
        get {
            return _incisiveness;
        }
    }

    public override string ToString() {
        // Prints one rating per line, in constructor order.
        return "consistency: " + consistency + "\naggression: " + aggression + "\neconomy: " + economy + "\nincisiveness: " + incisiveness;
    }

}
