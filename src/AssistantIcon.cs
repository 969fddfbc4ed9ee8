/*
 * When clicked, finds each root object of the active scene that carries a SceneBaseBehavior and
 * asks it to load its overlay.
 */
using UnityEngine.SceneManagement;

public class AssistantIcon : ProjectBaseBehavior
{
    public void onClick()
    {
        var rootGameObjects = SceneManager.GetActiveScene().GetRootGameObjects();
        foreach (var go in rootGameObjects)
        {
            var scene = go.GetComponent<SceneBaseBehavior>();
            if (scene != null)
                scene.loadOverlay();
        }
    }
}
