/*
 * Overlay that edits the current game's simulation settings. Start fills the speed dropdown and
 * both toggles from game.simulationSettings. Each UI handler then writes its new value straight
 * back to those settings, so a change applies at once with no separate save. The static load
 * method spawns the prefab under a canvas and initializes it as a notice overlay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

public class SimSettingsOverlay : NoticeOverlay
{
    public Dropdown simulationSpeedDropdown;
    public UnityEngine.UI.Toggle stopAtEndOfOverToggle;
    public UnityEngine.UI.Toggle stopAtFallOfWicketToggle;

    void Start()
    {
        simulationSpeedDropdown.ClearOptions();
        simulationSpeedDropdown.AddOptions(SimulationSettings.simulationSpeedOptions);
        // The dropdown index is cast to and from SimulationSpeed, so simulationSpeedOptions has to
        // list the speeds in enum order.
        simulationSpeedDropdown.value = (int) game.simulationSettings.speed;
        
        stopAtEndOfOverToggle.isOn = game.simulationSettings.stopAtEndOfOver;
        stopAtFallOfWicketToggle.isOn = game.simulationSettings.stopOnFallOfWicket;
    }

    public void onStopAtEndOfOverToggled(bool value)
    {
        game.simulationSettings.stopAtEndOfOver = value;
    }

    public void onStopAtFallOfWicketToggled(bool value)
    {
        game.simulationSettings.stopOnFallOfWicket = value;
    }

    public void onSimulationSpeedChanged(int value)
    {
        game.simulationSettings.speed = (SimulationSpeed) value;
    }

    public static void load(Canvas canvas, string title, string helpText, Action callback)
    {
        var prefab = Instantiate(Prefabs.load("prefabs/UI/Overlay/sim_settings_overlay")) as GameObject;
        prefab.transform.SetParent(canvas.transform, false);
        var noticeOverlay = prefab.GetComponent<NoticeOverlay>();
        noticeOverlay.Initialize(canvas, title, helpText, callback);
    }
}
