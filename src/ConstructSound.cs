/*
 * Keeps one construct-sound object alive across scene loads, made on the first Instantiate call,
 * and plays it only while GameManager.soundEnabled is set.
 */
using UnityEngine;

public class ConstructSound : MonoBehaviour {

	public static ConstructSound constructSound;
	public AudioSource source;

	public static void Instantiate ()
	{
		if(constructSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.CONSTRUCT_SOUND)) as GameObject;
			constructSound = soundObject.GetComponent<ConstructSound>();
			DontDestroyOnLoad (soundObject);
		}
	}

	public static void Play ()
	{
		if (GameManager.soundEnabled) {
			constructSound.source.Play ();
		}
	}
}
