/*
 * Runs the toss screen. The player calls heads or tails, and a random flip goes to CoinToss
 * together with the win and loss handlers. On a win, the bat-or-bowl choice appears after one
 * second. On a loss, the other side's choice is drawn at random, shown, and then applied without
 * any input. Both paths end in one of the two callbacks given to load, and the overlay is then
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CoinTossOverlay : YesNoOverlay
{

    public CoinToss coinToss;
    public System.Action batCallback;
    public System.Action bowlCallback;
    public GameObject toFadeOnToss; 
    public GameObject chooseBatBowl;
    public Text otherTeamWinsTossText;
  

    public static CoinTossOverlay load(Canvas canvas,System.Action batCallback,System.Action bowlCallback)
    {
        GameObject obj = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/UI/Overlay/coin_toss_overlay"));
        obj.transform.SetParent(canvas.transform, false);
        CoinTossOverlay overlay = obj.GetComponent<CoinTossOverlay>();
        overlay.batCallback = batCallback;
        overlay.bowlCallback = bowlCallback;

        // Both outcome panels start hidden. They are revealed later by onWinAsync or onLossAsync.
        overlay.chooseBatBowl.SetActive(false);
        overlay.otherTeamWinsTossText.gameObject.SetActive(false);
        overlay.Initialize(canvas, null, null, null,null);

        return overlay;
    }

    public void onClickHeads()
    {
        toFadeOnToss.SetActive(false);
        // true marks a heads call, and onClickTails passes false. The flip result is handed over
        // alongside the call.
        coinToss.toss(CoinFlip.flip(), true,onWin, onLoss);
    }

    public void onClickTails()
    {
        toFadeOnToss.SetActive(false);
        coinToss.toss(CoinFlip.flip(), false,onWin, onLoss);
    }

    public void onWin()
    {
        StartCoroutine(onWinAsync());
        
    }

    private IEnumerator onWinAsync()
    {
        yield return new WaitForSeconds(1f);
        chooseBatBowl.SetActive(true);
    }

    public void onLoss()
    {
        StartCoroutine(onLossAsync());
        
    }

    private IEnumerator onLossAsync()
    {
        yield return new WaitForSeconds(1f);
        otherTeamWinsTossText.gameObject.SetActive(true);
        // The opponent's decision is a new random flip, separate from the toss itself. true means
        // the user bats first.
        bool shouldBat = CoinFlip.flip();
        
        if (shouldBat)
        {
            otherTeamWinsTossText.text = string.Format("You are batting first");
        }
        else 
        {
            otherTeamWinsTossText.text = string.Format("You are bowling first");
        }
        // The message stays up for 1.8 seconds. The choice is then applied through the same
        // handlers the bat and bowl buttons use, so the overlay is destroyed as well.
        yield return new WaitForSeconds(1.8f);

        if (shouldBat)
        {
            onClickBat();
        }
        else 
        {
            onClickBowl();
        }
    }

    public void onClickBat()
    {
        batCallback();
        // The callback runs before Destroy, so the overlay still exists while the callback
        // executes.
        Destroy(this.gameObject);
    }

    public void onClickBowl()
    {
        bowlCallback();
        Destroy(this.gameObject);
    }


}
