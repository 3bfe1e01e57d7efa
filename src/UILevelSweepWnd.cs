/*
 * Window controller for the sweep results. AddReference finds the component on the Anchors child,
 * adds one if it is absent, and registers it as a sub panel. Both SetData overloads forward to the
 * component and do nothing until AddReference has run. One overload takes a space id and extra
 * rewards, and the other takes a sweep type.
 */
using System.Collections.Generic;

public class UILevelSweepWnd : ViewController
{
    public enum SweepType
    {
        SWEEP_LEVEL,
        SWEEP_TOWER
    }

    public int level;

    public int exp;

    private UILevelSweepWndComponent _comp;

    public UILevelSweepWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public UILevelSweepWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = base.WndRootGameobject.transform.Find("Anchors").GetComponent<UILevelSweepWndComponent>();
        if (_comp == null)
        {
            _comp = base.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILevelSweepWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(uint SpaceID, List<ClearSpaceResultProperty> ClearSpaceResultList, List<RewardItems> ExtraRewardItemList)
    {
        if (_comp != null)
        {
            _comp.SetData(SpaceID, ClearSpaceResultList, ExtraRewardItemList);
        }
    }

    public void SetData(SweepType sweepType, List<ClearSpaceResultProperty> ClearSpaceResultList)
    {
        if (_comp != null)
        {
            _comp.SetData(sweepType, ClearSpaceResultList);
        }
    }
}
