using UnityEngine;


/// <summary>
/// Prefab for viewing a player on another team's profile.
/// </summary>
public class RosterItemOtherTeam : RosterItem 
{
}
