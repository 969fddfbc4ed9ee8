using UnityEngine;
using UnityEngine.UI;

/**
 * The base roster scene has common methods and functionality that is required by all Rostering Scenes
 */
public abstract class BaseRosterScene : SceneBaseBehavior, BackButtonInterface
{
    // The parent of all objects
    public RectTransform content;
    public Image teamLogo;
    /// <summary>
    /// Set by the caller before this scene loads; Start reads its logo.
    /// </summary>
    public static Team teamToLoad;
    public static BaseRosterScene currentRosterView;

    public abstract void initialize ();

    public virtual void Start ()
    {
        // Clears here and again below; both calls come before initialize adds any items.
        clearRosterItems ();
        currentRosterView = this;

        // Clear roster items
        clearRosterItems ();
        if (this.teamLogo != null) {
            this.teamLogo.sprite = teamToLoad.sprite;
        }
        initialize ();
    }

    protected void clearRosterItems ()
    {
        // Destroy is deferred until the frame ends, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < content.childCount; i++) {
            Destroy (content.GetChild (i).gameObject);
        }
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }
}
