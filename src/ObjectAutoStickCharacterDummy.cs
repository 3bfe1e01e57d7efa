using UnityEngine;

public class ObjectAutoStickCharacterDummy : MonoBehaviour
{
}
