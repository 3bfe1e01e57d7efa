/*
 * Window controller for the first-recharge panel: it binds the UIFirstChargeComponent and answers
 * questions about the reward state. The state checks compare FirstRechargeReceived with the
 * RewardState values and TotalChargeRMB with zero.
 */
using UnityEngine;

public class UIFirstChargeWnd : ViewController
{
    private UIFirstChargeComponent _comp;

    public UIFirstChargeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UIFirstChargeComponent Comp
    {
        get { return _comp; }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void Close()
    {
        // Releases the main bottom window's hold on this window before the base close runs.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Uses the component already on the Anchors child and adds one only if none exists, then
        // registers it as a sub-panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFirstChargeComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFirstChargeComponent>();
        }
        AddSubPanel(_comp);
    }    

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            // For any child other than the bottom bar, gives the bottom bar a panel depth one
            // above this window's panel, so NGUI draws it on top.
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);                                                 
        }
    }

    /// <summary>
    /// Compared as integers with FirstRechargeReceived: NotQulified is 0, Qulified is 1 and
    /// Collected is 2.
    /// </summary>
    public enum RewardState
    {
        NotQulified,
        Qulified,
        Collected
    }

    public bool IsPlayerRecharged()
    {
        return Player.LocalPlayer.Property.TotalChargeRMB > 0;
    }

    public bool CanCollectReward()
    {
        return Player.LocalPlayer.Property.FirstRechargeReceived.Value == (int)RewardState.Qulified && IsPlayerRecharged();
    }

   public bool isRewardCollected()
    {
        return Player.LocalPlayer.Property.FirstRechargeReceived.Value == (int)RewardState.Collected && IsPlayerRecharged();
    }

    public bool showMainUIButton()
    {
        // False only after a recharge while the reward is not in the Qulified state. For example,
        // a total of 0 gives true, and a positive total with Collected gives false.
        return (!IsPlayerRecharged() || CanCollectReward());
    }
}
