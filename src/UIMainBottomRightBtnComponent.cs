using UnityEngine;

/// <summary>
/// Bottom-right button grid of the main window.
/// </summary>
public class UIMainBottomRightBtnComponent : MonoBehaviour
{
}
