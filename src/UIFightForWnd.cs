/*
 * A view controller for the combine screen. AddReference finds or adds the UIFightForCompoent on
 * the Anchors child and registers it as a sub-panel. Its public methods forward to that component
 * and ignore calls while it is null. Compose responses of the battle-soul type open the info
 * window after a delay, and other types show the success overlay with the returned id and count.
 */
using System.Collections.Generic;

/// <summary>
/// 战魂界面
/// </summary>
public class UIFightForWnd : ViewController
{
    // 组件
    private UIFightForCompoent _hudComp;
    public UIFightForWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIFightForCompoent HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        base.AddReference();
        _hudComp = WndRootGameobject.transform.Find("Anchors")
                                          .GetComponent<UIFightForCompoent>();
        // Adds the component when the prefab does not already carry one.
        if (null == _hudComp)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors")
                                          .gameObject.AddComponent<UIFightForCompoent>();
        }

        AddSubPanel(_hudComp);
    }

    public void UpdateTargetsList(List<UIFightForData> list)
    {
        if (null != _hudComp)
        {
            _hudComp.UpdateTargetsList(list);
        }
    }

    public void SetDele(UIDelegate.Dele backDele)
    {
        if (null != _hudComp)
        {
            _hudComp.SetDele(backDele);
        }
    }

    public void Recover()
    {
        if (null != _hudComp)
        {
            _hudComp.Recover();
        }
    }

    public void ResponeMentalComposeSuccess(uint uiComposeType, uint uiEquipID, uint uiEquipCount)
    {
        if (null != _hudComp)
        {
            // The battle-soul type calls the parameterless overload. Any other type passes the
            // equipment id and the count cast to int.
            if (uiComposeType == (uint)MentalComposeType.MCT_BATTLESOUL)
            {
                _hudComp._ShowCombineSuccessView();
            }
            else
            {
                _hudComp._ShowCombineSuccessView(uiEquipID, (int)uiEquipCount);
            }

        }

    }

}
