/*
 * Shows one save slot. After a short loading pause it checks whether the slot holds a save, then
 * shows either the continue view (with the saved team's logo, year and division) or the empty
 * view. The slot offers delete, continue and new game. Deleting asks for confirmation through a
 * yes/no overlay, then reruns the load so the slot redraws as empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaveGameSlotPrefab : ProjectBaseBehavior {

	public GameObject continueGameObject;
	public GameObject emptyGameObject;

	public SaveGameSlot saveGameSlot;

	public Image logo;
	public Text description;
	public GameObject loadingBar;

	public void Start ()
	{
		StartCoroutine(load());
	}


	private IEnumerator load(){

		emptyGameObject.SetActive(false);
		continueGameObject.SetActive (false);

		loadingBar.SetActive (true);

		yield return new WaitForSeconds (1f);

		if (SaveGameAppStateDefinition.definition.doesSavedGameExist(saveGameSlot)) {

			emptyGameObject.SetActive(false);
			continueGameObject.SetActive (true);

			// Loading the save here sets GameManager.currentGame and currentSeason, which the logo
			// and description below read.
			SaveGameAppStateDefinition.definition.loadGame(saveGameSlot);

			logo.sprite = GameManager.currentGame.playerTeam.sprite;
			description.text = GameManager.currentGame.currentYear + ", " + GameManager.currentSeason.division.printableDivsionTitle;

		}else
		{
			continueGameObject.SetActive(false);
			emptyGameObject.SetActive (true);
		}

		loadingBar.SetActive (false);

	}

	public void clearGame()
	{
		YesNoOverlay.load (FindObjectOfType<Canvas> (), "Delete this save?", "Are you sure you want to delete this saved game?",confirmClear, null);
	}

	private void confirmClear(){
		
		SaveGameAppStateDefinition.definition.clearGame (saveGameSlot);
		// Start restarts the load coroutine, which redraws the slot from the now-cleared save.
		Start ();

	}

	public void continueGame()
	{
		SaveGameAppStateDefinition.definition.loadGame(saveGameSlot);
		T20Analytics.logContinueGame ();
		loadMainMenu();
	}

	public void newGame()
	{
		T20Analytics.logNewGame (saveGameSlot);
		GameManager.slotBeingUsed = saveGameSlot;
		loadSelectLeague();
	}
}
