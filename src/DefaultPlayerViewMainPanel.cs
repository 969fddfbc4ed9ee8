/*
 * Fills the main player panel from one Player: flag, age or icon label, type description, and four
 * skill sliders that each show the current skill beside the season gain. Initialize stores the
 * player and then init reads every value from it, so Initialize must run before anything shown is
 * correct.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultPlayerViewMainPanel : PlayerViewMainPanel
{
    public PlayerViewSliderPrefab consistency, aggression, economy, incisiveness;
    public GameObject ageObject;
    public Text age, iconText;
    public Text type;
    public Image nationality;

    private Player player;
		
    void Awake ()
    {
    
    }

    void onDestroy ()
    {
        
    }

    public override void Initialize (Player player)
    {
        // Stored first because init reads every value from this field.
        this.player = player;

        init ();
    }

    private void init ()
    {
        nationality.sprite = player.profile.nationality.getFlagSprite ();
        age.text = player.age.ToString ();

        // Compares the exact runtime type, so only IconPlayer itself, not a subclass, swaps the
        // age for the icon label.
        if (player.GetType () == typeof(IconPlayer)) {
            ageObject.SetActive (false);
            iconText.gameObject.SetActive (true);
        } else {
            ageObject.SetActive (true);
            iconText.gameObject.SetActive (false);
        }

        type.text = player.getPlayerTypeDescription ();

        // One builder, starting at 0 with default colours, is shared by all four sliders.
        SliderWithTextPrefab.Builder builder = new SliderWithTextPrefab.Builder ()
            .useDefaultColors ()
        .setStartValue (0);

        consistency.Initialize (builder, player.currentSkill.consistency, player.getSeasonConsistencyGain ());
        aggression.Initialize (builder, player.currentSkill.aggression, player.getSeasonAggressionGain ());
        economy.Initialize (builder, player.currentSkill.economy, player.getSeasonEconomyGain ());
        incisiveness.Initialize (builder, player.currentSkill.incisiveness, player.getSeasonIncisivenessGain ());
    }

    /// <summary>
    /// Zero blanks the text, otherwise the colour marks the sign; e.g. -3 shows red "-3" through
    /// Mathf.Abs.
    /// </summary>
    private void loadGainForAttribute (Text gain, int attribute)
    {
        if (attribute == 0) {
            gain.text = string.Empty;
                       
        } else if (attribute > 0) {
            gain.color = Color.green;
            gain.text = "+" + attribute.ToString ();

        } else {
            gain.color = Color.red;
            gain.text = "-" + Mathf.Abs (attribute).ToString ();
        }
    }


}
