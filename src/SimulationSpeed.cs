/// <summary>
/// The order matches SimulationSettings.simulationSpeedOptions, since a dropdown index is cast to it.
/// </summary>
public enum SimulationSpeed {
    SLOW,
    MEDIUM,
    FAST
}
