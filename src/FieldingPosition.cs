/*
 * Defines named fielding spots as fixed 2D points around an origin. Each spot is classified by its
 * distance from that origin and by the sign of its x coordinate, and the three distance constants
 * are radii from the origin. FieldSetup counts these classifications to score layouts.
 * getClosestPosition mirrors a point for left-handers and then snaps it to the nearest named spot
 * with a fixed linear scan.
 */
using UnityEngine;

public class FieldingPosition {
    public readonly string name;
    /// <summary>
    /// Stored in right-handed coordinates: y is positive for the slip and fine spots and negative
    /// for mid off, mid on and the long spots.
    /// </summary>
    public readonly Vector2 position;
    /// <summary>
    /// These radii are static and writable, so changing one reclassifies every position for all
    /// callers at once. Comparisons against them are strict.
    /// </summary>
    public static int ATTACKING_DISTANCE = 50;
    public static int INNER_CIRCLE_DISTANCE = 70;
    /// <summary>
    /// The outfield spots lie about 150 to 153 from the origin, just inside this radius; THIRD_MAN
    /// at (-88, 124), for example, is about 152.05 away.
    /// </summary>
    public static int BOUNDARY_DISTANCE = 155;

    /// <summary>
    /// Most spots come in pairs mirrored by negating x, such as this one and SHORT_LEG. A few, like
    /// COVERS and DEEP_COVER, have no leg-side twin.
    /// </summary>
    public static FieldingPosition SILLY_POINT = new FieldingPosition("Silly Point", new Vector2(-15, 20));
    public static FieldingPosition SHORT_LEG = new FieldingPosition("Short Leg", new Vector2(15, 20));
    public static FieldingPosition SILLY_MID_OFF = new FieldingPosition("Silly Mid Off", new Vector2(-13, -3));
    public static FieldingPosition SILLY_MID_ON = new FieldingPosition("Silly Mid On", new Vector2(13, -3));
    public static FieldingPosition LEG_SLIP = new FieldingPosition("Leg Slip", new Vector2(2, 47));
    /// <summary>
    /// At about 47.04 from the origin this spot falls inside ATTACKING_DISTANCE. BACKWARD_POINT, at
    /// about 61.07, is inside the circle but not attacking.
    /// </summary>
    public static FieldingPosition FIRST_SLIP = new FieldingPosition("First Slip", new Vector2(-2, 47));
    public static FieldingPosition SECOND_SLIP = new FieldingPosition("Second Slip", new Vector2(-13, 45));
    public static FieldingPosition THIRD_SLIP = new FieldingPosition("Third Slip", new Vector2(-20, 42));
    public static FieldingPosition GULLY = new FieldingPosition("Gully", new Vector2(-26, 40));
    public static FieldingPosition LEG_GULLY = new FieldingPosition("Leg Gully", new Vector2(26, 40));
    public static FieldingPosition BACKWARD_POINT = new FieldingPosition("Backward Point", new Vector2(-47, 39));
    public static FieldingPosition BACKWARD_SQUARE_LEG = new FieldingPosition("Backward Square Leg", new Vector2(47, 39));
    /// <summary>
    /// About 63.25 from the origin, like SHORT_FINE_LEG: inside the circle but outside the
    /// attacking ring.
    /// </summary>
    public static FieldingPosition SHORT_THIRD_MAN = new FieldingPosition("Short Third Man", new Vector2(-20, 60));
    public static FieldingPosition SHORT_FINE_LEG = new FieldingPosition("Short Fine Leg", new Vector2(20, 60));
    public static FieldingPosition COVERS = new FieldingPosition("Covers", new Vector2(-60, -14));
    /// <summary>
    /// About 64.27 from the origin, so inside the circle; the same holds for MID_ON.
    /// </summary>
    public static FieldingPosition MID_OFF = new FieldingPosition("Mid off", new Vector2(-15.8f, -62.3f));
    public static FieldingPosition MID_ON = new FieldingPosition("Mid on", new Vector2(15.8f, -62.3f));
    public static FieldingPosition POINT = new FieldingPosition("Point", new Vector2(-60, 20));
    public static FieldingPosition SQUARE_LEG = new FieldingPosition("Square leg", new Vector2(60, 20));
    public static FieldingPosition EXTRA_COVER = new FieldingPosition("Extra Cover", new Vector2(-54, -29));
    public static FieldingPosition MID_WICKET = new FieldingPosition("Mid Wicket", new Vector2(54, -29));
    public static FieldingPosition THIRD_MAN = new FieldingPosition("Third Man", new Vector2(-88, 124));
    public static FieldingPosition FINE_LEG = new FieldingPosition("Fine Leg", new Vector2(88, 124));
    public static FieldingPosition LONG_OFF = new FieldingPosition("Long Off", new Vector2(-31.7f, -147));
    public static FieldingPosition LONG_ON = new FieldingPosition("Long On", new Vector2(31.7f, -147));
    public static FieldingPosition DEEP_POINT = new FieldingPosition("Deep Point", new Vector2(-150, 30));
    public static FieldingPosition DEEP_SQUARE_LEG = new FieldingPosition("Deep Square Leg", new Vector2(150, 30));
    public static FieldingPosition DEEP_COVER = new FieldingPosition("Deep Cover", new Vector2(-136, -66));
    public static FieldingPosition DEEP_EXTRA_COVER = new FieldingPosition("Deep Extra Cover", new Vector2(-106, -108));
    public static FieldingPosition DEEP_MID_WICKET = new FieldingPosition("Deep Mid Wicket", new Vector2(106, -108));
    public static FieldingPosition DEEP_BACKWARD_SQUARE_LEG = new FieldingPosition("Deep Backward Square", new Vector2(134, 69));

