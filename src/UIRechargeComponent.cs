/*
 * Drives the recharge panel: it builds the list of buyable recharge rows from the local player's
 * recharge records and shows VIP level, deposit progress and the amount still needed for the next
 * level. Init reads deposit and level from the player and then reloads the list. Later changes to
 * those player properties arrive through attached callbacks, which rerun Init, refresh the deposit
 * view, or reassign the level. Assigning currentVIPLevel recomputes the next threshold and redraws
 * the VIP labels, so the deposit must already be current when the level is set. mRechargeItemDic
 * maps each recharge ID to its first-time flag, and each RechargeItem reads it through
 * IsFirstRecharge.
 */
using System.Collections.Generic;
using UnityEngine;

using Debug = HayDebug;

public class UIRechargeComponent : BaseSubPanelComp
{
    //VIP奖励按钮
    public GameObject vipBtn;
    //当前vip等级的label
    public UILabel labelCurrentVIPLevel;
    //距离下一等级需充值多少钱的label
    public UILabel labelNextLevelInfo;
    //用于显示vip进度
    public UISlider vipProgress;
    //显示已充值的vip充值数量label
    public UILabel labelVipDeposit;

    public UIDragPanelOptimise PanelOptimise;

    //vip按钮
    public GameObject vipSprite;

    /// <summary>
    /// Child named "Tip" under the VIP button, shown while any VIP reward can be bought.
    /// </summary>
    GameObject vipButtonTip;

    #region Add properties

    long _currentDeposit;
    VipRewardStruct _currentVIP;
    int _currentVIPLevel;

    List<RechargeStruct> _rechargeItemList = new List<RechargeStruct>();
    public Dictionary<int, int> mRechargeItemDic = new Dictionary<int, int>(); //ID--IsFirstTime

    public long currentDeposit
    {
        get { return _currentDeposit; }
        set { _currentDeposit = value; }
    }

    public long nextLevelDeposit { get; set; }

    public int currentVIPLevel
    {
        get { return _currentVIPLevel; }
        // Negative values are logged and ignored, which leaves every derived value unchanged.
        set
        {
            if (value >= 0)
            {
                _currentVIPLevel = value;

                // At the top level there is no next level, so the current level's own threshold is
                // used. With a max of 10, level 3 targets level 4's MinNeedMoney, while level 10
                // targets level 10's.
                if (_currentVIPLevel + 1 > AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level)
                {
                    nextLevelDeposit = getLevelNeedDeposit(_currentVIPLevel);
                }
                else
                {
                    nextLevelDeposit = getLevelNeedDeposit(_currentVIPLevel + 1);
                }

                _currentVIP = AllWndInstance.Instance.VIPWndInstance.GetVRS(_currentVIPLevel);

                updateView();
            }
            else
                Debug.LogError("VIP level < 0");
        }
    }
    /// <summary>
    /// Returns -1 when the VIP table has no row for the level.
    /// </summary>
    long getLevelNeedDeposit(int level)
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(level);

        if(vrs == null)
            return -1;

