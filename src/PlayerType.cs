/*
 * Abstract, serializable base for a player's type, identified by a description plus a handedness;
 * batsman and bowler types are told apart by runtime type checks.
 */
using System;

[Serializable]
public abstract class PlayerType
{

    public readonly string description;
    public readonly Handedness handedness;

    public PlayerType(string description, Handedness handedness)
    {
        this.description = description;
        this.handedness = handedness;
    }

    public override bool Equals(object obj)
    {

        var playerType = obj as PlayerType;
        if (playerType == null)
        {
            return false;
        }
        // The subclass is not compared, so a BatsmanType and a BowlerType with the same
        // description and handedness are equal.
        return playerType.description == description && playerType.handedness == handedness;

    }

    public bool isBatsman()
    {
        return this is BatsmanType;
    }

    public bool isBowler()
    {
        return this is BowlerType;
    }
}
