/*
 * Scene base that, unlike its parent, does not create a default game in Awake when none exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneWithoutManagerBaseBehavior : SceneBaseBehavior {

    public override bool requireGameManager() {
        return false;
    }
}
