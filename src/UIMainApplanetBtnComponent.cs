using UnityEngine;

/// <summary>
/// Main-window button of the applanet activity.
/// </summary>
public class UIMainApplanetBtnComponent : MonoBehaviour
{
}
