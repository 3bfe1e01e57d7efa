/*
 * Controller for a single activity stage window. It finds or adds the panel component on Anchors
 * and passes stage data to it together with the reward table row chosen by activity type. On Back
 * it shows the boss model again, which the panel hides when its reward popup opens.
 */
using UnityEngine;
public class UIActivityOneWnd : ViewController
{
    private UIActivityOneWndComponent _comp;
    public UIActivityOneWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName,-1)
    {

    }
    public UIActivityOneWndComponent Comp { get { return _comp; } }

    public override void Open()
    {
        base.Open();
    }
    public override void Back()
    {
        base.Back();
        _comp.hideAvatar(false);
    }
    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }
    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityOneWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityOneWndComponent>();
        }

        AddSubPanel(_comp);
    }

    public void SetData(ActivitySpace data)
    {
        // Data sent before AddReference has created the panel is dropped.
        if(_comp != null)
        {
            // Activity type 1 or 2 selects reward row 1 or 2; any other type uses row 0.
            int type = 0;
            if (data.ActivityType.Value == 1)
            {
                type = 1;
            }
            else if (data.ActivityType.Value == 2)
            {
                type = 2;
            }
            ActivityRewardStruct activityRewardStruct = ViSealedDB<ActivityRewardStruct>.Data(type);
            _comp.SetData(data, activityRewardStruct);
        }
    }
}
