/// <summary>
/// Leaning given to a generated player; NEUTRAL leaves his abilities as they come.
/// </summary>
public enum TriStateAbility {
    NEUTRAL
}
