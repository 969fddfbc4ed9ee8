/*
 * A row for one player on the user's own roster, handling reordering, injury treatment, release
 * and boosts. Reordering takes two steps through RosterUserTeamScene. onClickSwap marks this row,
 * then onClickSelect on a second row swaps the team positions and the rows' sibling order. Release
 * charges the release cost, removes the player, and starts a destroy animation.
 * animationCallbackAfterPlayerRemoved destroys the row and asks the scene to redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class RosterItemUserTeam : ProjectBaseBehavior
{
    public GameObject retiring; 
    public GameObject boostButton;
    public Text position;
    public PlayerAvatarPrefab avatar;
    private Player player;
    public Text injuryStatus;
    public Text injury;
    public Text boostedText;
   
    public Button deleteButton;
    public Button swapButton;
    public Button selectButton;

    /// <summary>
    /// Runs every frame from the sibling index, so the shown number follows the row as it moves.
    /// </summary>
    void Update()
    {
        if (position == null) return;
        int currentPosition = GetComponent<RosterItemUserTeam>().transform.GetSiblingIndex();
        // Indices of 12 and above are shown one lower. Index 5 shows 5, index 11 shows 11, index
        // 12 also shows 11, and index 13 shows 12.
        position.text = currentPosition >= 12 ? (currentPosition - 1) + "" : currentPosition + "";
    }

    public void onClickSelect()
    {
        // itemSelected is the row marked earlier by onClickSwap. This row is the second one
        // picked.
        swap(RosterUserTeamScene.itemSelected);
        RosterUserTeamScene.swapEnded();
    }
    
    public void onClick()
    {
        loadPlayerView(player);
    }

    public void onClickSwap()
    {
        RosterUserTeamScene.swapInProgress(this);
    }

    private void swap(RosterItemUserTeam itemToSwapWith)
    {
        game.playerTeam.swapPlayerPositions(itemToSwapWith.player, player);
        // tempIndex is read before the first move because SetSiblingIndex shifts other siblings.
        // Example: rows at 2 and 5. The row at 2 moves to 5, pushing the other row to 4, then that
        // row moves to 2, so the rows in between end where they began.
        int tempIndex = itemToSwapWith.transform.GetSiblingIndex();
        itemToSwapWith.transform.SetSiblingIndex(this.transform.GetSiblingIndex());
        this.transform.SetSiblingIndex(tempIndex);
        reInitialize();
        itemToSwapWith.reInitialize();
    }

    public void onClickSeeSpecialist() 
    {
        SpecialistOverlay.load(FindObjectOfType<Canvas>(), seeSpecialistCallback, "A specialist can heal " + player.name + " in time for the next game.", player.injuryStatus.getCostToHealInjuryNow());
    }

    private void seeSpecialistCallback()
    {
        int cost = player.injuryStatus.getCostToHealInjuryNow();
        // The cost is read again at confirm time. If the balance is below it, a top-up prompt
        // opens and nothing is charged.
        if (game.bankBalance < cost) {
            NotEnoughMoneyOverlay.load(FindObjectOfType<Canvas>(), "Not enough money!", "You need " + cost + " to be able to see a specialist. Head over to the finances screen for a top-up.");
        } else {
            T20Analytics.logPlayerHealed(player);
            GameManager.bank.processOtherExpenditure(cost);
            // Setting the duration to zero is what heals the player. The scene is then rebuilt to
            // show the change.
            player.injuryStatus.injuryDuration = 0;
            FindObjectOfType<RosterUserTeamScene>().reInit();
        }
    }

    public void onClickDelete()
    {
        ReleasePlayerOverlay.load(FindObjectOfType<Canvas>(), player, callbackIfRemoveConfirmed);
    }

    private void callbackIfRemoveConfirmed()
    {
        // The release cost is taken from the current contract before the player is removed. The
        // row is then made non-interactable so it cannot be pressed during the destroy animation.
        GameManager.bank.processReleasedPlayerExpenditure(player.currentContract.getReleaseCost());
        game.playerTeam.removePlayer(player);
        GetComponent<MultiImageButton>().interactable = false;
        GetComponent<Animator>().SetTrigger("start_destroy");
    }

    private void animationCallbackAfterPlayerRemoved()
    {
        Destroy(this.gameObject);
        FindObjectOfType<RosterUserTeamScene>().redrawAfterPlayerRemoval();
    }

	public void reInitialize()
	{
		Initialize(player);
	}

    public void Initialize(Player player)
    {
        this.player = player;
        // Each optional element is touched only when the prefab has it. boostedText must be
        // present whenever boostButton is.
        if (boostButton != null) 
        {
            if (player.isBoosted)
            {
                boostButton.SetActive(false);
                boostedText.gameObject.SetActive(true);
            }
            else 
            {
                boostedText.gameObject.SetActive(false);
                boostButton.SetActive(true);
            }
        }

        if (retiring != null)
        {
            if (player.isPlanningToRetireAtEndOfSeason)
            {
                retiring.SetActive(true);
            }
            else
            {
                retiring.SetActive(false);
            }
        }


        // The injury text must be present whenever injuryStatus is.
        if (injuryStatus != null)
        {
          
            injuryStatus.text = player.injuryStatus.getInjuryStatus();
            injury.text = player.injuryStatus.injury;
        }

        avatar.Initialize(player);
    }

    public void onClickBoost()
    {
        // With no boosts left, the boosts scene opens instead of the overlay.
        if (game.boostsAvailable > 0)
        {
            BoostPlayerOverlay.load(FindObjectOfType<Canvas>(), player, this, null);
        }
        else
        {
            loadBoostsScene();
        }
    }

    public virtual Scene getSceneName(){
		return Scene.ROSTER_USER;
	}
}
