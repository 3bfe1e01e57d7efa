/*
 * Builds the login-compensation list: LoadData collects the table rows the player can still be
 * compensated for, Refresh binds them to the drag panel, and each row's LoginCompensateRewardItem
 * gets SetData and then Init. A listener on the player's compensation property list makes every
 * row re-read its received flags whenever that list changes. The set of rows itself is rebuilt
 * only by Refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILoginCompensateWndComponent : BaseWinPanel
{
    public class LoginCompensateRewardStruct
    {
        public int LoginCompensateRewardId;
    }
    public UILabel BannerTitleLabel;
    public UILabel BannerNoteLabel;
    public UIDragPanelOptimise ScoreDragPanel;
    public GameObject ItemGrid;
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    public List<LoginCompensateRewardStruct> LoginCompensateRewardList = new List<LoginCompensateRewardStruct>();


    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        if (_GetController().IsInit)
            return;

        base.AddReference();
        ScoreDragPanel = transform.Find("AnchorCenter/Panel").GetComponent<UIDragPanelOptimise>();
        BannerTitleLabel = transform.Find("AnchorCenter/Title/BannerTitleLabel").GetComponent<UILabel>();
        BannerNoteLabel = transform.Find("AnchorCenter/Title/BannerNoteLabel").GetComponent<UILabel>();
        ItemGrid = transform.Find("AnchorCenter/Panel/gc").gameObject;

        BannerTitleLabel.text = ViSealedDB<UITextStruct>.Data(107361).Name;
        BannerNoteLabel.text = ViSealedDB<UITextStruct>.Data(107362).Name;

        // The same callback handle is ended before being attached, here and in ReconnectHandle, so
        // both paths reuse one handle.
        ReceiveStateUpdateCallBack.End();
        Player.LocalPlayer.Property.LoginCompensatePropertyList.CallbackList.Attach(ReceiveStateUpdateCallBack, OnReceiveStateUpdateCallBack);

        Refresh();
    }
    private void OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Only rows currently under ItemGrid are updated; a row whose shortfall drops to zero
        // stays listed until Refresh.
        foreach (LoginCompensateRewardItem item in ItemGrid.transform.GetComponentsInChildren<LoginCompensateRewardItem>())
        {
            item.DataUpdate();
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        LoadData(ref LoginCompensateRewardList);
        ScoreDragPanel.Begin(LoginCompensateRewardList, OnRefreshCallBack, 3, 0, 0f);
    }

    public void LoadData(ref List<LoginCompensateRewardStruct> list)
    {
        // The list is cleared and refilled in place, so it remains the same instance that Refresh
        // binds.
        list.Clear();
        foreach (LoginCompensateStruct loginCompensateItem in ViSealedDB<LoginCompensateStruct>.Datas)
        {
            LoginCompensateRewardStruct RewardData = new LoginCompensateRewardStruct();
            LoginCompensateStruct loginCompensateItemStruct = loginCompensateItem;
            if (loginCompensateItemStruct.ID == 0)
            {
                continue;
            }
            if (loginCompensateItemStruct.ID == 4)
            {
                if (Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliTotalMax.Value)
                {
                    continue;
                }
            }

            ReceiveDataLoginCompensateProperty prop;
            uint id = (uint)loginCompensateItemStruct.ID;
            ViStreamUInt32 id32 = new ViStreamUInt32(id);
            Player.LocalPlayer.Property.LoginCompensatePropertyList.TryGetValue(id32, out prop);
            // Rows with no property for their ID are left out, as are ID 0, ID 4 while Tili is
            // full, and rows with no shortfall. Received flags are not checked, so fully claimed
            // rows still appear, showing the claimed marker.
            if (prop != null)
            {
                var compensateValue = loginCompensateItemStruct.InitAddValue - (int)prop.LastTotal;
                if (compensateValue <= 0)
                {
                    continue;
                }
            }
            else
            {
                continue;
            }
            RewardData.LoginCompensateRewardId = loginCompensateItemStruct.ID;
            list.Add(RewardData);
        }
    }

    private void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        LoginCompensateRewardStruct RewardData = (LoginCompensateRewardStruct)dataElement;
        LoginCompensateRewardItem item = go.GetComponent<LoginCompensateRewardItem>();
        // Init only assigns button listeners; a reused row gets them assigned again, which
        // replaces the old ones.
        item.SetData(index, RewardData.LoginCompensateRewardId);
        item.Init();
    }
    public void ReconnectHandle()
    {
        ReceiveStateUpdateCallBack.End();
        Player.LocalPlayer.Property.LoginCompensatePropertyList.CallbackList.Attach(ReceiveStateUpdateCallBack, OnReceiveStateUpdateCallBack);
    }
}
