/*
 * Holds named layouts of up to nine fielding positions, scores how attacking a layout is, and
 * picks one of twelve shared presets for the current match situation. Scores and descriptions come
 * from counting positions with FieldingPosition's distance and side checks, with getAttackScore
 * feeding getFieldSetupDescription. getFieldForInningState derives an InningState from the inning
 * and maps it to attacking, neutral or defensive. The powerplay flag then chooses restricted or
 * unrestricted presets, and the current bowler's style chooses spin or pace. getPresetFields reads
 * the global match controller's current inning and returns six presets.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class FieldSetup {
    /// <summary>
    /// Presets hand this same array to every caller, so writing into it changes that preset
    /// everywhere.
    /// </summary>
    public FieldingPosition[] positions;
    public string name;

    /// <summary>
    /// Accepts up to nine positions: any count above nine throws, and fewer are allowed. Both
    /// fields are assigned before the check, but the exception leaves the caller without an
    /// instance. A null array fails inside Count() before the limit is checked.
    /// </summary>
    public FieldSetup(string name, FieldingPosition[] positions) {
        this.positions = positions;
        this.name = name;

        if (positions.Count() > 9) {
            throw new UnityException("too many fielders!!");
        }
    }

    /// <summary>
    /// Adds the fielders within the attacking ring and half of the in-circle count, then subtracts
    /// the outside-circle count, with integer division truncating. The 9 is fixed, so a layout with
    /// fewer positions still counts its missing fielders as in the circle. Example for
    /// ATTACKING_PACE_FIELD_RESTRICTION: 2 slips lie within 50 and 2 positions lie outside 70, so 2
    /// + 7/2 = 5, minus 2 = 3.
    /// </summary>
    public int getAttackScore() {
        int score = getNumAttackingPlayers();
        score += (9 - getNumPlayersOutsideTheCircle()) / 2;
        score -= getNumPlayersOutsideTheCircle();
        return score;
    }

    /// <summary>
    /// Buckets the score symmetrically around zero: 3 or more is very attacking, 1 to 2 attacking,
    /// 0 neutral, -1 to -2 defensive, and -3 or less very defensive. Example:
    /// DEFENSIVE_PACE_NO_RESTRICTION has 0 attacking and 5 outside, so 0 + 4/2 - 5 = -3, which is
    /// Very Defensive.
    /// </summary>
    public string getFieldSetupDescription() {
        int attackScore = getAttackScore();

        if (attackScore > 2) {
            return "Field Setup: Very attacking";
        } else if (attackScore > 0) {
            return "Field Setup: Attacking";
        } else if (attackScore < -2) {
            return "Field Setup: Very Defensive";
        } else if (attackScore < 0) {
            return "Field Setup: Defensive";
        } else {
            return "Field Setup: Neutral";
        }
    }

    /// <summary>
    /// True when the off side (negative x) holds 8 or more, or 2 or fewer, positions, so only 3 to
    /// 7 off-side fielders counts as well formed. The count is computed once per comparison.
    /// Example: DEFENSIVE_PACE_NO_RESTRICTION has 5 negative-x positions, so it is well formed.
    /// </summary>
    public bool isNotWellFormedField() {
        return getNumOffsidePlayers() >= 8 || getNumOffsidePlayers() <= 2;
    }

    /// <summary>
    /// Counts positions strictly within ATTACKING_DISTANCE of the origin; an empty array gives 0.
    /// </summary>
    public int getNumAttackingPlayers() {
        int count = 0;

        foreach (FieldingPosition position in this.positions) {
            if (position.isAttackingPosition()) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Uses the stored right-handed coordinates, so the left-handed mirroring in
    /// FieldingPosition.getClosestPosition has no effect on this count.
    /// </summary>
    public int getNumOffsidePlayers() {
        int count = 0;

        foreach (FieldingPosition position in this.positions) {
            if (position.isOffside()) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Counts positions at or beyond INNER_CIRCLE_DISTANCE, because isInsideTheCircle uses a strict
    /// comparison.
    /// </summary>
    public int getNumPlayersOutsideTheCircle() {
        int count = 0;

        foreach (FieldingPosition position in this.positions) {
            if (!position.isInsideTheCircle()) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Presets are built during static initialization, and each lists exactly nine positions, so
    /// none trips the constructor's limit. Restricted and unrestricted variants can share a display
    /// name: both attacking spin presets are "Attacking 1", so the name alone does not identify a
    /// preset.
    /// </summary>
    public static FieldSetup ATTACKING_SPIN_FIELD_RESTRICTION = new FieldSetup("Attacking 1",
        new FieldingPosition[] {
            FieldingPosition.FIRST_SLIP,
            FieldingPosition.SILLY_MID_OFF,
            FieldingPosition.POINT,
            FieldingPosition.EXTRA_COVER,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.BACKWARD_SQUARE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.DEEP_MID_WICKET
        }
    );

    public static FieldSetup ATTACKING_PACE_FIELD_RESTRICTION = new FieldSetup("Attacking 2",
        new FieldingPosition[] {
            FieldingPosition.FIRST_SLIP,
            FieldingPosition.SECOND_SLIP,
            FieldingPosition.POINT,
            FieldingPosition.EXTRA_COVER,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.MID_WICKET
        }
    );

    public static FieldSetup ATTACKING_SPIN_NO_RESTRICTION = new FieldSetup("Attacking 1",
        new FieldingPosition[] {
            FieldingPosition.FIRST_SLIP,
            FieldingPosition.POINT,
            FieldingPosition.BACKWARD_POINT,
            FieldingPosition.COVERS,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.SHORT_FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.DEEP_MID_WICKET
        }
    );

    /// <summary>
    /// Same nine positions in the same order as ATTACKING_PACE_FIELD_RESTRICTION, but a separate
    /// instance.
    /// </summary>
    public static FieldSetup ATTACKING_PACE_NO_RESTRICTION = new FieldSetup("Attacking 2",
        new FieldingPosition[] {
            FieldingPosition.FIRST_SLIP,
            FieldingPosition.SECOND_SLIP,
            FieldingPosition.POINT,
            FieldingPosition.EXTRA_COVER,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.MID_WICKET                   
        }
    );

    public static FieldSetup NEUTRAL_SPIN_FIELD_RESTRICTION = new FieldSetup("Netural 1",
        new FieldingPosition[] {
            FieldingPosition.FIRST_SLIP,
            FieldingPosition.SQUARE_LEG,
            FieldingPosition.POINT,         
            FieldingPosition.EXTRA_COVER,            
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.SHORT_FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.DEEP_MID_WICKET
        }
    );

    public static FieldSetup NEUTRAL_PACE_FIELD_RESTRICTION = new FieldSetup("Neutral 2",
        new FieldingPosition[] {
            FieldingPosition.FIRST_SLIP,
            FieldingPosition.SQUARE_LEG,
            FieldingPosition.POINT,
            FieldingPosition.EXTRA_COVER,           
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.MID_WICKET
        }
    );

    public static FieldSetup NEUTRAL_SPIN_NO_RESTRICTION = new FieldSetup("Neutal 1", 
        new FieldingPosition[] {
            FieldingPosition.DEEP_SQUARE_LEG,
            FieldingPosition.POINT,            
            FieldingPosition.BACKWARD_POINT,
            FieldingPosition.DEEP_COVER,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.SHORT_FINE_LEG,
            FieldingPosition.SHORT_THIRD_MAN,
            FieldingPosition.DEEP_MID_WICKET 
        }
    );

    /// <summary>
    /// Also returned by getDefaultField outside a powerplay. It has 1 attacking and 4 outside, so
    /// its score is 1 + 5/2 - 4 = -1, which getFieldSetupDescription reports as Defensive.
    /// </summary>
    public static FieldSetup NEUTRAL_PACE_NO_RESTRICTION = new FieldSetup("Neutral 2",
        new FieldingPosition[] {
            FieldingPosition.COVERS,
            FieldingPosition.SECOND_SLIP,
            FieldingPosition.POINT,
            FieldingPosition.SQUARE_LEG,           
            FieldingPosition.MID_OFF,
            FieldingPosition.FINE_LEG,
            FieldingPosition.LONG_ON,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.DEEP_MID_WICKET
        }
    );

    public static FieldSetup DEFENSIVE_SPIN_FIELD_RESTRICTION = new FieldSetup("Defensive 1",
        new FieldingPosition[] {
            FieldingPosition.BACKWARD_POINT,            
            FieldingPosition.SQUARE_LEG,
            FieldingPosition.POINT,
            FieldingPosition.EXTRA_COVER,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.SHORT_FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.DEEP_MID_WICKET
        }
    );

    public static FieldSetup DEFENSIVE_PACE_FIELD_RESTRICTION = new FieldSetup("Defensive 2",
        new FieldingPosition[] {
            FieldingPosition.BACKWARD_POINT,            
            FieldingPosition.SQUARE_LEG,
            FieldingPosition.POINT,
            FieldingPosition.EXTRA_COVER,
            FieldingPosition.MID_OFF,
            FieldingPosition.MID_ON,
            FieldingPosition.FINE_LEG,
            FieldingPosition.THIRD_MAN,
            FieldingPosition.MID_WICKET
        }
    );

    public static FieldSetup DEFENSIVE_SPIN_NO_RESTRICTION = new FieldSetup("Defensive 1",
        new FieldingPosition[] {
            FieldingPosition.BACKWARD_POINT,
            FieldingPosition.COVERS,
            FieldingPosition.SHORT_THIRD_MAN,
            FieldingPosition.SHORT_FINE_LEG,
            FieldingPosition.DEEP_POINT,
            FieldingPosition.LONG_OFF,
            FieldingPosition.LONG_ON,
            FieldingPosition.DEEP_MID_WICKET,
            FieldingPosition.DEEP_SQUARE_LEG
        }
    );

    /// <summary>
    /// Lists the same nine positions in the same order as DEFENSIVE_SPIN_NO_RESTRICTION.
    /// </summary>
    public static FieldSetup DEFENSIVE_PACE_NO_RESTRICTION = new FieldSetup("Defensive 2",
        new FieldingPosition[] {
            FieldingPosition.BACKWARD_POINT,
            FieldingPosition.COVERS,
            FieldingPosition.SHORT_THIRD_MAN,
            FieldingPosition.SHORT_FINE_LEG,
            FieldingPosition.DEEP_POINT,
            FieldingPosition.LONG_OFF,
            FieldingPosition.LONG_ON,
            FieldingPosition.DEEP_MID_WICKET,
            FieldingPosition.DEEP_SQUARE_LEG
        }
    );

    /// <summary>
    /// Chooses by the powerplay flag alone, ignoring bowler style and match state, and returns a
    /// shared preset instance.
    /// </summary>
    public static FieldSetup getDefaultField(bool isPowerPlay) {
        if (isPowerPlay) {
            return ATTACKING_PACE_FIELD_RESTRICTION;
        }
        return NEUTRAL_PACE_NO_RESTRICTION;
    }

    /// <summary>
    /// The state sets the field's intent: the three powerplay states give attacking, the two
    /// death-over states give defensive, and any other InningState value falls back to neutral. The
    /// restriction flag comes separately from inning.isPowerPlay(), so an attacking state can still
    /// get an unrestricted preset. Every branch needs a current bowler with a player and a bowler
    /// type.
    /// </summary>
    public static FieldSetup getFieldForInningState(Inning inning) {

        InningState inningState = InningState.computeInningState(inning);
        if (inningState == InningState.FIRST_INNINGS_POWERPLAY || inningState == InningState.FIRST_INNINGS_POWERPLAY_EARLY_WICKETS || inningState == InningState.SECOND_INNINGS_POWERPLAY) {
            return getAttackingField(inning.isPowerPlay(), inning.getCurrentBowler().player.bowlerType.style);
        } else if (inningState == InningState.SECOND_INNINGS_DEATH_OVERS || inningState == InningState.FIRST_INNINGS_DEATH_OVERS_WICKETS_IN_HAND) {
            return getDefensiveField(inning.isPowerPlay(), inning.getCurrentBowler().player.bowlerType.style);
        }

        return getNeutralField(inning.isPowerPlay(), inning.getCurrentBowler().player.bowlerType.style);
    }

    /// <summary>
    /// Picks the restricted presets when earlyOversFieldLimit is true. SPIN selects the spin
    /// variant, and every other style falls through to pace.
    /// </summary>
    private static FieldSetup getAttackingField(bool earlyOversFieldLimit, BowlingStyle style) {
        if (earlyOversFieldLimit) {
            if (style == BowlingStyle.SPIN) {
                return ATTACKING_SPIN_FIELD_RESTRICTION;
            }
            return ATTACKING_PACE_FIELD_RESTRICTION;
        }
        if (style == BowlingStyle.SPIN) {
            return ATTACKING_SPIN_NO_RESTRICTION;
        }
        return ATTACKING_PACE_NO_RESTRICTION;
    }

    /// <summary>
    /// Makes the same two-level choice as getAttackingField, over the four neutral presets.
    /// </summary>
    private static FieldSetup getNeutralField(bool earlyOversFieldLimit, BowlingStyle style) {
        if (earlyOversFieldLimit) {
            if (style == BowlingStyle.SPIN) {
                return NEUTRAL_SPIN_FIELD_RESTRICTION;
            }
            return NEUTRAL_PACE_FIELD_RESTRICTION;
        }
        if (style == BowlingStyle.SPIN) {
            return NEUTRAL_SPIN_NO_RESTRICTION;
        }
        return NEUTRAL_PACE_NO_RESTRICTION;
    }

    /// <summary>
    /// Makes the same two-level choice as getAttackingField, over the four defensive presets.
    /// </summary>
    private static FieldSetup getDefensiveField(bool earlyOversFieldLimit, BowlingStyle style) {
        if (earlyOversFieldLimit) {
            if (style == BowlingStyle.SPIN) {
                return DEFENSIVE_SPIN_FIELD_RESTRICTION;
            }
            return DEFENSIVE_PACE_FIELD_RESTRICTION;
        }
        if (style == BowlingStyle.SPIN) {
            return DEFENSIVE_SPIN_NO_RESTRICTION;
        }

        return DEFENSIVE_PACE_NO_RESTRICTION;
    }

    /// <summary>
    /// Reads the global MatchController.currentMatchController, so it needs a running match with a
    /// current inning. It builds a new list on each call with six presets either way. The
    /// unrestricted list puts defensive pace before defensive spin, unlike the spin-then-pace order
    /// used throughout the restricted list.
    /// </summary>
    public static List<FieldSetup> getPresetFields() {
        List<FieldSetup> fields;
        if (MatchController.currentMatchController.currentInning.isPowerPlay()) {
            fields = new List<FieldSetup>();
            fields.Add(ATTACKING_SPIN_FIELD_RESTRICTION);
            fields.Add(ATTACKING_PACE_FIELD_RESTRICTION);
            fields.Add(NEUTRAL_SPIN_FIELD_RESTRICTION);
            fields.Add(NEUTRAL_PACE_FIELD_RESTRICTION);
            fields.Add(DEFENSIVE_SPIN_FIELD_RESTRICTION);
            fields.Add(DEFENSIVE_PACE_FIELD_RESTRICTION);

            return fields;
        }

        fields = new List<FieldSetup>();
        fields.Add(ATTACKING_SPIN_NO_RESTRICTION);
        fields.Add(ATTACKING_PACE_NO_RESTRICTION);
        fields.Add(NEUTRAL_SPIN_NO_RESTRICTION);
        fields.Add(NEUTRAL_PACE_NO_RESTRICTION);
        fields.Add(DEFENSIVE_PACE_NO_RESTRICTION);
        fields.Add(DEFENSIVE_SPIN_NO_RESTRICTION);
        return fields;
    }
}
