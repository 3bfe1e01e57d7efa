using UnityEngine;

public class ObjectAutoMoveFroward : MonoBehaviour
{
}
