/*
 * Switches an upgrade panel between preview mode, which shows the cost, the projected balance and
 * the build button, and normal mode, which shows the current balance and the back button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneUpgradablePrefab : MonoBehaviour {
    public MoneyTextPrefab cost;
    public Text costText;
    public BankBalancePrefab bankBalancePrefab;
    public Text bankBalanceText;
    public GameObject costGameObject;
    public GameObject buildGameObject;
    public GameObject regularBackButtonGameObject;
    public Button buildButton;
	// Use this for initialization
	void Start () {
        
	}

    /// <summary>
    /// Stores the amount that displayUpgradeInfo adds to the bank balance.
    /// </summary>
    public void setCost(int cost) {
        this.cost.number = cost;
    }

    public void displayUpgradeInfo() {
        cost.gameObject.SetActive(true);
        costText.gameObject.SetActive(true);

        costGameObject.SetActive(true);
        bankBalanceText.text = "New Balance:";
        buildGameObject.gameObject.SetActive(true);
        regularBackButtonGameObject.SetActive(false);

        // The projected balance is the balance plus cost. Example: 500 with cost -200 shows 300
        // and keeps build enabled, while -600 gives -100 and disables it. A sum of exactly 0 also
        // disables build.
        bankBalancePrefab.setMoney(GameManager.currentGame.bankBalance + cost.number);
        buildButton.interactable = ((GameManager.currentGame.bankBalance + cost.number) > 0);
    }

    public void undisplayUpgradeInfo() {
        cost.gameObject.SetActive(false);
        costText.gameObject.SetActive(false);

        costGameObject.SetActive(false);
        bankBalanceText.text = "Bank Balance:";
        buildGameObject.gameObject.SetActive(false);
        regularBackButtonGameObject.SetActive(true);

        bankBalancePrefab.setMoney(GameManager.currentGame.bankBalance);
    }
}