        return vrs.MinNeedMoney;
    }
    public int nextVIPLevel
    {
        get
        {
            // Clamped to Max_VIP_Level so the label never names a level beyond the table.
            if (currentVIPLevel + 1 > AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level)
            {
                return AllWndInstance.Instance.VIPWndInstance.Max_VIP_Level;
            }
            else
                return currentVIPLevel + 1;
        }
    }

    //加载充值列表数据
    public void LoadData(ref List<RechargeStruct> list)
    {
        // Both collections are rebuilt from scratch, so rows no longer in the player's records
        // disappear.
        list.Clear();
        mRechargeItemDic.Clear();

        foreach (var property in Player.LocalPlayer.ListRechargeProperty)
        {
            // If a RechargeID repeats, the last flag seen is kept.
            mRechargeItemDic[property.RechargeID] = property.IsFristTime;
            UnityEngine.Debug.Log("property.RechargeID == " + property.RechargeID.ToString());
        }

        // Starts at index 1, which skips the table's first entry. The output keeps table order,
        // filtered to IDs the player has a record for.
        for (int i = 1; i < ViSealedDB<RechargeStruct>.Datas.Count; i++)
        {
            if (mRechargeItemDic.ContainsKey(ViSealedDB<RechargeStruct>.Datas[i].ID))
            {
                list.Add(ViSealedDB<RechargeStruct>.Datas[i]);
            }
        }
    }

    private int SortNum(RechargeStruct a, RechargeStruct b)
    {
        return 0;
    }

    /// <summary>
    /// A missing ID leaves IsFirstTime at 0, so only a stored value of exactly 1 counts as first
    /// recharge.
    /// </summary>
    public bool IsFirstRecharge(int RechargeID)
    {
        int IsFirstTime = 0;
        mRechargeItemDic.TryGetValue(RechargeID, out IsFirstTime);
        return (IsFirstTime == 1) ? true : false;
    }

    public void Refresh()
    {
        LoadData(ref _rechargeItemList);
        // Each visible tile is filled through OnRefreshCallBack.
        PanelOptimise.Begin<RechargeStruct>(_rechargeItemList, OnRefreshCallBack, 3, 0, 0f);
    }


    protected void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Tiles built by the panel must carry a RechargeItem component.
        RechargeStruct struc = (RechargeStruct)dataElement;
        RechargeItem comp = go.GetComponent<RechargeItem>();
        comp.SetData(struc);
    }

    private void UpdateRechargeItemView()
    {
        // Updates flags in place without clearing, then lets every existing tile recompute its
        // note instead of rebuilding the list.
        var property = Player.LocalPlayer.ListRechargeProperty;
        foreach (var item in property)
        {
            mRechargeItemDic[item.RechargeID] = item.IsFristTime;
        }

        var objs = PanelOptimise.gameObject.GetComponentsInChildren<RechargeItem>();

        foreach (var item in objs)
        {
            item.UpdateView();
        }
    }

    #endregion

    #region Public Method
    public override void Show()
    {
        base.Show();

        // While shown, any change to the player's recharge list reruns Init; Hide ends this
        // subscription.
        Player.LocalPlayer.Property.PlayerRechargeList.CallbackList.Attach(_rechargeListUpdateCallBack, _OnRechargeListUpdated);
    }
    public override void Hide()
    {
        base.Hide();

        _rechargeListUpdateCallBack.End();
    }

    public override void AddReference()
    {
        base.AddReference();

        vipButtonTip = vipBtn.transform.Find("Tip").gameObject;
        // Init runs before the tip and visibility updates and also fills the list.
        Init();
        updateVIPButtonTip();


        // Each VIP widget is shown only when VipIsShow finds its operator switch on.
        vipBtn.gameObject.SetActive(VipIsShow());
        labelCurrentVIPLevel.gameObject.SetActive(VipIsShow());
        labelNextLevelInfo.gameObject.SetActive(VipIsShow());
        vipProgress.gameObject.SetActive(VipIsShow());
        vipSprite.gameObject.SetActive(VipIsShow());
    }


    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(vipBtn).onClick = _BackBtnOnClick;

        AllWndInstance.Instance.VIPWndInstance.RewardBuyStateCallback += updateVIPButtonTip;

        Player.LocalPlayer.Property.VipExp.CallbackList.Attach(_depositUpdateCallback, onDepositUpdate);
        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_vipLevelUpdateCallback, onVIPLevelUpdate);
    }

    void onDepositUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // A deposit change also refreshes tile notes, since first-recharge flags may have changed
        // with it.
        currentDeposit = Player.LocalPlayer.Property.VipExp;
        updateDepositInfoView();

        UpdateRechargeItemView();
    }

    void onVIPLevelUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        currentVIPLevel = Player.LocalPlayer.Property.VIPLevel;
    }

    void updateView()
    {
        updateDepositInfoView();

        updateCurrentInfoView();
    }

    void updateCurrentInfoView()
    {
        labelCurrentVIPLevel.text = string.Format("{0}", currentVIPLevel);
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        AllWndInstance.Instance.VIPWndInstance.RewardBuyStateCallback -= updateVIPButtonTip;
    }

    void updateVIPButtonTip()
    {
        if (vipButtonTip != null)
            NGUITools.SetActive(vipButtonTip, AllWndInstance.Instance.VIPWndInstance.HasAnyValidVIPRewardCanBuy());
    }

    public void Init()
    {
        // Deposit is set first because the level setter redraws the deposit view from
        // currentDeposit.
        currentDeposit = Player.LocalPlayer.Property.VipExp.Value;
        currentVIPLevel = Player.LocalPlayer.Property.VIPLevel.Value;
        
        Refresh();
    }

    void updateDepositInfoView()
    {
        VipRewardStruct vrs = AllWndInstance.Instance.VIPWndInstance.GetVRS(currentVIPLevel);

        // Example: a deposit of 300 and a next threshold of 500 give "300/500", progress 0.6 and
        // 200 still needed. Once needDeposit is zero or less, the label reads MAX.
        long needDeposit = nextLevelDeposit - currentDeposit;

        labelVipDeposit.text = string.Format("{0}/{1}", currentDeposit, nextLevelDeposit);
        
        // Clamp01 keeps the slider within 0..1 even when the deposit exceeds the threshold.
        vipProgress.value = Mathf.Clamp01(currentDeposit / (float)nextLevelDeposit);

        if (needDeposit > 0)
            labelNextLevelInfo.text = string.Format(vrs.VIPNextLevelLabel, needDeposit ,nextVIPLevel);
        else
            labelNextLevelInfo.text = string.Format("MAX");
    }

    void _OnRechargeListUpdated(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        Init();
    }

    #endregion

    #region Callbacks

    ViAsynCallback<ViReceiveDataNode, object> _rechargeListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _depositUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _vipLevelUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Closes this panel, steps the parent controller back and plays a UI sound. The window's close
    /// callback also calls it.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150);
    }

    /// <summary>
    /// The first non-null operator row of ActionType 9 decides: State 0 shows the VIP widgets and
    /// any other state hides them. With no such row, they stay hidden.
    /// </summary>
    bool VipIsShow()
    {
        bool result = false;
        foreach (OperatorActionStruct oas in ViSealedDB<OperatorActionStruct>.Datas)
        {
            if (oas != null && oas.ActionType == 9)
            {
                if (oas.State == 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                break;
            }
        }
        return result;
    }
    #endregion
}
