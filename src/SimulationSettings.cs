/*
 * Serializable simulation settings: whether to stop at the end of an over or on a wicket, and a
 * speed mapped to a wait time.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SimulationSettings
{
    public bool stopAtEndOfOver;
    public bool stopOnFallOfWicket = true;
    public SimulationSpeed speed = SimulationSpeed.MEDIUM;
    public static List<string> simulationSpeedOptions = new List <string> () { "Slow", "Medium", "Fast" };

    public int getTenthsOfSecondsToWait ()
    {
        // Tenths of a second, e.g. SLOW returns 10, one second.
        switch (speed) {
            case SimulationSpeed.SLOW:
                return 10;
            case SimulationSpeed.MEDIUM:
                return 8;
            case SimulationSpeed.FAST:
                return 4;
            default:
                throw new UnexpectedSwitchCaseException ();
        }
    }
}
