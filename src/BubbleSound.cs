/*
 * Plays a bubble sound, creating its prefab instance on first use and caching it in a static
 * field.
 */
using UnityEngine;

public class BubbleSound : MonoBehaviour {

	public static BubbleSound bubbleSound;
	public AudioSource source;

	public static void InstantiateAndPlay ()
	{
		// The instance is not kept across scenes; after a scene load the destroyed object compares
		// equal to null, so it is created again.
		if(bubbleSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.BUBBLE_SOUND)) as GameObject;
			bubbleSound = soundObject.GetComponent<BubbleSound>();
		}

		if (GameManager.soundEnabled) {
			bubbleSound.source.Play ();
		}
	}


}
