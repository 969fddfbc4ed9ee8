using System;

/// <summary>
/// Base of everything an AppStateDefinition saves to disk.
/// </summary>
[Serializable]
public class AppStateEntitiy {
}