    /// <summary>
    /// The position field is readonly and Vector2 is a struct, so the stored point cannot be
    /// changed through this field.
    /// </summary>
    public FieldingPosition(string name, Vector2 position) {
        this.name = name;
        this.position = position;
    }

    /// <summary>
    /// A point exactly INNER_CIRCLE_DISTANCE away counts as outside. Example: POINT at (-60, 20) is
    /// about 63.25 away, so it is inside.
    /// </summary>
    public bool isInsideTheCircle() {
        return Vector2.Distance(this.position, Vector2.zero) < INNER_CIRCLE_DISTANCE;
    }

    /// <summary>
    /// Every attacking position is also inside the circle, as long as ATTACKING_DISTANCE stays
    /// below INNER_CIRCLE_DISTANCE.
    /// </summary>
    public bool isAttackingPosition() {
        return Vector2.Distance(this.position, Vector2.zero) < ATTACKING_DISTANCE;
    }

    /// <summary>
    /// A position with x exactly 0 counts as leg side.
    /// </summary>
    public bool isOffside() {
        return position.x < 0;
    }

    /// <summary>
    /// Mirrors x for a left-handed batsman so the point is matched in right-handed coordinates.
    /// Vector2 is a struct passed by value, so the caller's vector is unchanged. Example: (-58, 18)
    /// matches POINT at about 2.83 away, while the same point for a left-hander becomes (58, 18)
    /// and matches SQUARE_LEG.
    /// </summary>
    public static FieldingPosition getClosestPosition(Vector2 position, bool isLeftHandedBatsman) {
        if (isLeftHandedBatsman) {
            position.x = -1 * position.x;
        }

        // Seeds the scan with the first spot. Each later check replaces the best only on a
        // strictly smaller distance, so ties go to whichever spot is scanned first. Example: (0,
        // 47) is 2 from both LEG_SLIP and FIRST_SLIP and resolves to LEG_SLIP.
        FieldingPosition closestPosition = SILLY_POINT;

        // All 31 static spots are listed here by hand, so a new static position can only be
        // returned if it also gets a line in this chain.
        if (Vector2.Distance(position, SHORT_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SHORT_LEG;
        if (Vector2.Distance(position, SILLY_MID_OFF.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SILLY_MID_OFF;
        if (Vector2.Distance(position, SILLY_MID_ON.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SILLY_MID_ON;
        if (Vector2.Distance(position, LEG_SLIP.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = LEG_SLIP;
        if (Vector2.Distance(position, FIRST_SLIP.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = FIRST_SLIP;
        if (Vector2.Distance(position, SECOND_SLIP.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SECOND_SLIP;
        if (Vector2.Distance(position, THIRD_SLIP.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = THIRD_SLIP;
        if (Vector2.Distance(position, GULLY.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = GULLY;
        if (Vector2.Distance(position, LEG_GULLY.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = LEG_GULLY;
        if (Vector2.Distance(position, BACKWARD_POINT.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = BACKWARD_POINT;
        if (Vector2.Distance(position, BACKWARD_SQUARE_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = BACKWARD_SQUARE_LEG;
        if (Vector2.Distance(position, SHORT_THIRD_MAN.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SHORT_THIRD_MAN;
        if (Vector2.Distance(position, SHORT_FINE_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SHORT_FINE_LEG;
        if (Vector2.Distance(position, COVERS.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = COVERS;
        if (Vector2.Distance(position, MID_OFF.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = MID_OFF;
        if (Vector2.Distance(position, MID_ON.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = MID_ON;
        if (Vector2.Distance(position, POINT.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = POINT;
        if (Vector2.Distance(position, SQUARE_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = SQUARE_LEG;
        if (Vector2.Distance(position, EXTRA_COVER.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = EXTRA_COVER;
        if (Vector2.Distance(position, MID_WICKET.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = MID_WICKET;
        if (Vector2.Distance(position, THIRD_MAN.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = THIRD_MAN;
        if (Vector2.Distance(position, FINE_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = FINE_LEG;
        if (Vector2.Distance(position, LONG_OFF.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = LONG_OFF;
        if (Vector2.Distance(position, LONG_ON.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = LONG_ON;
        if (Vector2.Distance(position, DEEP_POINT.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = DEEP_POINT;
        if (Vector2.Distance(position, DEEP_SQUARE_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = DEEP_SQUARE_LEG;
        if (Vector2.Distance(position, DEEP_COVER.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = DEEP_COVER;
        if (Vector2.Distance(position, DEEP_EXTRA_COVER.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = DEEP_EXTRA_COVER;
        if (Vector2.Distance(position, DEEP_MID_WICKET.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = DEEP_MID_WICKET;
        if (Vector2.Distance(position, DEEP_BACKWARD_SQUARE_LEG.position) < Vector2.Distance(position, closestPosition.position)) closestPosition = DEEP_BACKWARD_SQUARE_LEG;

        // Always one of the static instances, never null, because the scan starts from a static
        // spot.
        return closestPosition;
    }
}
