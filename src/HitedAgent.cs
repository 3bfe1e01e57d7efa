using UnityEngine;

public class HitedAgent : MonoBehaviour
{
}
