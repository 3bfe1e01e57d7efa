using UnityEngine;

/// <summary>
/// One reward item of a settlement panel.
/// </summary>
public class UISettleAccountRewardTemplate : MonoBehaviour
{
}
