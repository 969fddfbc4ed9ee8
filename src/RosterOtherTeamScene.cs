using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/**
 * This scene shows the chosen eleven of another team.
 * 
 * The scene is the view, it must only ask the Game Object for the Team
 */
public class RosterOtherTeamScene : SceneBaseBehavior, BackButtonInterface
{
    // The parent of all objects
    public RectTransform content;
    public Text teamName;
    /// <summary>
    /// Set by the caller before the scene loads; only the starting eleven are listed.
    /// </summary>
    public static Team teamToLoad;

    void Start ()
    {
        teamName.text = teamToLoad.name;
        
        List<Player> startingEleven = teamToLoad.getStartingEleven ();
        for (int i = 0; i < startingEleven.Count; i++) {
            GameObject item = Instantiate (Prefabs.load (Prefabs.ROSTER_ITEM_OTHER_TEAM)) as GameObject;
            RosterItemOtherTeam rosterItem = item.GetComponent <RosterItemOtherTeam> ();
            item.transform.SetParent (content.transform);
            item.transform.localScale = Vector2.one;
            // The index gives each row its position in the batting eleven.
            rosterItem.Initialize (startingEleven [i], i);
        }
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }
}
