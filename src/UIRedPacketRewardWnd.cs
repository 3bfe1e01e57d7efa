/*
 * Window wrapper for the red packet reward panel. AddReference finds or adds the component under
 * "Anchors" and registers it, and SetData forwards the result to it.
 */
using UnityEngine;

public class UIRedPacketRewardWnd : ViewController
{
    UIRedPacketRewardComponent _comp;
    public UIRedPacketRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRedPacketRewardComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRedPacketRewardComponent>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRedPacketRewardComponent>();
        AddSubPanel(_comp);
    }



    public void SetData(string RedPacketPlayerName, string RedPacketType, int RewardType, int RewardCount)
    {
        // Does nothing if AddReference has not yet set the component.
        if (_comp != null)
        {
            _comp.SetData(RedPacketPlayerName, RedPacketType, RewardType, RewardCount);
        }
    }
}
