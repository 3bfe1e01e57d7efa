using UnityEngine;

/// <summary>
/// Item template that also shows the item's name.
/// </summary>
public class UIItemTempleteWithName2 : UIItemTemplete
{
}
