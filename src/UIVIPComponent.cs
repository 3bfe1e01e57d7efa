/*
 * Drives the VIP panel: it reads the local player's VIP level, VIP experience (shown as deposit)
 * and per-level purchase states, and shows one VIP level at a time with its price, bonus text,
 * reward items and buy button. Init builds tab data from VipRewardStruct records, sets the current
 * and showing levels, then redraws everything. The showingVIPLevel setter wraps around the level
 * range and syncs the tab selection. Next/previous buttons and tab selection change the showing
 * level and call updateShowingInfoView, which also refreshes the buy button and the arrow hints.
 * Property callbacks attached in AddEventListener keep the deposit bar and buy state current, and
 * a buy request sets a pending flag so the next buy-list change opens the reward window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIVIPComponent : BaseWinPanel
{
    private UILabel labelShowingLevel;
    private UILabel labelNextLevelInfo;
    private UISlider vipProgress;
    private UILabel labelVipDeposit;

    private UIButton btnTopUp;
    private UIButton btnNext;
    private UIButton btnPre;
    private UIButton btnBuy;
    private UISprite btnBuyTip;
    private UISprite tipPre;
    private UISprite tipNext;

    private UILabel labelPackLabel;
    private UILabel labelPriceLabel;
    private UILabel labelPrice;
    private UILabel labelDiscountLabel;
    private UILabel labelDiscountPrice;
    private UILabel labelBuyEnable;
    private UILabel labelBuyDisable;

    private UILabel labelBonusInfo;

    private Transform anchorCenter;
    private UIGrid gridPackItems;

    private UILabel labelCurrentVIPLevel;
    private UISprite spriteVIPIcon;

    private UISprite spriteBought;

    private UIScrollView scrollView;
    private UIGrid gridTab;

    private TweenPosition tp;
    private TweenAlpha ta;
    private float tpOriginX;

    private Transform testPoint;

    /// <summary>
    /// Holds one entry for each VipRewardStruct whose ShowInVIPTab is non-zero, in record order.
    /// Its indexes line up with tabItems in updateTabView.
    /// </summary>
    private List<UIVIPTabData> listTab = new List<UIVIPTabData>();
    private UIVIPTabItem[] tabItems;
    private int _showingVIPLevel;
    /// <summary>
    /// Set by onBuyPack and cleared by the next buy-list change, so the reward window opens once
    /// per request.
    /// </summary>
    private bool _bPendingBuy = false;
    /// <summary>
    /// Record for the player's own level, refreshed by the currentVIPLevel setter. Its
    /// VIPNextLevelLabel formats the progress text.
    /// </summary>
    private VipRewardStruct _currentVIP;
    private int _currentVIPLevel;
    private long _currentDeposit;
    /// <summary>
    /// Caches widgets by fixed child paths under this panel, so the prefab hierarchy must use these
    /// names.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        anchorCenter = this.transform.Find("AnchorCenter");
        labelShowingLevel = anchorCenter.Find("Label_ShowingVIPLevel").GetComponent<UILabel>();
        labelNextLevelInfo = anchorCenter.Find("LabelNextLevelInfo").GetComponent<UILabel>();
        vipProgress = anchorCenter.Find("Slider").GetComponent<UISlider>();
        labelVipDeposit = vipProgress.transform.Find("Label").GetComponent<UILabel>();
        btnTopUp = anchorCenter.Find("Btn_TopUp").GetComponent<UIButton>();
        btnNext = transform.Find("AnchorTopRight/Btn_Next").GetComponent<UIButton>();
        btnPre = transform.Find("AnchorTopLeft/Btn_Pre").GetComponent<UIButton>();
        btnBuy = anchorCenter.Find("VIP_Special/Btn_Buy").GetComponent<UIButton>();
        labelBuyEnable = btnBuy.transform.Find("Label").GetComponent<UILabel>();
        labelBuyDisable = btnBuy.transform.Find("LabelDisable").GetComponent<UILabel>();

        btnBuyTip = btnBuy.transform.Find("Tip").GetComponent<UISprite>();
        tipNext = transform.Find("AnchorTopRight/Tip_Next").GetComponent<UISprite>();
        tipPre = transform.Find("AnchorTopLeft/Tip_Pre").GetComponent<UISprite>();

        labelPackLabel = anchorCenter.Find("VIP_Special/Label_PackLabel").GetComponent<UILabel>();
        labelPriceLabel = anchorCenter.Find("VIP_Special/Label_PriceLabel").GetComponent<UILabel>();
        labelPrice = anchorCenter.Find("VIP_Special/Label_Price").GetComponent<UILabel>();
        labelDiscountLabel = anchorCenter.Find("VIP_Special/Label_DiscountPriceLabel").GetComponent<UILabel>();
        labelDiscountPrice = anchorCenter.Find("VIP_Special/Label_DiscountPrice").GetComponent<UILabel>();
        labelBonusInfo = anchorCenter.Find("Panel_VIP_Desc/LabelBonusInfo").GetComponent<UILabel>();
        gridPackItems = anchorCenter.Find("VIP_Special/Grid").GetComponent<UIGrid>();
        labelCurrentVIPLevel = anchorCenter.Find("Label_CurrentVIPLevel").GetComponent<UILabel>();
        spriteVIPIcon = anchorCenter.Find("Sprite_VIPIcon").GetComponent<UISprite>();
        spriteBought = anchorCenter.Find("VIP_Special/Sprite_Bought").GetComponent<UISprite>();
        scrollView = anchorCenter.Find("Panel_VIP_Desc").GetComponent<UIScrollView>();

        gridTab = anchorCenter.Find("Tabs/Panel/Grid").GetComponent<UIGrid>();
        tabItems = gridTab.GetComponentsInChildren<UIVIPTabItem>(true);

        tp = labelBonusInfo.GetComponent<TweenPosition>();
        // The label's starting x is stored before any tween runs, so playTweenEffect always slides
        // back to this position.
        tpOriginX = tp.transform.localPosition.x;
        ta = labelBonusInfo.GetComponent<TweenAlpha>();

        // Init runs after the widgets above are found, because it redraws them and binds tabItems.
        Init();

        testPoint = anchorCenter.Find("Sprite_Test");
    }
    //初始化
    public void Init()
    {
        // Tab data is built first because setting showingVIPLevel selects a tab in listTab. The
        // current level is set before it so nextLevelDeposit and _currentVIP exist when updateView
        // runs.
        makeTabData();
        currentVIPLevel = Player.LocalPlayer.Property.VIPLevel.Value;
        currentDeposit = Player.LocalPlayer.Property.VipExp.Value;
        showingVIPLevel = currentVIPLevel;
        updateView();
    }

    private void makeTabData()
    {
        // Cleared first so that calling Init again does not add duplicate tabs.
        listTab.Clear();
        var tArray = ViSealedDB<VipRewardStruct>.Datas;
        for (int i = 0, j = tArray.Count; i < j; i++)
        {
            if (tArray[i].ShowInVIPTab != 0)
            {
                UIVIPTabData node = new UIVIPTabData();
                node.vrs = tArray[i];
                node.OnSelectStateChange += onTabSwitch;
                listTab.Add(node);
            }
        }
    }

    /// <summary>
    /// Reacts only when a tab becomes selected and ignores deselection. The tab record's ID is used
    /// as the VIP level to show.
    /// </summary>
    private void onTabSwitch(UIVIPTabData d)
    {
        if (d.isSelected)
        {
            showingVIPLevel = d.vrs.ID;
            updateShowingInfoView();
        }
    }
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        EventDelegate.Set(btnNext.onClick, onNextLevelInfo);
        EventDelegate.Set(btnPre.onClick, onPreLevelInfo);
        EventDelegate.Set(btnBuy.onClick, onBuyPack);
        EventDelegate.Set(btnTopUp.onClick, onRecharge);

        // These three handles are ended in RemoveEventListener. The callbacks refresh the deposit
        // bar, the stored level and the buy button.
        Player.LocalPlayer.Property.VipExp.CallbackList.Attach(_depositUpdateCallback, onDepositUpdate);
        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_vipLevelUpdateCallback, onVIPLevelUpdate);
        Player.LocalPlayer.Property.VipBuyList.CallbackList.Attach(_buyStateUpdateCallback, onBuyStateUpdate);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventDelegate.Remove(btnNext.onClick, onNextLevelInfo);
        EventDelegate.Remove(btnPre.onClick, onPreLevelInfo);
        EventDelegate.Remove(btnBuy.onClick, onBuyPack);
        EventDelegate.Remove(btnTopUp.onClick, onRecharge);

        _depositUpdateCallback.End();
        _vipLevelUpdateCallback.End();
        _buyStateUpdateCallback.End();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _depositUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _vipLevelUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _buyStateUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private void onDepositUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // The currentDeposit setter has no side effects, so the bar is redrawn here.
        currentDeposit = Player.LocalPlayer.Property.VipExp;
        updateDepositInfoView();
    }

    private void onVIPLevelUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // The setter recomputes nextLevelDeposit and _currentVIP.
        currentVIPLevel = Player.LocalPlayer.Property.VIPLevel;
    }

    private void onYuanBaoUpdate(uint eveitID, ViReceiveDataNode node, object old)
    {
        updateBuyState();
    }

    //购买状态变化事件
    private void onBuyStateUpdate(uint eveitID, ViReceiveDataNode node, object old)
    {
        // Only the first buy-list change after a buy request opens the reward window. Later
        // changes just refresh the button.
        if (_bPendingBuy)
        {
            showReceiveReward();
            _bPendingBuy = false;
        }

        updateBuyState();
    }

    private void showReceiveReward()
    {
        // Uses the level on screen when the buy list changes, and the RewardStruct named by its
        // ChargeReward.
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(showingVIPLevel);
        if (vrs != null)
        {
            RewardStruct rs = ViSealedDB<RewardStruct>.GetData(vrs.ChargeReward);
            _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rs, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
        }
    }

    /// <summary>
    /// Assigning wraps out-of-range values: anything above Max_VIP_Level becomes Min_VIP_Level, and
    /// anything below Min becomes Max. With Min 0 and Max 15, 16 becomes 0 and -1 becomes 15. Each
    /// assignment also syncs the tab selection, but the panel is not redrawn.
    /// </summary>
    public int showingVIPLevel
    {
        get
        {
            return _showingVIPLevel;
        }
        set
        {
            _showingVIPLevel = value;
            if (_showingVIPLevel > AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level)
                _showingVIPLevel = AllWndInstance.Instance.VIPWndInstance.Min_VIP_Level;
            if (_showingVIPLevel < AllWndInstance.Instance.VIPWndInstance.Min_VIP_Level)
                _showingVIPLevel = AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level;
            checkTabState(_showingVIPLevel);
        }
    }

    private void onNextLevelInfo()
    {
        // The setter does the wrapping, so pressing next on the highest level shows the lowest
        // one.
        showingVIPLevel++;
        updateShowingInfoView();
        // Passing true slides the bonus text in from the right, and passing false slides it in
        // from the left.
        playTweenEffect(true);
    }

    private void onPreLevelInfo()
    {
        showingVIPLevel--;
        updateShowingInfoView();
        playTweenEffect(false);
    }

    //根据level更新tab状态
    private void checkTabState(int level)
    {
        bool tabChangeFlag = false;
        for (int i = 0, j = listTab.Count; i < j; i++)
        {
            UIVIPTabData t = listTab[i];
            if (t.vrs.ID == level)
            {
                if (!t.isSelected)
                {
                    t.isSelected = true;
                    tabChangeFlag = true;
                }
                break;
            }
        }

        if (!tabChangeFlag)
        {

            for (int i = 0, j = listTab.Count; i < j; i++)
            {
                UIVIPTabData t = listTab[i];
                if (!t.isSelected)
                {
                    t.isSelected = false;
                }
                break;
            }
        }
    }

    private void onBuyPack()
    {
        // A pack can be requested only for levels at or below the player's current level. The
        // level is sent to the server as a byte.
        if (currentVIPLevel >= showingVIPLevel)
        {
            _bPendingBuy = true;
            // Reports an analytics event before the request is sent.
            TalkingDataGA.OnEvent("2026");
            PlayerCellInvoker.PlayerRequestBuyVipPackage(Player.LocalPlayer, (byte)showingVIPLevel);
        }
        else
            HayDebug.LogError("not qulified to buy this pack!");
    }

    private void onRecharge()
    {
        SwitchToRecharge();
    }

    public void SwitchToRecharge()
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND);
    }


    /// <summary>
    /// When this panel is nested, it goes back within the parent controller. Otherwise it destroys
    /// the resident VIP window. The click sound plays in both cases.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        if (_GetController().GetParent() != null)
        {
            _GetController().GetParent().Back();
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_VIP_WND);
        }

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }

    /// <summary>
    /// Negative values are logged and ignored, so the previous level stays. Otherwise the deposit
    /// target becomes the next level's MinNeedMoney; for example, level 3 targets level 4's
    /// requirement. At Max_VIP_Level the target stays on the current level's own requirement.
    /// </summary>
    public int currentVIPLevel
    {
        get
        {
            return _currentVIPLevel;
        }

        set
        {
            if (value >= 0)
            {
                _currentVIPLevel = value;
                if (_currentVIPLevel + 1 > AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level)
                    nextLevelDeposit = getLevelNeedDeposit(_currentVIPLevel);
                else
                    nextLevelDeposit = getLevelNeedDeposit(_currentVIPLevel + 1);
                _currentVIP = AllWndInstance.Instance.VIPWndInstance.GetVRS(_currentVIPLevel);
            }
            else
                HayDebug.LogError("VIP level < 0");
        }
    }

    /// <summary>
    /// The level named in the progress text, capped at Max_VIP_Level.
    /// </summary>
    public int nextVIPLevel
    {
        get
        {
            if (currentVIPLevel + 1 > AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level)
                return AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level;
            else
                return currentVIPLevel + 1;
        }
    }

    /// <summary>
    /// Returns -1 when the level has no record.
    /// </summary>
    private long getLevelNeedDeposit(int level)
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(level);
        if (vrs == null)
            return -1;
        return vrs.MinNeedMoney;
    }

    //////////////////////////////////////// UI UPDATE
    private void updateView()
    {
        updateCurrentInfoView();
        updateDepositInfoView();
        updateTabView();
        updateShowingInfoView();
    }



    /// <summary>
    /// Binds listTab entries to the pre-built tab items by index and hides the unused items.
    /// Entries beyond the number of items get no tab.
    /// </summary>
    private void updateTabView()
    {
        int size = tabItems.Length;
        int dataSize = listTab.Count;
        for (int i = 0; i < dataSize; i++)
        {
            if (i < size)
            {
                NGUITools.SetActive(tabItems[i].gameObject, true);
                tabItems[i].data = listTab[i];
            }
        }

        for (int i = dataSize; i < size; i++)
            NGUITools.SetActive(tabItems[i].gameObject, false);
    }

    private void updateCurrentInfoView()
    {
        labelCurrentVIPLevel.text = string.Format("{0}", currentVIPLevel);
    }
    //更新展示VIP
    private void updateShowingInfoView()
    {
        // Nothing is updated when the showing level has no record.
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(showingVIPLevel);
        if (vrs == null)
            return;

        labelShowingLevel.text = string.Format(ViSealedDB<UITextStruct>.Data(1630).Name, showingVIPLevel);
        labelPackLabel.text = string.Format(vrs.VIPOncePackLabel, showingVIPLevel);
        // Both prices turn red with NGUI colour markup when the player's YuanBao is below
        // RealMoney. The two labels share the same test.
        labelPrice.text = isCanAfford() ? string.Format("{0}", vrs.ShowMoney) : string.Format("[ff0000]{0}[-]", vrs.ShowMoney);
        labelDiscountPrice.text = (isCanAfford()) ? string.Format("{0}", vrs.RealMoney) : string.Format("[ff0000]{0}[-]", vrs.RealMoney);

        SetBonusInfo(vrs.Note);

        updateBuyState();
        updateCurrentPackView();
    }

    /// <summary>
    /// Compares the showing level's RealMoney with the player's YuanBao. A level with no record
    /// counts as not affordable. The overload below applies the same test to any given level.
    /// </summary>
    private bool isCanAfford()
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(showingVIPLevel);
        if (vrs == null)
            return false;
        return vrs.RealMoney <= Player.LocalPlayer.Property.YuanBao;
    }
    private bool isCanAfford(int VipLevel)
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(VipLevel);
        if (vrs == null)
            return false;
        return vrs.RealMoney <= Player.LocalPlayer.Property.YuanBao;
    }
    //更新当前vip经验显示
    private void updateDepositInfoView()
    {
        // Example: with a deposit of 300 and a target of 1000, the label reads 300/1000 and
        // leftDeposit is 700.
        long leftDeposit = nextLevelDeposit - currentDeposit;
        labelVipDeposit.text = string.Format("{0}/{1}", currentDeposit, nextLevelDeposit);
        // Clamp01 keeps the bar in range, so 300 of 1000 gives 0.3. A target of -1 (no record)
        // gives a negative ratio, which clamps to 0.
        vipProgress.value = Mathf.Clamp01(currentDeposit / (float)nextLevelDeposit);

        // At the top level, or once the target is reached, leftDeposit is not positive and MAX is
        // shown instead of the formatted label.
        if (leftDeposit > 0)
            labelNextLevelInfo.text = string.Format(_currentVIP.VIPNextLevelLabel, leftDeposit, nextVIPLevel);
        else
            labelNextLevelInfo.text = string.Format("MAX");
    }
    //更新vip 奖励物品列表
    private void updateCurrentPackView()
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(showingVIPLevel);
        if (vrs == null)
            return;
        // Item heads already under the grid are reused, including heads created by earlier calls,
        // because the search includes inactive children.
        UICommonItemHeadComponent[] tmpCompArray = gridPackItems.transform.GetComponentsInChildren<UICommonItemHeadComponent>(true);
        int tmpCompArraySize = tmpCompArray.Length;
        // A ChargeReward of 0 means the level has no pack, so every item head is hidden.
        if (vrs.ChargeReward == 0)
        {
            for (int i = 0; i < tmpCompArraySize; i++)
                tmpCompArray[i].gameObject.SetActive(false);
        }
        else
        {
            RewardStruct rs = ViSealedDB<RewardStruct>.GetData(vrs.ChargeReward);
            int rsnodesize = rs.RewardNodeList.Length;
            int rsItemSize = 0;
            for (int i = 0; i < rsnodesize; i++)
            {
                RewardStruct.RewardNode rsn = rs.RewardNodeList[i];
                // Nodes without a positive item ID and count are skipped and use no slot.
                if (rsn.ItemID <= 0 || rsn.ItemCount <= 0)
                    continue;
                UICommonItemHeadComponent nComp = null;
                if (rsItemSize < tmpCompArraySize)
                {
                    tmpCompArray[rsItemSize].gameObject.SetActive(true);
                    int bindType = 0;
                    // Item type 2 gets bind type -1. Every other type uses 0.
                    if (rsn.ItemType.Value == 2)
                    {
                        bindType = -1;
                    }
                    tmpCompArray[rsItemSize].SetData((GameItemType)rsn.ItemType.Value, rsn.ItemID, true, -1, rsn.ItemCount, bindType, 0, false, false, 0);
                    nComp = tmpCompArray[rsItemSize];
                }
                else
                {
                    // When there are more reward nodes than heads, new heads are created under the
                    // grid at 0.8 scale, and later calls reuse them.
                    GameObject tmpItemHead = UICommonItemHeadComponent.CreateItemGameObject(gridPackItems.transform, (GameItemType)rsn.ItemType.Value, rsn.ItemID, rsn.ItemCount, true, true, 0, 0, -1,false,false);
                    tmpItemHead.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    tmpItemHead.transform.localPosition = Vector3.zero;
                    tmpItemHead.SetActive(true);
                    nComp = tmpItemHead.transform.GetComponent<UICommonItemHeadComponent>();
                }

                rsItemSize++;

                if (nComp != null)
                    nComp.ShowBetterMentalTipView(0);
            }

            // Heads left over from a larger earlier pack are hidden, then the grid lays out the
            // active ones.
            for (int i = rsItemSize; i < tmpCompArraySize; i++)
                tmpCompArray[i].gameObject.SetActive(false);

            gridPackItems.Reposition();
        }
    }

    /// <summary>
    /// Buy-list states for a level: 0 shows a disabled button, 1 enables it when affordable, and 2
    /// hides it and shows the bought sprite. A level with no entry can be bought once the player's
    /// level reaches it and it is affordable. In states 0 and 1 and with no entry, the button is
    /// hidden when the level has no charge reward.
    /// </summary>
    private void updateBuyState()
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(showingVIPLevel);
        if (vrs == null)
            return;
        // The buy list is keyed by the level wrapped in a ViStreamUInt32.
        ViStreamUInt32 vipLevel = new ViStreamUInt32((UInt32)showingVIPLevel);
        ReceiveDataUInt8Property buyState;
        bool bIsValideRewardId = isValidRewardID((uint)vrs.ChargeReward);
        if (Player.LocalPlayer.Property.VipBuyList.TryGetValue(vipLevel, out buyState))
        {
            if (buyState.Value == 0)
            {
                btnBuy.isEnabled = false;
                btnBuy.gameObject.SetActive(bIsValideRewardId);
                spriteBought.gameObject.SetActive(false);
            }
            else if (buyState.Value == 1)
            {
                btnBuy.isEnabled = isCanAfford();
                btnBuy.gameObject.SetActive(bIsValideRewardId);
                spriteBought.gameObject.SetActive(false);
            }
            else if (buyState.Value == 2) //已购买
            {
                btnBuy.gameObject.SetActive(false);
                btnBuyTip.gameObject.SetActive(false);
                spriteBought.gameObject.SetActive(true);
            }
        }
        else
        {
            btnBuy.gameObject.SetActive(bIsValideRewardId);
            btnBuy.isEnabled = (currentVIPLevel >= showingVIPLevel) && isCanAfford();
            spriteBought.gameObject.SetActive(false);
        }
        // The enabled and disabled labels and the tip follow the button's final enabled state. The
        // arrow hints are then recomputed.
        NGUITools.SetActive(labelBuyEnable.gameObject, btnBuy.isEnabled);
        NGUITools.SetActive(labelBuyDisable.gameObject, !btnBuy.isEnabled);
        NGUITools.SetActive(btnBuyTip.gameObject, btnBuy.isEnabled);
        CheckBtnTip();
    }

    /// <summary>
    /// Lights the previous arrow when any level from Min_VIP_Level up to the one before the showing
    /// level has a buyable pack. Lights the next arrow for levels after the showing level, up to
    /// but not including Max_VIP_Level. Each scan stops at its first hit.
    /// </summary>
    private void CheckBtnTip()
    {
        bool bFlag = false;
        //Pre
        for (int i = AllWndInstance.Instance.VIPWndInstance.Min_VIP_Level; i < showingVIPLevel; i++)
        {
            if (i == showingVIPLevel)
                continue;
            if (CheckCanBuyVipPackage(i))
            {
                bFlag = true;
                break;
            }
           
        }
        tipPre.gameObject.SetActive(bFlag);
        bFlag = false;
        //Next
        for (int i = showingVIPLevel + 1; i < AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level; i++)
        {
            if (i >= AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level)
                continue;
            if (CheckCanBuyVipPackage(i))
            {
                bFlag = true;
                break;
            }
            
        }
        tipNext.gameObject.SetActive(bFlag);
    }

    /// <summary>
    /// Applies the buy-state rules to any level. It returns true for state 1 when the level is
    /// affordable and has a non-zero reward, or for no entry when the player's level reaches it and
    /// it is affordable. Every other case returns false.
    /// </summary>
    private bool CheckCanBuyVipPackage(int VipLevel)
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(VipLevel);
        if (vrs == null)
            return false;
        ViStreamUInt32 vipLevel = new ViStreamUInt32((UInt32)VipLevel);
        ReceiveDataUInt8Property buyState;
        bool bIsValideRewardId = isValidRewardID((uint)vrs.ChargeReward);
        if (Player.LocalPlayer.Property.VipBuyList.TryGetValue(vipLevel, out buyState))
        {
            if (buyState.Value == 0)
            {
                return false;
            }
            else if (buyState.Value == 1)
            {
                if (isCanAfford(VipLevel)&& bIsValideRewardId)
                    return true;
                else
                    return false;
            }
            else if (buyState.Value == 2) //已购买
            {
                return false;
            }
        }
        else
        {
            return (currentVIPLevel >= VipLevel) && isCanAfford(VipLevel);
        }
        return false;
    }

    private void updateButtonBuyState()
    {

    }

    /// <summary>
    /// A reward ID of 0 means the level has no pack.
    /// </summary>
    private bool isValidRewardID(uint id)
    {
        return id != 0;
    }

    public long currentDeposit
    {
        get
        {
            return _currentDeposit;
        }

        set
        {
            _currentDeposit = value;
        }
    }

    public long nextLevelDeposit
    {
        get;
        set;
    }

    /// <summary>
    /// After the text changes, the scroll view returns to its start position.
    /// </summary>
    public void SetBonusInfo(string strInfo)
    {
        labelBonusInfo.text = strInfo;

        scrollView.ResetPosition();
    }

    /// <summary>
    /// 播放缓动效果
    /// </summary>
    public void playTweenEffect(bool bNext)
    {
        ta.ResetToBeginning();
        ta.duration = 0.5f;
        tp.ResetToBeginning();
        tp.enabled = true;
        tp.duration = 0.2f;
        if (!bNext)
        {
            tp.from.x = -800f;
            tp.to.x = tpOriginX;
        }
        else
        {
            tp.from.x = 400f;
            tp.to.x = tpOriginX;
        }
        ta.PlayForward();
        tp.PlayForward();
    }
}
