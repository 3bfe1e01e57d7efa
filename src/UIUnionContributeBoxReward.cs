using UnityEngine;

/// <summary>
/// Contribution reward box of the union technology tree.
/// </summary>
public class UIUnionContributeBoxReward : MonoBehaviour
{
}
