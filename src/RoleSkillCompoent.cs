/*
 * An empty component with no behavior beyond MonoBehaviour.
 */
using UnityEngine;

public class RoleSkillCompoent : MonoBehaviour {
    
}
