using UnityEngine;

public class DynamicAttackObjectController : MonoBehaviour
{
}
