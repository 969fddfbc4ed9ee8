/// <summary>
/// Where in the order a batsman bats.
/// </summary>
public enum BattingPosition {
    TOP_ORDER,
    MIDDLE_ORDER,
    LOWER_ORDER
}
