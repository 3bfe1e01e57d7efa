using UnityEngine;

/// <summary>
/// One asset line (gold, ingot, stamina...) of the player info panel.
/// </summary>
public class UIPlayerInfoAssetTemplate : MonoBehaviour
{
}
