/// <summary>
/// The two save slots of the start menu.
/// </summary>
public enum SaveGameSlot {
    SLOT_1,
    SLOT_2
}
