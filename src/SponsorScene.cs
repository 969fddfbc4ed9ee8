/*
 * Shows the signed sponsor's logo, name and money per game and per win, or only the sign-sponsor
 * prompt when none is signed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SponsorScene : SceneBaseBehavior, BackButtonInterface
{
    //
    // OVERRIDABLE DECLARATIONS
    //

    public GameObject signSponsorObject;
    public GameObject sponsorInfoObject;
    public MoneyTextPrefab perGame, perWin;
    public Text sponsorName;
    public Image sponsorLogo;

    // Use this for initialization

    void Start ()
    {
        // Exactly one of the two panels stays active, and the sponsor fields are read only when a
        // sponsor exists.
        if (game.sponsor == null) {
            sponsorInfoObject.SetActive (false);
            signSponsorObject.gameObject.SetActive (true);
        } else {
			
            sponsorInfoObject.SetActive (true);
            signSponsorObject.gameObject.SetActive (false); 
			sponsorLogo.sprite = Prefabs.loadSprite (game.sponsor.info.spritePath);
            sponsorName.text = game.sponsor.info.name;
            perWin.number = game.sponsor.moneyPerWin;
            perGame.number = game.sponsor.moneyPerGame;
        }
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }

    protected override string getAssistantOverlayText ()
    {
        return string.Empty;
    }
}
