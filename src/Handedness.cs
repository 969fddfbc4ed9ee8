/// <summary>
/// The hand a player bats or bowls with.
/// </summary>
public enum Handedness {
    RIGHT,
    LEFT
}
