/*
 * Edits the field setup for the on-strike and off-strike batsmen, whose setups are stored in
 * StaticInningState. Each load passes a callback that writes the edited setup back to the matching
 * static field. The dropdown lists the preset fields plus a final "Custom" entry and is kept in
 * step with the field being shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class FieldingTacticsScene : SceneBaseBehavior, BackButtonInterface {
	public Field field;
	public Text onStrikeText;
	public Text offStrikeText;
	public Text playersOutsideTheCircle;
	public Text batsmanStyle;
	public static Scene sceneToReturnTo;
	public Dropdown presetFieldsDropdown;

	public List<FieldSetup> presetFields;

	void Start() {
		// presetFields must be filled before loadOnStrike, because initializeField looks up the
		// setup's index in this list.
		presetFields = FieldSetup.getPresetFields();
		
		List<string> presetFieldDropdownOptions = presetFields.Select(fieldSetup => fieldSetup.name).ToList();
		presetFieldDropdownOptions.Add("Custom");

		presetFieldsDropdown.ClearOptions();
		presetFieldsDropdown.AddOptions(presetFieldDropdownOptions);

		loadOnStrike();

		onStrikeText.text = StaticInningState.onStrike.batsman.getLastName();
		offStrikeText.text = StaticInningState.offStrike.batsman.getLastName();
	}

	void initializeField(FieldSetup fieldSetup, Batter batter, Action<FieldSetup> fieldChangedCallback) {
		this.field.Initialize(fieldSetup, batter.batsman.batsmanType.isLeftHanded(), fieldChangedCallback);
		batsmanStyle.text = batter.batsman.batsmanType.getHandednessString();

		// A setup that is not one of the presets (IndexOf returns -1) selects the last option,
		// "Custom".
		if (presetFields.IndexOf(fieldSetup) == - 1) {
			presetFieldsDropdown.value = presetFieldsDropdown.options.Count - 1;
		} else {
			presetFieldsDropdown.value = presetFields.IndexOf(fieldSetup);
		}
	}

	protected override void Update() {
		base.Update();
		updatePlayersOutsideTheCircle();
		// This runs every frame, so once the field's setup is named "Custom", the dropdown keeps
		// showing the last option.
		if (field.fieldSetup.name == "Custom") {
			presetFieldsDropdown.value = presetFieldsDropdown.options.Count - 1;
		}
	}

	public void onSelectNewField(int fieldNumber) {
		// Choosing the last option copies the current name and positions into a new FieldSetup
		// instead of applying a preset.
		if (fieldNumber == presetFieldsDropdown.options.Count - 1) {
			field.setField(new FieldSetup(field.fieldSetup.name, field.fieldSetup.positions));
		} else {
			field.setField(presetFields[fieldNumber]);
		}
	}

	public void onClickBack() {
		unloadActiveScene();
	}

	public void loadOnStrike() {
		initializeField(StaticInningState.onStrikeField, StaticInningState.onStrike, setup => StaticInningState.onStrikeField = setup);
	}

	public void loadOffStrike() {
		initializeField(StaticInningState.offStrikeField, StaticInningState.offStrike, setup => StaticInningState.offStrikeField = setup);
	}

	private void updatePlayersOutsideTheCircle() {
		// Shows the counts as "outside / allowed", for example "3 / 5".
		playersOutsideTheCircle.text = field.getNumFieldersOutsideTheCircle() + " / " + field.getNumFieldersAllowedOutsideTheCircle();
	}

    protected override string getAssistantOverlayText() {
        return Assistant.FIELDING_TACTICS;
    }
}
