using UnityEngine;

public class CharacterAnimatorConfig : MonoBehaviour
{
}
