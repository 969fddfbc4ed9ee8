/*
 * Abstract base for main player panels, filled from a Player through Initialize.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class PlayerViewMainPanel : ProjectBaseBehavior
{
    public abstract void Initialize (Player player);
}
