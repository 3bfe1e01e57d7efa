/*
 * Empty MonoBehaviour that SceneLogicObjectManager.Init attaches to its host GameObject.
 */
using UnityEngine;

public class SceneLogicObjectHelper : MonoBehaviour {
	
}
