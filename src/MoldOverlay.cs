/*
 * A confirmation overlay that shows a price. processMoldOverlay, the third handler given to
 * Initialize, charges that price to the bank as another expenditure.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoldOverlay : YesNoOverlay
{

    public MoneyTextPrefab cost;
    
    public static YesNoOverlay load(Canvas canvas, int cost) 
    {
        GameObject obj = (GameObject)GameObject.Instantiate(Prefabs.load("prefabs/UI/Overlay/mold_overlay"));
        obj.transform.SetParent(canvas.transform, false);
        MoldOverlay overlay = obj.GetComponent<MoldOverlay>();
        overlay.Initialize(canvas,
                               null, null, 
                               overlay.processMoldOverlay,
                                null);
        // The price is stored on the money text and read back from it when charging, so the amount
        // shown and the amount charged are the same number.
        overlay.cost.number = cost;
        return overlay;
    }

    private void processMoldOverlay()
    {
        GameManager.bank.processOtherExpenditure(cost.number);
    }
}
