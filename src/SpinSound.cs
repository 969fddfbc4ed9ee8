/*
 * Keeps a single spin sound source alive across scenes. Instantiate creates it once from its
 * prefab and must come before Play, which plays only when sound is enabled.
 */
using UnityEngine;

public class SpinSound : MonoBehaviour {

	public static SpinSound spinSound;
	public AudioSource source;

	public static void Instantiate ()
	{
		if(spinSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.SPIN_SOUND)) as GameObject;
			spinSound = soundObject.GetComponent<SpinSound>();
			DontDestroyOnLoad (soundObject);
		}
	}

	public static void Play ()
	{
		if (GameManager.soundEnabled) {
			spinSound.source.Play ();
		}
	}
}
