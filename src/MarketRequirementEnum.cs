/// <summary>
/// The three conditions a market player sets before signing.
/// </summary>
public enum MarketRequirementEnum {
    REPUTATION,
    TRAINING,
    STADIUM
}
