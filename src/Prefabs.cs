/*
 * Loads Unity Resources by path and memoises them in two static dictionaries, one for general
 * objects and one for sprites. After the first load of a path, later calls get the cached result
 * without asking Resources again. The rest of the class is string constants naming resource paths
 * for use with load. Nothing here removes cache entries, so loaded objects stay referenced for as
 * long as the dictionaries hold them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Prefabs
{

    /// <summary>
    /// Keys are the exact path strings, compared case-sensitively by the default comparer. Two
    /// spellings of the same path are cached as separate entries.
    /// </summary>
    public static Dictionary<string, Object> cachedResources = new Dictionary<string, Object>();
    /// <summary>
    /// Sprites are kept apart from general objects. A path loaded through both load and loadSprite
    /// is fetched and cached once in each dictionary.
    /// </summary>
    public static Dictionary<string, Sprite> cachedSprites = new Dictionary<string, Sprite>();

    public static Object load(string resourceToLoad)
    {
        Object resource;
        // A hit may return null. Resources.Load returns null for a missing path, and that null is
        // cached like any other result, so a missing resource stays missing for later calls.
        if (cachedResources.TryGetValue(resourceToLoad, out resource))
        {
            return resource;
        }
        else
        {
            resource = Resources.Load(resourceToLoad);
            // Add throws on a duplicate key. That cannot happen here because TryGetValue has just
            // missed for this path.
            cachedResources.Add(resourceToLoad, resource);
            return resource;
        }
    }

    public static Sprite loadSprite(string resourceToLoad)
    {
        Sprite sprite;
        if (cachedSprites.TryGetValue(resourceToLoad, out sprite))
        {
            return sprite;
        }
        else
        {
            // A missing path, or one that holds no sprite, gives null. That null is cached just as
            // in load.
            sprite = Resources.Load<Sprite>(resourceToLoad);
            cachedSprites.Add(resourceToLoad, sprite);
            return sprite;
        }
    }

    // Standalone
    public static string IAP_PREFAB = "prefabs/iap_prefab";
    public static string T20_NETWORK_PREFAB = "prefabs/t20_network_prefab";
    public static string REMOTE_SETTINGS_PREFAB = "prefabs/remote_settings_prefab";

    // Roster
    public static string EMPTY_BOWLING_LINEUP_ITEM = "prefabs/roster/empty_bowling_lineup_item";
    /// <summary>
    /// Each path is relative to a Resources folder and has no file extension, which is the form
    /// Resources.Load expects.
    /// </summary>
    public static string ROSTER_ITEM_USER = "prefabs/roster/roster_item_user";
    public static string ROSTER_ITEM_USER_INJURED = "prefabs/roster/roster_item_user_injured";
    public static string ROSTER_ITEM_BATTER = "prefabs/roster/roster_item_batter";
    /// <summary>
    /// The path string spells arrangable differently from the constant's name. Resources looks up
    /// the string, not the name.
    /// </summary>
    public static string ROSTER_ITEM_BATTER_NOT_ARRANGEABLE = "prefabs/roster/roster_item_batter_not_arrangable";
    public static string ROSTER_ITEM_PREVIEW_SELECT_LINEUP = "prefabs/roster/roster_item_preview_select_lineup";
    public static string ROSTER_SUBSTITUTES = "prefabs/roster/substitutes";
    public static string ROSTER_PLAYING_ELEVEN = "prefabs/roster/playing_eleven";
    public static string ROSTER_POWER_PLAY = "prefabs/roster/power_play";
    public static string ROSTER_END_POWER_PLAY = "prefabs/roster/end_power_play";
    public static string ROSTER_BOWLER = "prefabs/roster/roster_bowler";
    public static string ROSTER_BOWLER_SELECT = "prefabs/roster/roster_bowler_select"; 
	public static string ROSTER_ITEM_OTHER_TEAM = "prefabs/roster/roster_item_other_team";
	public static string ROSTER_ITEM_EMPTY = "prefabs/roster/roster_item_empty"; 

    // Market
    public static string MARKET_ITEM = "prefabs/market/market_item";

    // Player select
    public static string PLAYER_SELECT_ITEM = "prefabs/player_select/player_select_item";

    // Coaching
    public static string BATTING_COACH = "prefabs/coaching/batting_coach";
    public static string BOWLING_COACH = "prefabs/coaching/bowling_coach"; 
    public static string FITNESS_COACH = "prefabs/coaching/fitness_coach"; 

    public static string AVAILABLE_BOWLING_COACH = "prefabs/coaching/available_bowling_coach";
    public static string AVAILABLE_BATTING_COACH = "prefabs/coaching/available_batting_coach"; 
    public static string AVAILABLE_FITNESS_COACH = "prefabs/coaching/available_fitness_coach";
    public static string EMPTY_BOWLING_COACH = "prefabs/coaching/empty_bowling_coach";
    public static string EMPTY_BATTING_COACH = "prefabs/coaching/empty_batting_coach"; 
    public static string EMPTY_FITNESS_COACH = "prefabs/coaching/empty_fitness_coach"; 

    // Overlays
    public static string PLAYER_SICK_OVERLAY = "prefabs/UI/Overlay/player_sick_overlay";
    public static string WICKET_OVERLAY_USER = "prefabs/UI/Overlay/wicket_overlay_user";
    public static string WICKET_OVERLAY = "prefabs/UI/Overlay/wicket_overlay";
    public static string BOOST_PLAYER_OVERLAY = "prefabs/UI/Overlay/boost_player_overlay";

    // Sound
    public static string SPIN_SOUND = "prefabs/sound/spin_sound";
    public static string BUTTON_CLICK_SOUND = "prefabs/sound/button_click_sound";  
    public static string ROSTER_DRAG_SOUND = "prefabs/sound/roster_drag_sound";  
    public static string SWOOSH_SOUND = "prefabs/sound/swoosh_sound";  
    public static string CONSTRUCT_SOUND = "prefabs/sound/construct_sound"; 
    public static string TYPE_SOUND = "prefabs/sound/type_sound"; 
    public static string BUBBLE_SOUND = "prefabs/sound/bubble_sound"; 
    public static string FIELDER = "prefabs/fielder";
}
