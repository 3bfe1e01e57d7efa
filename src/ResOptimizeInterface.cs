/*
 * Contract for components that are initialised with the name of the prefab they came from.
 */
using UnityEngine;

public interface ResOptimizeInterface
{
	void Init (string _prefabName);
}
