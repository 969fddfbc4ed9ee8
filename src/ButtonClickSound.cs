/*
 * Holds one button-click AudioSource that survives scene loads. Instantiate must run before Play,
 * which reads the cached static field and plays only when sound is enabled.
 */
using UnityEngine;

public class ButtonClickSound : MonoBehaviour {

	public static ButtonClickSound buttonClickSound;
	public AudioSource source;

	public static void Instantiate ()
	{
		if(buttonClickSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.BUTTON_CLICK_SOUND)) as GameObject;
			buttonClickSound = soundObject.GetComponent<ButtonClickSound>();
			DontDestroyOnLoad (soundObject);
		}
	}

	public static void Play ()
	{
		if (GameManager.soundEnabled) {
			buttonClickSound.source.Play ();
		}
	}

}
