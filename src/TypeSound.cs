/*
 * Plays a typing sound, creating its holder on first use. The holder is not kept across scenes, so
 * it is created again after a scene load.
 */
using UnityEngine;

public class TypeSound : MonoBehaviour {

	public static TypeSound typeSound;
	public AudioSource source;

	public static void InstantiateAndPlay ()
	{
		if(typeSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.TYPE_SOUND)) as GameObject;
			typeSound = soundObject.GetComponent<TypeSound>();
		}

		if (GameManager.soundEnabled) {
			typeSound.source.Play ();
		}
	}


}
