/*
 * Shows the user's squad as a list: a playing-eleven background, one row per player (an injured
 * variant for injured players), a substitutes header, and an empty slot while the squad is below
 * the maximum. Static swap methods switch every row between normal and select mode and track the
 * row being swapped in itemSelected. After a player is removed, redrawAfterPlayerRemoval adds an
 * empty slot if none exists and refreshes the count.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * The difference between this scene and Roster scene is that this is available in the Preview.
 * 
 * 
 * 
 * Roster Scene is used most commonly in the Main Menu.
 * 
 * 
 * This scene:
 *  - shows how many players are in the squad
 *  - let's you select either your playing eleven or subs -> copying the roster up
 *  
 */
public class RosterUserTeamScene : SceneBaseBehavior, BackButtonInterface
{
    public RectTransform content;
    public Text squadSize;
    public static RosterItemUserTeam itemSelected;

    /// <summary>
    /// Puts every row in select mode and makes the swapped row non-interactable so it cannot be
    /// picked against itself.
    /// </summary>
    public static void swapInProgress (RosterItemUserTeam itemBeingSwapped)
    {
        foreach (RosterItemUserTeam item in FindObjectsOfType<RosterItemUserTeam>()) {
            item.deleteButton.gameObject.SetActive (false);
            item.swapButton.gameObject.SetActive (false);
            item.selectButton.gameObject.SetActive (true);
        }
        itemSelected = itemBeingSwapped;
        itemBeingSwapped.GetComponent<MultiImageButton> ().interactable = false;
    }

    /// <summary>
    /// Must follow swapInProgress, since it re-enables itemSelected before clearing it.
    /// </summary>
    public static void swapEnded ()
    {
        foreach (RosterItemUserTeam item in FindObjectsOfType<RosterItemUserTeam>()) {
            item.deleteButton.gameObject.SetActive (true);
            item.selectButton.gameObject.SetActive (false);
            item.swapButton.gameObject.SetActive (true);
        }
        itemSelected.GetComponent<MultiImageButton> ().interactable = true;
        itemSelected = null;
    }

    public void reInit ()
    {
        MedicalBubble.createBubbles (this, canvas, 20);
        clearAllListViews (); // So we can find that one is empty and create another item!
        Start ();
    }

    protected virtual void Start ()
    {
        // Clears any swap selection, including one left over from before a reInit.
        itemSelected = null;
        Team team = game.playerTeam;

        if (squadSize != null) {
            // Shown as count over maximum, e.g. "12 / " followed by Team.MAX_SQUAD_SIZE.
            squadSize.text = team.getSquadSize () + " / " + Team.MAX_SQUAD_SIZE;
        }

        // An empty squad shows an overlay and builds no rows at all.
        if (team.getSquadSize () == 0) {
            RosterEmptyOverlay.load (canvas);
            return;
        }

        GameObject backgrounds = Instantiate (Prefabs.load (Prefabs.ROSTER_PLAYING_ELEVEN)) as GameObject;
        backgrounds.transform.SetParent (content.transform);
        backgrounds.transform.localScale = Vector2.one;

        foreach (Player player in team.players) {
            GameObject item;
            if (player.injuryStatus.injuryDuration > 0) {
                item = Instantiate (Prefabs.load (Prefabs.ROSTER_ITEM_USER_INJURED)) as GameObject;
            } else {
                item = Instantiate (Prefabs.load (Prefabs.ROSTER_ITEM_USER)) as GameObject;
            }
            RosterItemUserTeam rosterItem = item.GetComponent <RosterItemUserTeam> ();
            // Select buttons start hidden; only swapInProgress shows them.
            rosterItem.selectButton.gameObject.SetActive (false);
            item.transform.SetParent (content.transform);
            item.transform.localScale = Vector2.one;
            rosterItem.Initialize (player);		
        }

        GameObject substitutesHeader = Instantiate (Prefabs.load (Prefabs.ROSTER_SUBSTITUTES)) as GameObject;
        substitutesHeader.transform.SetParent (content.transform);
        substitutesHeader.transform.localScale = Vector2.one;

        // The empty slot appears only while there is room for another player.
        if (team.getSquadSize () < Team.MAX_SQUAD_SIZE) {
            GameObject emptyItem = Instantiate (Prefabs.load (Prefabs.ROSTER_ITEM_EMPTY)) as GameObject;
            emptyItem.transform.SetParent (content.transform);
            emptyItem.transform.localScale = Vector2.one;
        }		
    }

    public void redrawAfterPlayerRemoval ()
    {
        // Adds the empty slot only when none exists, so repeated removals do not add duplicates.
        if (FindObjectOfType<RosterItemEmpty> () == null) {
            GameObject emptyItem = Instantiate (Prefabs.load (Prefabs.ROSTER_ITEM_EMPTY)) as GameObject;
            emptyItem.transform.SetParent (content.transform);
            emptyItem.transform.localScale = Vector2.one;
        }

        if (squadSize != null) {
            squadSize.text = game.playerTeam.getSquadSize () + " / " + Team.MAX_SQUAD_SIZE;
        }
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }

    protected override string getAssistantOverlayText ()
    {
        return Assistant.ROSTER_VIEW;
    }
}
