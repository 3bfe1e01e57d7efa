using UnityEngine;

/// <summary>
/// Stage reward box of the martial tournament.
/// </summary>
public class UIWuDaoHuiRewardBox : MonoBehaviour
{
}
