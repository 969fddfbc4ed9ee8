/*
 * Lets the user pick one of the available sponsors, showing its name and money per win and per
 * game, and signs it into game.sponsor before leaving.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SponsorSelectScene : SceneBaseBehavior, BackButtonInterface
{
    Sponsor selectedSponsor;
    public GameObject container;
    public Text sponsorName;
    public MoneyTextPrefab moneyPerWin, moneyPerGame;

    // Use this for initialization

    void Start ()
    {
        // Sponsor 0 is selected first so the details are filled, which needs at least one sponsor.
        onSelectSponsor (0);
        // Logos are matched to sponsors by index in child order, so there must be at least as many
        // Images as sponsors.
        Image[] logos = container.GetComponentsInChildren<Image> ();
        List<Sponsor> sponsors = game.sponsoring.availableSponsors;
        for (int i = 0; i < sponsors.Count; i++) {
            logos [i].sprite = Prefabs.loadSprite (sponsors [i].info.spritePath);
        }
    }

    public void onSelectSponsor (int sponsorNumber)
    {
        this.selectedSponsor = game.sponsoring.availableSponsors [sponsorNumber];
        this.sponsorName.text = selectedSponsor.info.name;
        moneyPerWin.number = selectedSponsor.moneyPerWin;
        moneyPerGame.number = selectedSponsor.moneyPerGame;
    }

    public void onClickSign ()
    {
        game.sponsor = selectedSponsor;
        onClickBack ();
    }

    public void onClickBack ()
    {
        unloadActiveScene ();
    }

    protected override bool shouldShowAssistantOverlayOnStart ()
    {
        return true;
    }

    protected override string getAssistantOverlayText ()
    {
        return Assistant.SPONSOR_SELECT;
    }
}
