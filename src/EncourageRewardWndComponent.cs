/*
 * Runs a panel for claiming a compensation reward. On setup it fills the localized labels. It
 * builds one item icon per non-empty reward node from the CompensateRewardStruct row indexed by
 * the player's IsCompensateReceived value. It then chooses which of two claim buttons to show from
 * whether that value is zero. A click on GetRewardBtnObj sends a claim request. The callback
 * attached to IsCompensateReceived re-evaluates the buttons and closes the panel once the value is
 * zero. RemoveEventListener ends that callback.
 */
using System;
using UnityEngine;

public class EncourageRewardWndComponent : BaseWinPanel
{
    public GameObject BackBtnObj;

    public UILabel titleLb;
    public UILabel tipsLb;
    public GameObject GetRewardBtnObj;
    /// <summary>
    /// 用来做高亮的
    /// </summary>
    public GameObject GetRewardBtnObjForGray;

    public UILabel getRewardBtnTextLb;
    public UILabel getRewardBtnForGrayTextLb;

    public UIGrid RewardGrid;

    public int theDay { get; private set; }
    public RewardStruct MyReward { get; private set; }

    /// <summary>
    /// Callback node attached to IsCompensateReceived in AddEventListener and detached with End in
    /// RemoveEventListener and in the reset method.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _CompensateValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
        base.AddReference();

        getRewardBtnTextLb.text = _GetTextName(1597);
        getRewardBtnForGrayTextLb.text = _GetTextName(1597);

        titleLb.text = _GetTextName(53011);
        tipsLb.text = _GetTextName(53012);

        InitReward();

        // A value of 0 shows GetRewardBtnObjForGray and hides GetRewardBtnObj, the only button
        // given a click handler. Any nonzero value does the reverse.
        bool bIsBtnUse =  Player.LocalPlayer.Property.IsCompensateReceived == 0 ? true : false;
        GetRewardBtnObjForGray.SetActive(bIsBtnUse);
        GetRewardBtnObj.SetActive(!bIsBtnUse);
    }

    public void CompensateValueUpdateCallBackResetBind()
    {
        // Ends the current attachment before attaching the same node again, so the handler is
        // bound once to the current property.
        _CompensateValueUpdateCallBack.End();
        Player.LocalPlayer.Property.IsCompensateReceived.CallbackList.Attach(_CompensateValueUpdateCallBack, _OnCasinoResetValueUpdateCallBack);
    }

    void _OnCasinoResetValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        bool bIsBtnUse = Player.LocalPlayer.Property.IsCompensateReceived == 0 ? true : false;
        GetRewardBtnObjForGray.SetActive(bIsBtnUse);
        GetRewardBtnObj.SetActive(!bIsBtnUse);

        // Reaching 0 closes the panel through the same path as the back button.
        if (bIsBtnUse)
        {
            CloseBtnOnClick(null);
        }

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BackBtnObj).onClick = CloseBtnOnClick;
        UIEventListener.Get(GetRewardBtnObj).onClick = GetRewardBtnOnClick;

        Player.LocalPlayer.Property.IsCompensateReceived.CallbackList.Attach(_CompensateValueUpdateCallBack, _OnCasinoResetValueUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _CompensateValueUpdateCallBack.End();
    }

    void GetRewardBtnOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestCompensateReward(Player.LocalPlayer);
    }

    //初始化奖励
    public void InitReward()
    {
        // The int8 property value doubles as the row index, e.g. a value of 3 reads Datas[3].
        ViReceiveDataInt8 theDate = Player.LocalPlayer.Property.IsCompensateReceived;
        CompensateRewardStruct aCompensateRewardStruct = ViSealedDB<CompensateRewardStruct>.Datas[(int)theDate];

        this.MyReward = aCompensateRewardStruct.RewardID.Data;
        if (MyReward != null)
        {
            for (int i = 0; i < MyReward.RewardNodeList.Length; i++)
            {
                RewardStruct.RewardNode aRewardNode = MyReward.RewardNodeList.Array[i];
                // Nodes with ItemID 0 are skipped, so a five-node list with two empty IDs yields
                // three icons.
                if (aRewardNode.ItemID != 0)
                {
                    UICommonItemHeadComponent obj = UICommonItemHeadComponent.CreateItemGameObject(RewardGrid.transform).GetComponent<UICommonItemHeadComponent>();
                    obj.SetEnableTips(true);
                    obj.SetData((GameItemType)aRewardNode.ItemType.Value, aRewardNode.ItemID, true, -1, aRewardNode.ItemCount, 0, 0, false, false);
                }
            }
        }
    }

    private void CloseBtnOnClick(GameObject go)
    {
        // Closes this panel first, then steps the parent controller back, then plays UI sound 24.
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150);

        // Refreshes the compensate-reward button on the main window's top-right area.
        AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshCompensateRewardBtnHandle();
    }
}
