/*
 * Elite HP bar whose SetHPStyle swaps the foreground sprite by colour code.
 */
using UnityEngine;

public class UIEliteComponentOpt : BaseComponentOpt
{
    public override void SetHPStyle(int color)
    {
        UISprite foreground1 = foreground.GetComponent<UISprite>();

        foreground1.spriteName = _GetForegroundSpriteName(color);
    }
}
