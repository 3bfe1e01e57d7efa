using UnityEngine;

/// <summary>
/// Template line of the fight power tips.
/// </summary>
public class UISettleSystemTemplate : MonoBehaviour
{
}
