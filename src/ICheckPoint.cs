/// <summary>
/// A prompt that CheckpointManager may run after a match or on a main menu visit.
/// </summary>
public interface ICheckPoint {
    bool isEligible();
    void performCheckpoint();
}
