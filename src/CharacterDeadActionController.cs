using UnityEngine;

public class CharacterDeadActionController : MonoBehaviour
{
}
