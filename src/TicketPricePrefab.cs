/*
 * Shows the stadium ticket price and its increment and decrement buttons, reading the price again
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TicketPricePrefab : MonoBehaviour {

	public MoneyTextPrefab ticketPrice;
	public GameObject incrementButton;
	public GameObject decrementButton;

	/// <summary>
	/// Buttons hide at the bounds, so the price can only be stepped between 0 and 150: at 150 the
	/// increment button is hidden, and at 0 the decrement button is.
	/// </summary>
	void Update () {
		
		ticketPrice.number = GameManager.currentGame.stadium.ticketPrice;

		if (GameManager.currentGame.stadium.ticketPrice <= 0) {
			decrementButton.SetActive(false);
		}else{
			decrementButton.SetActive(true);
		}
		
		if (GameManager.currentGame.stadium.ticketPrice >= 150) {
			incrementButton.SetActive(false);
		}else{
			incrementButton.SetActive(true);
		}
	}
	
	public void onClickIncrement ()
	{
		GameManager.currentGame.stadium.ticketPrice ++;
	}
	
	public void onClickDecrement ()
	{
		GameManager.currentGame.stadium.ticketPrice --;
	}
}
