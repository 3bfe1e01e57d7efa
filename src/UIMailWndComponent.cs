/*
 * Runs the mail window: it copies the local player's mails into a sorted list, shows them in a
 * scrolling panel, opens a detail panel for the chosen mail and collects all attachments at once.
 * AddReference finds the panels, hides the detail view, then loads, sorts and draws the list, so
 * it must run before AddEventListener or RefreshView. On the first draw after opening, and after a
 * collect-all, the first row is clicked automatically. The collect-all response merges duplicate
 * rewards, shows them in a reward window and redraws the list half a second later.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using UVector3 = UnityEngine.Vector3;
using UObject = UnityEngine.Object;
using UnityEngine;

public class UIMailWndComponent : BaseSubPanelComp
{
    private GameObject _colseBtn = null;
    private UIGrid Grid;
    private GameObject ItemPrefab;

    //系统详情界面
    public UIDragPanelOptimise _dragPanel = null;
    public GameObject selectedBG;

    //邮件详情
    private UIMailDetailPanelComponent _mailDetailComponent = null;
    private GameObject getAllRewardBtn;

    private int mMaxTabNum = 3;

    /// <summary>
    /// True while the next list draw should select the first row; cleared once that row has been
    /// clicked.
    /// </summary>
    [HideInInspector]
    public bool mFirstOpen = true;

    private List<ReceiveDataEmaiProperty> propertyList = new List<ReceiveDataEmaiProperty>();

    public UIMailWndComponent()
    {

    }

    public override void Show()
    {
        base.Show();

    }

    public override void Hide()
    {
        base.Hide();
    }

    // 获取引用
    public override void AddReference()
    {
        base.AddReference();
        _dragPanel = transform.Find("AnchorCenter/MailListPanel/PagePanel").GetComponent<UIDragPanelOptimise>();
        selectedBG = transform.Find("AnchorCenter/MailListPanel/PagePanel/gc/selectedBG").gameObject;
        _mailDetailComponent = transform.Find("AnchorCenter/MailDetailPanel").GetComponent<UIMailDetailPanelComponent>();
        // Adds the detail component when the object lacks one, so the calls below always have a
        // target.
        if (_mailDetailComponent == null)
        {
            _mailDetailComponent = transform.Find("AnchorCenter/MailDetailPanel").gameObject.AddComponent<UIMailDetailPanelComponent>();
        }
        getAllRewardBtn = transform.Find("AnchorCenter/MailListPanel/GetAllRewardBtn").gameObject;

        // Order matters here: the detail panel gets its references before it is hidden, and the
        // list is loaded before RefreshView draws it.
        _mailDetailComponent.AddReference();
        HideMailDetail();

        LoadPropertyList(ref propertyList);

        RefreshView();
    }

    //mono 方法
    public override void AddEventListener()
    {
        base.AddEventListener();
        _mailDetailComponent.AddEventListener();
        UIEventListener.Get(getAllRewardBtn).onClick = _GetAllRewardBtn;
    }

    //删除事件 监听
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _mailDetailComponent.RemoveEventListener();
    }

    private void LoadPropertyList(ref List<ReceiveDataEmaiProperty> list)
    {
        // Rebuilds the list from scratch by copying each mail property of the local player, then
        // sorts it.
        list.Clear();
        for (int index = 0; index < LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList.Count; ++index)
        {
            list.Add(LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList[index].Property);
        }

        // 已领取，已阅读，发布时间
        list.Sort(SortNum);

    }

    int SortNum(ReceiveDataEmaiProperty a, ReceiveDataEmaiProperty b)
    {
        // Each mail gets a score of 1000000 if its ReceiveState is 0, plus 100000 if its ReadState
        // is 0, plus its EmailID. For example, ReceiveState 0, read, ID 5 scores 1000005, while
        // received, ReadState 0, ID 7 scores 100007, so the first mail sorts first. The flags
        // outweigh the ID while IDs stay below 100000.
        int Anum = (a.ReceiveState == 0 ? 1000000 : 0) + (a.ReadState == 0 ? 100000 : 0) + (int)a.EmailID.Value;
        int Bnum = (b.ReceiveState == 0 ? 1000000 : 0) + (b.ReadState == 0 ? 100000 : 0) + (int)b.EmailID.Value;
        int ret = 0;
        // Returning -1 for the larger score puts higher scores first, giving a descending order.
        if (Anum > Bnum)
        {
            ret = -1;
        }
        else if (Bnum > Anum)
        {
            ret = 1;
        }
        else
        {
            ret = 0;
        }
        return ret;
    }

    public void RefreshView()
    {
        // The collect-all button shows only when HaveMailReward finds a qualifying mail.
        getAllRewardBtn.SetActive(HaveMailReward());
        _dragPanel.Begin(
            propertyList,
            OnRefreshCallBack,
            mMaxTabNum);
    }

    protected void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        ReceiveDataEmaiProperty data = (ReceiveDataEmaiProperty)dataElement;
        UIMailItemComponent comp = go.GetComponent<UIMailItemComponent>();

        #region
        // A row gets its UIMailItemComponent and the init call only on first use, while SetData
        // runs on every refresh.
        if (comp == null)
        {
            comp = go.AddComponent<UIMailItemComponent>();
            comp.init();
        }

        comp.SetData(data);
        // Clicks the first row only on the first draw after mFirstOpen was set, so the detail
        // panel opens on the top mail without repeating on later refreshes.
        if (index == 0 && mFirstOpen)
        {
            comp._OnClick(go);
            mFirstOpen = false;
        }
        #endregion
    }

    //返回主界面 触发
    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(
                           CommonResourceName.UISoundNames[24],
                           150, 1);
    }

    public void _GetAllRewardBtn(GameObject go)
    {
        // Logs an analytics event for each listed mail whose EmailID equals 400, then sends a
        // single request to collect all attachments.
        foreach (ReceiveDataEmaiProperty data in propertyList)
        {
            if (data.EmailID == 400)
            {
                TalkingDataGA.OnEvent("2023");
            }
        }
        PlayerCellInvoker.PlayerRequestReceiveAllItems(Player.LocalPlayer);
    }

    // 一键领取邮件奖励的回调
    public void OnResponeAllEmailItems(List<RewardItems> kRewardItemsList)
    {
        // 1.合并相同 类型 & id 的道具
        List<RewardItems> newList = new List<RewardItems>();

        // Merges entries with the same ItemType and ItemID by summing their counts, keeping the
        // order in which each pair first appears. For example, (type 1, id 5, 2), (type 1, id 5,
        // 3) and (type 2, id 5, 1) become (type 1, id 5, 5) and (type 2, id 5, 1).
        for (int i = 0; i < kRewardItemsList.Count; i++)
        {
            RewardItems data = kRewardItemsList[i];
            bool yetExist = false;
            for (int index = 0; index < newList.Count; index++)
            {
                if (newList[index].ItemType == data.ItemType)
                {
                    if (newList[index].ItemID == data.ItemID)
                    {
                        // A new RewardItems holding the summed count replaces the stored entry,
                        // rather than the stored entry being changed in place.
                        RewardItems newR = new RewardItems();
                        newR.ItemCount = newList[index].ItemCount + data.ItemCount;
                        newR.ItemID = data.ItemID;
                        newR.ItemType = data.ItemType;

                        newList[index] = newR;
                        yetExist = true;
                        break;
                    }
                }
            }
            if (!yetExist)
            {
                newList.Add(data);
            }
        }

        // 2.显示获得道具
        AllWndInstance.Instance.MailWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(newList, string.Empty, UIRewardShowViewComponent.TipType.GotReward);

        // 3.刷新界面
        mFirstOpen = true;
        getAllRewardBtn.SetActive(false);
        Invoke("RefreshView", 0.5f);

    }

    //添加邮件界面框架详情界面
    public void ShowMailDetailPanel(ReceiveDataEmaiProperty data)
    {
        // The panel is shown before its data is set, and an unread mail also sends a request with
        // 1 and its EmailID.
        _mailDetailComponent.Show();
        _mailDetailComponent.SetData(data);
        if (data.ReadState == 0)
        {
            PlayerCellInvoker.PlayerRequestReceiveItems(Player.LocalPlayer, 1, data.EmailID);
        }
    }

    //隐藏邮件详情界面
    public void HideMailDetail()
    {
        _mailDetailComponent.Hide();
    }

    // 是否存在“领取所有附件”按钮
    private bool HaveMailReward()
    {
        for (int index = 0; index < LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList.Count; index++)
        {
            // A mail counts when its ReceiveState value is below 1 and its first attachment slot
            // holds a nonzero count; other slots are not checked.
            if (LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList[index].Property.ReceiveState.Value < 1
                && LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList[index].Property.AttachItemList.Element0.ItemCount != 0)
            {
                return true;
            }
        }
        return false;
    }
}
