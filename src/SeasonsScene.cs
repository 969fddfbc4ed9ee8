/*
 * Lists every season of the current game, one row each, choosing a separate row prefab for
 * Champions League divisions; each row is filled from its Season.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SeasonsScene : SceneBaseBehavior, BackButtonInterface
{
    // Static
    public RectTransform content;

    void Start ()
    {
        List<Season> seasons = GameManager.currentGame.seasons;
        foreach (Season season in seasons) {
            GameObject seasonItem;
            // Champions League seasons use their own row layout; all others use the standard one.
            if (season.division.isChampionsLeague ()) {
                seasonItem = Instantiate (Prefabs.load ("prefabs/season/season_view_item_cl")) as GameObject;
            } else {
                seasonItem = Instantiate (Prefabs.load ("prefabs/season/season_view_item")) as GameObject;
            }

            seasonItem.transform.SetParent (content.transform);
            seasonItem.transform.localScale = Vector2.one;
            seasonItem.GetComponent <SeasonViewItemPrefab> ().Initialize (season);
        }
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }
}
