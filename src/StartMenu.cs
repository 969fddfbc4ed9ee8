/*
 * Main menu. Start launches a remote settings refresh coroutine. The sound and mute icons are kept
 * in step with GameManager.soundEnabled, and tapping sound flips that flag and redraws the icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartMenu : SceneWithoutManagerBaseBehavior
{
    public GameObject audioSource;
    public Button continue1Button;
    public Button continue2Button;
    public GameObject soundIcon;
    public GameObject soundIconMute;
    public GameObject newGame;

    public Text tip;

    void Start()
    {
        StartCoroutine(RemoteSettingsManager.forceRemoteSettingsUpdateAsync());

        updateUX();
    }

    public void onClickGetInTouch()
    {
        GetInTouchOverlay.load(FindObjectOfType<Canvas>(), "main_menu_get_in_touch");
    }

    public void onSoundClicked()
    {
        // The icons' Animator components are removed before the icons are toggled by hand.
        Destroy(soundIcon.GetComponent<Animator>());
        Destroy(soundIconMute.GetComponent<Animator>());
        GameManager.soundEnabled = !GameManager.soundEnabled;
        updateUX();
    }

    private void updateUX()
    {
        // Exactly one of the two icons is active at any time.
        if (!GameManager.soundEnabled)
        {
            soundIcon.SetActive(false);
            soundIconMute.SetActive(true);
        }
        else
        {
            soundIcon.SetActive(true);
            soundIconMute.SetActive(false);
        }
    }
}
