/*
 * Empty MonoBehaviour that SceneFlagObjectManager.Init adds to its SceneTrigger host object.
 */
using UnityEngine;

public class SerializeSceneTriggerHelper : MonoBehaviour {
	
}
