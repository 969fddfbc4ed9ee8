using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists players to pick from; a pick is handed to the callback and the scene goes back.
/// </summary>
public class PlayerSelectScene : SceneBaseBehavior, BackButtonInterface {
    public RectTransform content;

    /// <summary>
    /// Both are set before this scene loads.
    /// </summary>
    public static List<Player> playersToLoad;
    public static Action<Player> callback;

    void Start() {
        foreach (Player player in playersToLoad) {
            GameObject instantiatedObject = Instantiate(Prefabs.load(Prefabs.PLAYER_SELECT_ITEM)) as GameObject;
            instantiatedObject.transform.SetParent(content.transform);
            instantiatedObject.transform.localScale = Vector2.one;
            instantiatedObject.GetComponent<PlayerSelectPrefab>().Initialize(player, onSelectPlayer);
        }
    }

    void onSelectPlayer(Player player) {
        callback(player);
        unloadActiveScene();
    }

    public void onClickBack() {
        unloadActiveScene();
    }
}
