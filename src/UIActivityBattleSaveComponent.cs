using UnityEngine;

/// <summary>
/// Activity battle panel showing the escort/save progress.
/// </summary>
public class UIActivityBattleSaveComponent : MonoBehaviour
{
}
