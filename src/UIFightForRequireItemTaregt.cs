/*
 * A target slot that never reports gray, so its background always uses the normal rank atlas,
 * whatever the count.
 */
using UnityEngine;

public class UIFightForRequireItemTaregt : UIFightForRequireItem
{
    protected override bool _useGrayAtlas()
    {
        return false;
    }
}
