/*
 * Satisfies ResOptimizeInterface with an Init that does nothing.
 */
using UnityEngine;

public class GameObjectClonerInstanceController:MonoBehaviour, ResOptimizeInterface
{
	public void Init(string _prefabName)
	{
	}
}
