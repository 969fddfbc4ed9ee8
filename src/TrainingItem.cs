/// <summary>
/// The skill a training session works on; the order is the order of the training dropdown.
/// </summary>
public enum TrainingItem {
    CONSISTENCY,
    AGGRESSION,
    ECONOMY,
    INCISIVENESS
}
