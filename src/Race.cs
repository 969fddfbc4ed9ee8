/// <summary>
/// Chooses the pool of faces a generated player is drawn from.
/// </summary>
public enum Race {
    INDIAN,
    SIKH,
    WHITE,
    BLACK,
    BLACK_OR_WHITE
}
