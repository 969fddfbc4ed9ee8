/// <summary>
/// Whether the match screen is running balls on its own or waiting for the user.
/// </summary>
public enum SimulationState {
    STOPPED,
    SIMULATE
}
