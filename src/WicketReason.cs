/// <summary>
/// How a batter got out.
/// </summary>
public enum WicketReason {
    BOWLED,
    LBW,
    CAUGHT,
    RUN_OUT
}
