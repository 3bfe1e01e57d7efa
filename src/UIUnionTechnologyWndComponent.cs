/*
 * Connects the union tech window to the local player's data and hosts its three panels: the tech
 * tree, the detail pane and the level-up panel. AddReference initializes the tree.
 * AddEventListener attaches two player-property callbacks, and RemoveEventListener ends them. A
 * change to the donate reward list refreshes the tree's reward boxes, and a change to the donate
 * count refreshes the detail pane's remaining-donation label. The remaining methods pass tech
 * updates to the tree, handle the back button and open the VIP gold tip for the detail pane.
 */
using UnityEngine;

public class UIUnionTechnologyWndComponent : BaseWinPanel
{
	public UnionTechLeftTree  TechTreeMgr  ; 
	public UnionTechRightDetail TechDetailMgr;
    public TechLevelUpSuccess TechLvUpSuccessMgr;

    /// <summary>
    /// Each callback handle is kept as a field so that RemoveEventListener can End the same handle
    /// that AddEventListener attached.
    /// </summary>
    ViCallback<ViStreamUInt32, ReceiveDataUInt32Property> _FactionDonateRewardListUpdateCallBack = new ViCallback<ViStreamUInt32, ReceiveDataUInt32Property>();//捐银记录
    ViAsynCallback<ViReceiveDataNode, object> _DonateCountValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();//刷新帮贡

    /// <summary>
    /// Init finds the detail pane through the window instance's Comp, not through this component's
    /// TechDetailMgr field.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        if (TechTreeMgr != null)
        {
            TechTreeMgr.Init();
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        Player.LocalPlayer.Property.FactionDonateRewardList.UpdateArrayCallbackList.Attach(this._FactionDonateRewardListUpdateCallBack, this.OnFactionDonateRewardListCallback);
        Player.LocalPlayer.Property.FactionDonateCount.CallbackList.Attach(this._DonateCountValueUpdateCallBack, this._OnDonateCountValueUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _FactionDonateRewardListUpdateCallBack.End();
        _DonateCountValueUpdateCallBack.End();
    }

    void OnFactionDonateRewardListCallback(uint eventID, ViStreamUInt32 key, ReceiveDataUInt32Property node)
    {
        TechTreeMgr.RefreshRewardBox();
    }
    void _OnDonateCountValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        TechDetailMgr.RefreshDnoateCount();
    }

    /// <summary>
    /// Updates the tree item for TechID and reselects it. That refreshes the detail pane and the
    /// recommendation marker, and then a notice text row is shown.
    /// </summary>
    public void RefreshRightDetail(byte TechID,int TechLevel,int TechExp)
    {
        TechTreeMgr.RefreshTechItemForCallBackOnTime(TechID, TechLevel,TechExp);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(106800).Name);
    }

    /// <summary>
    /// Back is delegated to the controller's parent. Nothing happens if either the controller or
    /// its parent is null.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        if (this._GetController() != null)
        {
            var vc = this._GetController().GetParent();
            if (vc != null) vc.Back();
        }
    }

    /// <summary>
    /// Called by the detail pane when cash runs short. The VIP tip opens as a child of the tech
    /// window and is then filled in gold mode with the target VIP level and the missing amount.
    /// </summary>
    public void SwitchToGoldTip(int targetVipLevel,int gold)
    {
        AllWndInstance.Instance.UIUnionTechWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
    }
}
