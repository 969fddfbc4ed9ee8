/// <summary>
/// Kinds of overlay, reported when one is skipped.
/// </summary>
public enum OverlayType {
    ALERT
}
