using UnityEngine;

/// <summary>
/// Boss info block at the top of the battle window.
/// </summary>
public class UIBattleBossComponent : MonoBehaviour
{
}
