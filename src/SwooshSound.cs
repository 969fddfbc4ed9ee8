using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a swoosh sound from one prefab instance kept across scenes, either at once or after a
/// delay.
/// </summary>
public class SwooshSound : MonoBehaviour {

	/// <summary>
	/// Typed as ButtonClickSound, so the prefab's ButtonClickSound component supplies the
	/// AudioSource that Play uses.
	/// </summary>
	public static ButtonClickSound swooshSound;
	public AudioSource source;

	public static void Instantiate ()
	{
		if(swooshSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.SWOOSH_SOUND)) as GameObject;
			swooshSound = soundObject.GetComponent<ButtonClickSound>();
			DontDestroyOnLoad (soundObject);
		}
	}

	public static void Play ()
	{
		if (GameManager.soundEnabled) {
			swooshSound.source.Play ();
		}
	}

	/// <summary>
	/// Returns an enumerator, so it only waits and plays when run through StartCoroutine.
	/// </summary>
	public static IEnumerator Play (float delay)
	{
		yield return new WaitForSeconds (delay);
		Play ();
	}

}
