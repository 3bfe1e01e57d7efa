using UnityEngine;

/// <summary>
/// Quest task panel of the tasks window.
/// </summary>
public class UIQuestComponent : MonoBehaviour
{
}
