using UnityEngine;

/// <summary>
/// Rival information of the martial tournament.
/// </summary>
public class UIWuDaoHuiRivalInfo : MonoBehaviour
{
}
