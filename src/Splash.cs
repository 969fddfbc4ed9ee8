using UnityEngine;

public class Splash : SceneWithoutManagerBaseBehavior {

	// Use this for initialization
	void Start () {
        // Waits 1.2 seconds on the splash screen, then opens the start menu.
        Invoke("startup", 1.2f);
	}

    void startup()
    {
        loadStartMenu();
    }
}
