/*
 * Decides when the fight power popup appears and forwards the numbers to FightPowerUpComponent.
 * WatchProperty records the local player's current power as a baseline and makes
 * CheckTotalFightPowerDirectly return early. CheckShowing then compares that baseline with the
 * current power. Display resets the baseline and ends watching before it compares, and it opens
 * the window only for a rise.
 */
using UnityEngine;

public class FightPowerUpWnd : ViewController
{
    public bool IsWatch;
    private FightPowerUpComponent _comp;
    private int oldFightPower;
    public FightPowerUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.GetComponentInChildren<FightPowerUpComponent>();
        AddSubPanel(_comp);
    }

    public void SetData(int _StartNum, int _PlusNum)
    {
        _comp.SetData(_StartNum, _PlusNum);
    }

    public void WatchProperty()
    {
        oldFightPower = (int)Player.LocalPlayer.Property.FightPower.Value;
        IsWatch = true;
    }
    /// <summary>
    /// 战力检查
    /// </summary>
    public void CheckShowing()
    {
        this.Display(oldFightPower, (int)Player.LocalPlayer.Property.FightPower.Value);
    }
    public void ClearWatchProperty()
    {
        oldFightPower = (int)Player.LocalPlayer.Property.FightPower.Value;
        IsWatch = false;
    }
    public void CheckTotalFightPowerDirectly(int oldValue, int newValue)
    {
        if (IsWatch)
        {
            return;
        }
        Display(oldValue, newValue);
    }
    private void Display(int oldValue, int newValue)
    {
        ClearWatchProperty();
        // Equal or lower values show nothing. For example, 5000 followed by 5300 opens the window
        // with SetData(5000, 300).
        if (newValue <= oldValue)
        {
            return;
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);

        SetData(oldValue, newValue - oldValue);
    }
}
