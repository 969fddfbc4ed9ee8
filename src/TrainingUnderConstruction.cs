/*
 * Adds nothing to ProjectBaseBehavior; it exists only as a component type.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainingUnderConstruction : ProjectBaseBehavior {
	
}
