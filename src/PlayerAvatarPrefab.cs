/*
 * Shared base for player cards. Initialize starts a coroutine that fills whichever UI parts the
 * prefab has assigned and leaves null ones untouched. Face and jersey, the text fields, the flag
 * and type icon, and the four skill radial sliders are each filled from the Player. Subclasses
 * such as the bowler card call Initialize and then fill their own extra fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class PlayerAvatarPrefab : MonoBehaviour
{
    public Image face;
    public Image jersey;
    public Text playerName;
    public Text playerType;
    public Image flag;
    public Image typeIcon;
    public Text age;
    public RadialSliderPrefab consistency;
    public RadialSliderPrefab aggression;
    public RadialSliderPrefab economy;
    public RadialSliderPrefab incisiveness;
    /// <summary>
    /// When true, the jersey fades from white to the team colour over 0.6 seconds instead of being
    /// set at once.
    /// </summary>
    public bool animateJerseyColor;

    public void Initialize(Player player) 
    {
        StartCoroutine(initializeAsync(player));
        
    }

    private IEnumerator initializeAsync(Player player)
    {
        // Face and jersey are set only when both are assigned. A prefab that has one but not the
        // other shows neither.
        if (face != null && jersey != null)
        {
            face.sprite = Prefabs.loadSprite("faces/" + player.profile.image);
            // A player with no team gets a plain white jersey, with no animation.
            if (player.team == null)
            {
                jersey.color = Color.white;
                
            }
            else if (animateJerseyColor)
            {
                StartCoroutine(utils.animateImageColor(jersey, Color.white, player.team.color.color, .6f));
                
            }
            else
            {
                jersey.color = player.team.color.color;
            }
        }
        
        if (age != null)
        {
            age.text = player.getAgeString();
        }
        if (playerName != null)
        {
            playerName.text = player.name;
        }
        if (flag != null)
        {
            flag.sprite = player.profile.nationality.getFlagSprite();
        }
        if (typeIcon != null)
        {
            typeIcon.sprite = player.getPlayerTypeIcon();
        }
        if (playerType != null)
        {
            playerType.text = player.getPlayerTypeDescription();
        }


        if (consistency != null)
        {
            // Only consistency is null-checked, so a prefab that has consistency must also have
            // aggression. Each slider gets the skill value and a single label holding that same
            // number.
            consistency.Initialize(player.currentSkill.consistency, new List<string>() { player.currentSkill.consistency + "" });
            aggression.Initialize(player.currentSkill.aggression, new List<string>() {player.currentSkill.aggression + "" });
        }
       
        
        if (economy != null)
        {
            // Only economy is null-checked, so a prefab with economy must also have incisiveness.
            economy.Initialize(player.currentSkill.economy, new List<string>() {player.currentSkill.economy + "" });
            incisiveness.Initialize(player.currentSkill.incisiveness, new List<string>() {player.currentSkill.incisiveness + "" });
        }

        // Attribute labels are assigned only when all four sliders exist, because the call reads
        // the text component of each one.
        if (consistency != null && economy != null)
        {
            utils.assignPlayerAttrs(player, consistency.textFadeablePrefab, aggression.textFadeablePrefab, economy.textFadeablePrefab, incisiveness.textFadeablePrefab, true);
        }


       

        // All the work happens before this single yield. Unity runs a coroutine up to its first
        // yield inside StartCoroutine, so the card is filled during the Initialize call itself.
        yield return null;
    }
}
