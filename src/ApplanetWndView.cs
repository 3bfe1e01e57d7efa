/*
 * Gives ApplanetWnd its two countdown labels and the scrolling item list.
 */
using UnityEngine;

public class ApplanetWndView : BaseSubPanelComp
{
    public UILabel LblRemainTime;
    public UILabel LblRefreshTime;
    public UIDragPanelOptimise PanelOptimise;
}
