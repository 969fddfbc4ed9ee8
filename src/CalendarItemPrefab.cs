/*
 * Empty base class for the match-day and player-retiring calendar entry prefabs.
 */
using UnityEngine.EventSystems;

public class CalendarItemPrefab : ProjectBaseBehavior
{
}
