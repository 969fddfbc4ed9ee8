/*
 * Remembers each scene's scroll position in a static dictionary keyed by scene name. On the first
 * Update it restores the saved position, or the top if none is saved. On every later frame it
 * stores the current position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TRetainScrollState : ProjectBaseBehavior
{
    public static Dictionary<string, Vector2> positions = new Dictionary<string, Vector2>();

    private ScrollRect scrollRect;

    private bool isFirst = true;
	
    void Update () {
	    var currentScene = Scene.getCurrentSceneName();
	    if (isFirst)
	    {
            scrollRect = GetComponent<ScrollRect>();

	        // In a ScrollRect, the normalized position (0, 1) is the top-left.
	        var position = new Vector2(0, 1);
	        if (positions.ContainsKey(currentScene))
	        {
	            position = positions[currentScene];
	        }
	        
	        scrollRect.normalizedPosition = position;
	        isFirst = false;
            return;
	    }
        
        // Saved every frame, so the position from the last frame before leaving is the one
        // restored next time.
        positions[currentScene] = scrollRect.normalizedPosition;
    }

    public static void clearAllStates()
    {
        positions.Clear();
    }
}
