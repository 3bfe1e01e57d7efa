/*
 * Drives the stronghold main panel. Three tabs sit under a shared area that shows the owner of the
 * senior stronghold: index 0 is the stronghold list, 1 is the player's own stronghold and 2 is the
 * battle log. AddReference runs on every reference, but it builds the tab container and the
 * own-stronghold widget only once. Refresh then reopens tab 0 and updates the log red dot.
 * OnTabUpdated hides every section and then shows the ones for the chosen tab. The bless button
 * checks ownership and the active reward window, then sends a paid request through a confirm
 * dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJudianMainComp : BaseWinPanel
{
    /// <summary>
    /// The shared window instance is looked up on every access rather than cached.
    /// </summary>
    public UIJudianMainWnd judianMainWnd
    {
        get { return AllWndInstance.Instance.JudianMainWnd; }
    }

    public UITabContainerComponent tabContainer;
    
    [Header("据点名")]
    public UILabel JudianNameLabel;
    
    [Header("高级据点占有者的信息")]
    public GameObject AdvanceInfoPanel;
    public UILabel AdvanceOwnerName;
    public UILabel AdvanceOwnerLevel;
    public UILabel AdvanceOwnerFactionName;
    public UITexture AdvanceOwnerIcon;
    [Header("称号")]
    public UITexture TitleTexture;
    public UILabel TitleLabel;

    [Header("造福万民生效中的界面特效")]
    public GameObject BlessEffect;
    [Header("造福万民生效中的图标特效")]
    public GameObject BlessIconEffect;
    
    public UIJudianList JudianListPanel;

    [Header("当前据点的UI位置")]
    public Transform SelfJudianInfoTransform;
    private UIJudianInfo selfJudianInfo;

    [Header("据点战报")]
    public UIJudianLog JudianLog;

    [Header("我的据点小红点")]
    public GameObject MyJudianRedPoint;
    [Header("战报小红点")]
    public GameObject LogRedPoint;

    /// <summary>
    /// These are the text IDs for the tab labels; each one's position becomes both SortIndex and
    /// TabIndex in initTabContainer.
    /// </summary>
    private List<int> listTabTextIdx = new List<int>()
    {
        1339,
        1340,
        1341
    };
    
    #region 生命周期相关

    /// <summary>
    /// The subscription is paired with OnDisable so the handler is never added twice and is removed
    /// while the panel is inactive.
    /// </summary>
    private void OnEnable()
    {
        judianMainWnd.OnAbandonStronghold += OnAbandonStronghold;
    }

    private void OnDisable()
    {
        judianMainWnd.OnAbandonStronghold -= OnAbandonStronghold;
    }

    private void OnAbandonStronghold()
    {
        MyJudianRedPoint.SetActive(false);
    }

    /// <summary>
    /// This flag is static, so it is shared by all instances. It is cleared in AddReference and set
    /// just before the bless request is sent.
    /// </summary>
    public static bool IsWaitingForBlessRespond = false;

    public override void AddReference()
    {
        base.AddReference();
        BlessEffect.SetActive(false);
        BlessIconEffect.SetActive(false);
        IsWaitingForBlessRespond = false;
        // selfJudianInfo acts as a one-time setup flag. Tab callbacks, tab data and the
        // own-stronghold widget are created only on the first AddReference. The own-stronghold red
        // dot is set only then, shown when the player has a stronghold.
        if (selfJudianInfo == null)
        {
            this.tabContainer.init(new UIDelegate.Dele<UITabContainerComponent, UITabContainerComponent.TabDataStruct>(this._TabOnClick));
            this.initTabContainer();
            selfJudianInfo = UIJudianInfo.CreateInstance(SelfJudianInfoTransform, _GetController());
            MyJudianRedPoint.SetActive(judianMainWnd.MyJudianProperty != null);
        }
        SetTheKingFactionName();
    }

    public void SetTheKingFactionName()
    {
        // When the local player holds the senior stronghold, the faction text is built locally:
        // text 108020 plus the union's faction name, or text 102501 when there is no union.
        // Otherwise the faction is requested and FactionRequestEnd fills it in later.
        if (judianMainWnd.extraStrongholdInfo.PlayerID == Player.LocalPlayerID)
        {
            if (AllWndInstance.Instance.UIUnionWndInstance.hasUnion)
            {
                AdvanceOwnerFactionName.text = _GetTextName(108020) + AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionName;
            }
            else
            {
                AdvanceOwnerFactionName.text = _GetTextName(108020) + _GetTextName(102501);
            }
        }
        else
        {
            // The end callback is registered before the request is sent, and a waiting window is
            // opened with 1f.
            AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndDele(FactionRequestEnd);
            AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(judianMainWnd.extraStrongholdInfo.PlayerID);
            UIWaitingResponseWnd.OpenResponseWnd(1f);
        }
    }

    private void FactionRequestEnd()
    {
        // This guards against the label reference being null when the reply arrives.
        if (AdvanceOwnerFactionName != null)
        {
            string factionName = AllWndInstance.Instance.UIUnionWndInstance.OtherProperty.FactionName;
            // An empty faction name falls back to text 102501, the same text used for the local
            // no-union case.
            if (string.IsNullOrEmpty(factionName))
            {
                AdvanceOwnerFactionName.text = _GetTextName(108020) + _GetTextName(102501);
            }
            else
            {
                AdvanceOwnerFactionName.text = _GetTextName(108020) + factionName;
            }
        }
    }

    public void initTabContainer()
    {
        var tabList = new List<UITabContainerComponent.TabDataStruct>();

        for (int i = 0; i < listTabTextIdx.Count; i++)
        {
            var tab = new UITabContainerComponent.TabDataStruct();
            tab.SortIndex = i;
            tab.TabIndex = i;
            tab.TabName = _GetTextName(listTabTextIdx[i]);
            tabList.Add(tab);
        }
        // enforceTabIndex 0 makes the first tab selected after setup.
        this.tabContainer.SetData(tabList, enforceTabIndex: 0);
    }

    void _TabOnClick(UITabContainerComponent tabComponent, UITabContainerComponent.TabDataStruct data)
    {
        // Tab 1 is refused with notice 1539 when the player has no stronghold. The selection view
        // is not updated, so the previous tab stays highlighted.
        if (data.TabIndex == 1 && judianMainWnd.MyJudianProperty == null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1539));
        }
        else
        {
            OnTabUpdated(data.TabIndex);
            tabComponent.UpdateTabSelectView(data);
        }
    }
    #endregion

    public void Refresh()
    {
        JudianNameLabel.text = judianMainWnd.judianStruct.High.Name;
        UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
        tabData.TabIndex = tabContainer.CurrentSelectedTabIndex;
        tabData.TabIndex = 0;
        // TabIndex is 0 when this call runs, so Refresh always reopens the first tab and
        // re-renders its sections.
        _TabOnClick(tabContainer, tabData);
        // The red dot is shown when any log is unread and is cleared again when tab 2 opens.
        LogRedPoint.SetActive(UIJudianLog.HasUnreadJudianLog());
    }

    #region 据点UI显示
    /// <summary>
    /// Each Update* method sets its section's visibility and returns early when hiding. This lets
    /// OnTabUpdated call them all with false without touching any data.
    /// </summary>
    private void UpdateAdvanceInfo(bool show)
    {
        AdvanceInfoPanel.SetActive(show);
        if (!show) return;

        AdvanceOwnerName.text = judianMainWnd.extraStrongholdInfo.PlayerName;
        AdvanceOwnerLevel.text = judianMainWnd.extraStrongholdInfo.PlayerLevel.ToString();

        var heroStruct = ViSealedDB<HeroStruct>.Data(judianMainWnd.extraStrongholdInfo.ShowTemplateID);
        if (heroStruct != null)
        {
            AdvanceOwnerIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("UINPCBIG_{0}", heroStruct.IconName));
        }

        // The title config used is the first entry whose TitleType is 8; if there is none, the
        // title display is left unchanged.
        var titleStruc = ViSealedDB<TitleStruct>.Datas.Find(s => s.TitleType.Value == 8);
        if (titleStruc != null)
            RoleHeadComp.HandleTitleDisplay(titleStruc, TitleTexture, TitleLabel);
        
        // The bless effects show while server time is inside the reward window, with both start
        // and end included.
        bool openBless = ViTimerInstance.ServerTime >= judianMainWnd.extraStrongholdInfo.ExtraRewardStartTime
            && ViTimerInstance.ServerTime <= judianMainWnd.extraStrongholdInfo.ExtraRewardEndTime;

        BlessEffect.SetActive(openBless);
        BlessIconEffect.SetActive(openBless);
    }

    private void UpdateJudianList(bool show)
    {
        JudianListPanel.gameObject.SetActive(show);
        if (!show) return;

        JudianListPanel.UpdateInfo(judianMainWnd.CurrentJudianType);
    }
    
    private void UpdateSelfJudianInfo(bool show)
    {
        SelfJudianInfoTransform.gameObject.SetActive(show);
        // With no own stronghold the section is still shown, but it is not filled and the red dot
        // is left unchanged.
        if (!show || judianMainWnd.MyJudianProperty == null) return;

        MyJudianRedPoint.SetActive(false);
        selfJudianInfo.SetData(judianMainWnd.MyJudianProperty.Value);
    }

    private void UpdateJudianLog(bool show)
    {
        JudianLog.gameObject.SetActive(show);
        if (!show) return;

        // The red dot is cleared before Show runs.
        LogRedPoint.SetActive(false);
        JudianLog.Show();
    }

    public void OnTabUpdated(int tabIndex)
    {
        // An invalid stronghold type leaves every section exactly as it was.
        if (judianMainWnd.CurrentJudianType == JudianType.JudianType_Invalid)
        {
            return;
        }

        // Everything is hidden first, so a tab index other than 0–2 leaves all sections hidden.
        UpdateAdvanceInfo(false);
        UpdateJudianList(false);
        UpdateJudianLog(false);
        UpdateSelfJudianInfo(false);

        switch (tabIndex)
        {
            case 0:
                {
                    UpdateAdvanceInfo(true);
                    UpdateJudianList(true);
                }
                break;
            case 1:
                {
                    UpdateAdvanceInfo(true);
                    UpdateSelfJudianInfo(true);
                }
                break;
            case 2:
                {
                    UpdateJudianLog(true);
                }
                break;
        }
    }
    #endregion

    #region 按钮相关
    public void OnBlessBtnClicked()
    {
        // Only the current senior stronghold owner can bless; anyone else gets alert texts 1282
        // and 1284.
        if (judianMainWnd.extraStrongholdInfo.PlayerID != Player.LocalPlayerID)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(1282), _GetTextName(1284));
            return;
        }

        // While a window is active, a second purchase is blocked; here the start is included and
        // the end excluded.
        if (ViTimerInstance.ServerTime >= judianMainWnd.extraStrongholdInfo.ExtraRewardStartTime
            && ViTimerInstance.ServerTime < judianMainWnd.extraStrongholdInfo.ExtraRewardEndTime)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1281));
            return;
        }
        
        var title = ViSealedDB<UITextStruct>.Data(1282).Name;
        var reward = ViSealedDB<RewardStruct>.Data(ConstValue.AddStrongholdRateReward.Value);
        int rewardCount = 0;
        // The reward count comes from the first reward node and stays 0 when the reward config or
        // that node is null.
        if (reward != null && reward.RewardNodeList[0] != null)
        {
            rewardCount = reward.RewardNodeList[0].ItemCount;
        }

        // The format arguments are the cost, LastTime/3600 (e.g. 7200 gives 2), the stronghold
        // name, the rate value divided by 100 in integer math (e.g. 250 gives 2) and the reward
        // count.
        var message = string.Format(ViSealedDB<UITextStruct>.Data(1283).Name, ConstValue.AddStrongholdRateCost.Value, ConstValue.AddStrongholdRateLastTime.Value / 3600,
            judianMainWnd.judianStruct.High.Name, ConstValue.AddStrongholdRateValue.Value / 100, rewardCount);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(title, message, 3, OnBlessConfirmed);
    }

    private void OnBlessConfirmed(int action, System.Collections.ArrayList callbackData)
    {
        // Only action 1 sends anything; every other action closes the dialog with no effect.
        if (action == 1)//确认
        {
            // When YuanBao is short of the cost, the buy-asset popup opens and no request is sent.
            if (Player.LocalPlayer.Property.YuanBao.Value < ConstValue.AddStrongholdRateCost.Value)
            {
                LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_MONEY);
            }
            else
            {
                IsWaitingForBlessRespond = true;
                PlayerCellInvoker.PlayerRequestAddStrongholdWalfare(Player.LocalPlayer, (uint)judianMainWnd.CurrentJudianType);
            }
        }
    }

    public void OnStoreButton()
    {
        // The shop type is set before switching so the store opens on that tab.
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_SWORD;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
    }

    public void OnRuleButton()
    {
        // The rule view is opened first and then filled with its three text IDs.
        this._GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        AllWndInstance.Instance.RuleViewWndInstance.SetData(51200, 51201, 51214);
    }
    #endregion
}
