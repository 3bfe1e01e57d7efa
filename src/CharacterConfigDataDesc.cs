using UnityEngine;

public class CharacterConfigDataDesc : MonoBehaviour
{
}
