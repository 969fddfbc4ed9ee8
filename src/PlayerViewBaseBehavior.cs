/*
 * Player detail screen for the static playerToLoad, which loadPlayerView assigns before loading
 * the scene. Initialize chooses the visible buttons from the player's team and state, shows the
 * main panel and fills both panels. Name editing is gated by a one-time purchase: without it the
 * purchase overlay opens, and a successful purchase re-enters onClickEditName.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerViewBaseBehavior : SceneBaseBehavior, BackButtonInterface {
    public PlayerAvatarPrefab prefab;

    public PlayerViewMainPanel mainPanel;
    public PlayerViewAttributesPanel attributesPanel;
    public Image teamLogo;

    public static Player playerToLoad;

    public Text status;

    public GameObject playerStatsButton;
    public GameObject boostButton;
    public GameObject boostedGO;

    public GameObject regularNameObject;
    public GameObject editInProgressNameObject;
    public InputField nameEditField;

    void Start() {
        Initialize();
    }

    public void Initialize() {
        boostedGO.SetActive(false);
        prefab.Initialize(playerToLoad);
        onClickCancelEditName();

        // A player with no team loses both the stats and boost buttons. An icon player, or another
        // team's player, loses the boost button, and the stats button moves to x 0.
        if (playerToLoad.team == null) {
            playerStatsButton.SetActive(false);
            boostButton.SetActive(false);
        } else if (playerToLoad.GetType() == typeof(IconPlayer) || !playerToLoad.team.isUserTeam()) {
            boostButton.SetActive(false);
            RectTransform statsButtonRect = playerStatsButton.GetComponent<RectTransform>();
            Vector3 pos = statsButtonRect.anchoredPosition;
            pos.x = 0;
            statsButtonRect.anchoredPosition = pos;
        }
        // An already boosted player has the boost button swapped for the boosted marker.
        if (playerToLoad.isBoosted) {
            boostButton.SetActive(false);
            boostedGO.SetActive(true);
        }

        // The main panel is shown first: its sliders animate, which an inactive panel cannot.
        onClickLoadMainPanel();
        mainPanel.Initialize(playerToLoad);
        attributesPanel.Initialize(playerToLoad);

        string statusString = playerToLoad.getPlayerStatus();
        // A null status hides the label; any string shows it.
        if (statusString == null) {
            status.gameObject.SetActive(false);
        } else {
            status.gameObject.SetActive(true);
            status.text = statusString;
        }

        if (playerToLoad.team != null) {
            teamLogo.sprite = playerToLoad.team.sprite;
        } else {
            teamLogo.gameObject.SetActive(false);
        }
    }

    public void onClickLoadMainPanel() {
        mainPanel.gameObject.SetActive(true);
        attributesPanel.gameObject.SetActive(false);
    }

    public void onClickLoadAttributesPanel() {
        mainPanel.gameObject.SetActive(false);
        attributesPanel.gameObject.SetActive(true);
    }

    public void onClickPlayerStats() {
        loadPlayerStatsAdditive(playerToLoad);
    }

    public void onClickBoost() {
        // With no boosts left, the press opens the boosts scene instead of the overlay.
        if (game.boostsAvailable > 0) {
            BoostPlayerOverlay.load(canvas, playerToLoad, null, this);
        } else {
            loadBoostsScene();
        }
    }

    // Edit name
    public void onClickEditName() {
        T20Analytics.logClick("IAP", IAPItem.IN_GAME_EDITING.productID);

        if (!InGameEditAppStateDefinition.definition.getEntity().editBought) {
            InGameEditingPurchaseOverlay.load(canvas, callbackInitiatePurchase, null);
            return;
        }
        regularNameObject.SetActive(false);
        editInProgressNameObject.SetActive(true);
        nameEditField.text = playerToLoad.name;
    }

    /// <summary>
    /// callbackOnSuccess is set only around the purchase() call and cleared once it returns. The
    /// success path reopens the editor through onClickEditName, which checks editBought again.
    /// </summary>
    void callbackInitiatePurchase() {
        IAPItem.IN_GAME_EDITING.callbackOnSuccess = callbackPurchaseSuccessful;
        IAPItem.IN_GAME_EDITING.purchase();

        IAPItem.IN_GAME_EDITING.callbackOnSuccess = null;
    }

    void callbackPurchaseSuccessful() {
        onClickEditName();
    }

    public void onClickCancelEditName() {
        regularNameObject.SetActive(true);
        editInProgressNameObject.SetActive(false);
    }

    public void onClickSaveName() {
        // The old and new names are logged before the change. The new name is trimmed, and the
        // avatar is re-initialized to show it.
        T20Analytics.logPlayerEdited(playerToLoad.name, nameEditField.text);

        regularNameObject.SetActive(true);
        editInProgressNameObject.SetActive(false);
        string newName = nameEditField.text;
        if (newName != null) newName = newName.Trim();
        playerToLoad.name = newName;
        prefab.Initialize(playerToLoad);
    }

    public void onClickBack() {
        unloadActiveScene();
    }
}
