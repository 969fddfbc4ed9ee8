/*
 * Adds no members to PlayerViewBaseBehavior; warning 108 about hidden inherited members is
 * disabled.
 */
#pragma warning disable 108
using UnityEngine;
using UnityEngine.UI;

public class PlayerView : PlayerViewBaseBehavior
{

}
