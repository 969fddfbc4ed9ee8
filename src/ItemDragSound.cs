/*
 * Holds the drag sound in one AudioSource kept across scenes. Instantiate must be called before
 * Play, which only sounds when sound is enabled.
 */
using UnityEngine;

public class ItemDragSound : MonoBehaviour {

	public static ItemDragSound itemDragSound;
	public AudioSource source;

	public static void Instantiate ()
	{
		if(itemDragSound == null)
		{
			GameObject soundObject = Instantiate(Prefabs.load(Prefabs.ROSTER_DRAG_SOUND)) as GameObject;
			itemDragSound = soundObject.GetComponent<ItemDragSound>();
			DontDestroyOnLoad (soundObject);
		}
	}

	public static void Play ()
	{
		if (GameManager.soundEnabled) {
			itemDragSound.source.Play ();
		}
	}

}
