/*
 * Calendar entry for a retiring player, dated 31 December of the current season's year. Clicking
 * it opens that player's view.
 */
using UnityEngine.UI;
using System;

public class PlayerRetiringCalendarItemPrefab : CalendarItemPrefab
{
    public Text date;

    public Player playerRetiring;
    public Text playerName;

    public void Initialize(Player player)
    {
        date.text = new DateTime(GameManager.currentSeason.year, 12, 31).ToString("MMM dd");
        playerName.text = player.name;
        playerRetiring = player;
    }

    public void onClick()
    {
        loadPlayerView(playerRetiring);
    }
}
