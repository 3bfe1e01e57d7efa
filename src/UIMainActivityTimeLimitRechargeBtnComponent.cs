using UnityEngine;

/// <summary>
/// Main-window button of the time-limited recharge activity.
/// </summary>
public class UIMainActivityTimeLimitRechargeBtnComponent : MonoBehaviour
{
}
