/*
 * A card for a player whose contract is ending. If the player is retiring at season end, the renew
 * button is hidden; otherwise the retiring note is hidden. The avatar is then filled, and renewing
 * opens contract negotiation for the stored player.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerContractExpiringPrefab : ProjectBaseBehavior
{
    public PlayerAvatarPrefab avatar;
    public GameObject renewButton;
    public GameObject retiringText;
    private Player player;
    public void Initialize(Player player)
    {
        this.player = player;
        if (player.isPlanningToRetireAtEndOfSeason)
        {
            renewButton.SetActive(false);
        }
        else
        {
            retiringText.SetActive(false);
        }
        
        avatar.Initialize(player);
    }

    public void onClickRenewContract()
    {
        loadPlayerContractNegotitation(player);
    }
}
