/// <summary>
/// What the match controller asks the match screen to do after a ball.
/// </summary>
public enum MatchState {
    BATTING_VIEW,
    BOWLING_VIEW,
    END_MATCH,
    REGULAR
}
