/*
 * Keeps one HorizontalScrollItemPrefab child selected: onClick resets every other child item, and
 * Start selects the first child this way if any exist.
 */
using UnityEngine;

public class HorizontalScrollContent : MonoBehaviour {

	void Start () {
		HorizontalScrollItemPrefab[] allItems = GetComponentsInChildren<HorizontalScrollItemPrefab> ();
		if (allItems.Length > 0) {
			onClick(allItems[0]);
		}
	}

	public void onClick(HorizontalScrollItemPrefab itemClicked)
	{
		HorizontalScrollItemPrefab[] allItems = GetComponentsInChildren<HorizontalScrollItemPrefab> ();
		for(int e = 0; e < allItems.Length; e++){
			if(allItems[e] != itemClicked){
				allItems[e].resetState();
			}
		}
	}
}
