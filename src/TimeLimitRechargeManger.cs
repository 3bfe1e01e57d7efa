/*
 * Tracks level-gated, time-limited recharge gifts for the local player and runs the recharge flow
 * for them. Gift definitions arrive through AddInTabData. It records the activity type and updates
 * the entry buttons on whichever main, chapter and lobby windows exist. It then rebuilds two
 * parallel lists through AnalysisHandle: tab headers in listInActivity and the matching gift rows
 * in lvLimitGiftList, kept in step by ID. A gift is live only when the player's
 * LevelLimitChargeGiftList holds an expiry for its ID that is still ahead of the server time, and
 * the gift's level is at or below the player's. Charge stores the amount and product ID and asks
 * the server for a charge list; OnResponseChargeList then creates the order and pays through
 * SDKManager with those stored values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


/// <summary>
/// 限时充值礼包管理类
/// </summary>
public class TimeLimitRechargeManger
{
    private static TimeLimitRechargeManger _mInstance = null;
    public static TimeLimitRechargeManger Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new TimeLimitRechargeManger();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// One callback object is reused for every bind; changes to the player's gift dictionary come
    /// back through _OnLevelLimitDicCallback.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _LevelLimitDicCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    List<LevelLimitChargeGiftDataProperty> lvLimitGiftList = new List<LevelLimitChargeGiftDataProperty>();
    List<ActionHeaderProperty> listInActivity = new List<ActionHeaderProperty>();
    /// <summary>
    /// True from Charge until PayAfterOrderCreated runs, or until the gift window closes or hides.
    /// </summary>
    public bool IsInTimeLimitReChargeCallBack;

    public void BindLevelLimitRewardEventListener()
    {
        // End is called on the shared callback object before it is attached again, so repeated
        // binds go through the same object.
        _LevelLimitDicCallback.End();
        Player.LocalPlayer.Property.LevelLimitChargeGiftList.CallbackList.Attach(_LevelLimitDicCallback, _OnLevelLimitDicCallback);
    }

    void _OnLevelLimitDicCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Any change in the gift dictionary triggers a new config request.
        RequestTurntableActionConfig();
    }
  
    /// <summary>
    /// 某功能模块是否需要显示提示    提示类型
    /// </summary>
    public uint ActivityType
    {
        get;
        private set;
    }

    public void AddInTabData(uint thetype, List<LevelLimitChargeGiftDataProperty> LevelLimitChargeGiftDataPropertyList)
    {
        // Both lists are cleared first because AnalysisHandle only appends.
        ClearList();
        // Must be set before AnalysisHandle, which stamps it into every header and uses it for the
        // tab name, the index and the product name.
        ActivityType = thetype;
        // Visibility is judged on the full incoming list, before AnalysisHandle filters it.
        bool isNeedShow = IsNeedShow(LevelLimitChargeGiftDataPropertyList);

        if ((AllWndInstance.Instance.MainWndInstance != null) && (AllWndInstance.Instance.MainWndInstance.Comp != null))
        {
            AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshTimeLimitRechargeBtnActivityItem(isNeedShow);
        }

        // Chapter and lobby windows are refreshed only while open; the main window only when it
        // and its component exist.
        if (AllWndInstance.Instance.LevelChapterWndInstance.IsOpen())
        {
            AllWndInstance.Instance.LevelChapterWndInstance.Comp.RefreshLvLimitGiftBtnDisplay(isNeedShow);
        }

        if (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.IsOpen())
        {
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp.RefreshLvLimitGiftBtnDisplay(isNeedShow);
        }

        AnalysisHandle(LevelLimitChargeGiftDataPropertyList);
        // Pushes the rebuilt headers into the gift window so its tabs match lvLimitGiftList.
        AllWndInstance.Instance.TimeLimitLevelGiftWndInstance.InitTabDataList(listInActivity);
    }

    /// <summary>
    /// 提供给入口功能模块是否显示限时大礼包入口icon,只在队伍升级成功后调用一次，走的是服务端推送来的固定列表；
    /// </summary>
    /// <returns></returns>
    public bool IsNeedShowExternalCall()
    {
        // Reads the already filtered list, so expiry is checked again against the current server
        // time. An empty list means no icon.
        if (LvLimitGiftList.Count <= 0)
        {
            return false;
        }

        return IsNeedShow(LvLimitGiftList);        
    }

    /// <summary>
    /// Same test as IsNeedShowExternalCall, exposed as a property.
    /// </summary>
    public bool GetIsNeedShow
    {
        get
        {
            if (LvLimitGiftList.Count > 0)
            {
                return IsNeedShow(LvLimitGiftList);
            }
            return false;
        } 
    }

    private bool IsNeedShow(List<LevelLimitChargeGiftDataProperty> LevelLimitChargeGiftDataPropertyList)
    {
        // Returns true on the first gift that has an entry in the player's dictionary, a level at
        // or below the player's, and time left above zero. Example: expiry 1000 with ServerTime
        // 95000 gives 1000 - 950 = 50 left, so a level 30 gift shows for a level 40 player.
        for (int i = 0; i < LevelLimitChargeGiftDataPropertyList.Count; i++)
        {
            LevelLimitChargeGiftDataProperty item = LevelLimitChargeGiftDataPropertyList[i];
            ViStreamUInt32 vsLvGiftID = new ViStreamUInt32(item.ID);
            ReceiveDataInt32Property value;
            bool isKeyValid = Player.LocalPlayer.Property.LevelLimitChargeGiftList.TryGetValue(vsLvGiftID, out value);
            int timeLeft = 0;
            if (isKeyValid)
            {
                timeLeft = (value.Value.Value - (int)(ViTimerInstance.ServerTime / 100));
            }
            else
            {
              //待创建的档，玩家属性中的列表里还没有此档，过滤掉
                continue;
            }

            if (item.Level <= Player.LocalPlayer.Level && timeLeft > 0)
            {
                return true;
            }
        }
        return false;
    }


    void AnalysisHandle(List<LevelLimitChargeGiftDataProperty> LevelLimitChargeGiftDataPropertyList)
    {
        for (int i = 0; i < LevelLimitChargeGiftDataPropertyList.Count; i++)
        {
            LevelLimitChargeGiftDataProperty item = LevelLimitChargeGiftDataPropertyList[i];
            // Gifts above the player's level are skipped before the dictionary lookup.
            if (item.Level > Player.LocalPlayer.Level)
            {
                continue;//不满足等级条件,不存列表
            }
            ViStreamUInt32 vsLvGiftID = new ViStreamUInt32(item.ID);
            ReceiveDataInt32Property value;
            bool isKeyValid = Player.LocalPlayer.Property.LevelLimitChargeGiftList.TryGetValue(vsLvGiftID, out value);
            int timeLeft = 0;
            if (isKeyValid)
            {
                timeLeft = (value.Value.Value - (int)(ViTimerInstance.ServerTime / 100));
            }
            if (!isKeyValid)
            {
                continue;//服务端isKeyValid不合法，过滤掉
            }
            // Zero counts as expired, which matches the strict timeLeft > 0 test in IsNeedShow.
            if (timeLeft <= 0)
            {
                continue;//时间到了，不显示
            }

            ActionHeaderProperty kActionHeaderProperty = new ActionHeaderProperty();
            kActionHeaderProperty.ActionType = ActivityType;
            kActionHeaderProperty.StartTime = string.Empty;
            kActionHeaderProperty.EndTime = string.Empty;
            kActionHeaderProperty.Name = ActivityTimeLimitRechargeTabName((OperatorActionType)ActivityType);
            kActionHeaderProperty.Index = GetShowIndex((OperatorActionType)ActivityType);
            // Packs the charge amount and the level as ChargeRMB-Level. The tab component splits
            // on '-' and shows the second part. Example: ChargeRMB 30 and Level 45 give 30-45, and
            // the tab shows 45.
            kActionHeaderProperty.Note = item.ChargeRMB.ToString() + "-" + item.Level.ToString();
            kActionHeaderProperty.ID = item.ID;
            listInActivity.Add(kActionHeaderProperty);
            // Appended right after its header, so both lists keep the same order and can be
            // matched by ID.
            lvLimitGiftList.Add(item);//临时存储，为领奖用到的信息
        }

        //准备充值需要的商品名
        rechargeProductName = ActivityTimeLimitRechargeTabName((OperatorActionType)ActivityType);
    }

    /// <summary>
    /// 直接提供给外部使用的
    /// 充值活动list，
    /// 移除时，里面显示的内容刷新
    /// </summary>
    public void RemoveTheItemByIdInList(uint id)
    {
        // Removes the first header and the first gift that have this ID. When nothing matches,
        // Find yields the default value and Remove leaves the list unchanged.
        ActionHeaderProperty getATab = listInActivity.Find((ActionHeaderProperty item) => {
            return item.ID == id;
        });
        listInActivity.Remove(getATab);

        LevelLimitChargeGiftDataProperty getAItem = lvLimitGiftList.Find((LevelLimitChargeGiftDataProperty item) => {
            return item.ID == id;
        });
        lvLimitGiftList.Remove(getAItem);
    }

    void ClearList()
    {
        listInActivity.Clear();
        lvLimitGiftList.Clear();
    }

    /// <summary>
    /// 进主城界面时初始化配置表/主动请求
    /// </summary>
    public void InitLevelLimitConfigNeedRequest()
    {
        // Asks for config only when the player already owns at least one gift entry.
        if (Player.LocalPlayer.Property.LevelLimitChargeGiftList.Array.Count > 0)
        {
            RequestTurntableActionConfig();
        }         
    }

    /// <summary>
    /// 充值成功回调时需要用的参数，充值金额
    /// </summary>
    public  uint rechargeMoneyAmount { get; set; }

    /// <summary>
    ///充值需要的参数,充值对应的ID,从xml
    /// </summary>
    public  string rechargeProductID { get; set; }
    /// <summary>
    /// 充值需要的参数，充值名，从xml
    /// </summary>
    public  string rechargeProductName{ get; set; }

    public void OnResponseChargeList(string callbackURI, string appOrderID, string OrderURL)
    {
        // Creates the order first and pays only from its completion callback. Pay therefore uses
        // the amount and product ID that Charge stored, plus the name that AnalysisHandle set.
        Main.instance.StartCoroutine(SDKManager.Instance.CreateOrderThenPay(OrderURL, appOrderID, rechargeProductID, rechargeMoneyAmount, () =>
        {
            PayAfterOrderCreated(callbackURI,appOrderID);
        }));
    }

    private void PayAfterOrderCreated(string callbackURI, string appOrderID)
    {
        SDKManager.Instance.Pay(rechargeMoneyAmount,rechargeProductName , rechargeProductID, callbackURI, appOrderID);//充值金额   充值名  充值对应ID, 充值回调uri, 上面创建订单时的appOrderID
        // Ends the recharge-in-progress state once payment has been handed to the SDK.
        IsInTimeLimitReChargeCallBack = false;
    }

    public void RequestTurntableActionConfig()
    {
        PlayerCellInvoker.PlayerRequestActionConfig(Player.LocalPlayer, 22u, 0ul, 0u);
    }


    public void Charge(uint MoneyCostNum, string ProductId)//MoneyCostNum 需要充值的rmb，ProductId  充值的物品id,充值名
    {
        UIWaitingResponseWnd.OpenResponseWnd(2f, false);
        rechargeMoneyAmount =  MoneyCostNum;

        rechargeProductID = ProductId;
        IsInTimeLimitReChargeCallBack = true;

        //将请求发送到服务端 服务端通过sdk的函数获取url
        if (SDKManager.Instance.HasSdk())
        {
            // Without an SDK nothing is sent, and the flag stays true until the window closes or
            // hides. SdkType from the login info must parse as a byte (0 to 255), or byte.Parse
            // throws.
            PlayerCellInvoker.PlayerRequestChargeList(Player.LocalPlayer, byte.Parse(SDKManager.Instance.GetLoginInfo()["SdkType"]));
        }
    }

    uint GetShowIndex(OperatorActionType thetype)
    {
        return (uint)GetUIConfig(thetype).ShowIndex;
    }

    public ActivityUIConfigStruct GetUIConfig(OperatorActionType t)
    {
        List<ActivityUIConfigStruct> datas = ViSealedDB<ActivityUIConfigStruct>.Datas;
        // Same first-match scan as the other GetUIConfig methods; returns null when no row has
        // this ActionType.
        for (int i = 0; i < datas.Count; i++)
        {
            ActivityUIConfigStruct item = datas[i];
            if (item.ActionType.Value == (int)t)
            {
               return item;
            }
        }
        return null;
    }

    string ActivityTimeLimitRechargeTabName(OperatorActionType thetype)
    {
        return GetUIConfig(thetype).Name;
    }

    public List<LevelLimitChargeGiftDataProperty> LvLimitGiftList
    {
        get
        {
            return lvLimitGiftList;
        }
    }

    #region 一些功能接口
    //活动list
    public List<ActionHeaderProperty> GetListInActivity
    {
        get { return listInActivity; }
    }

    public void RefreshLevelLimitTimeGiftTabData()
    {
        if (LvLimitGiftList.Count > 0)
        {
            for (int i = 0; i < LvLimitGiftList.Count; i++)
            {
                LevelLimitChargeGiftDataProperty item = Instance.LvLimitGiftList[i];
                ViStreamUInt32 vsLvGiftID = new ViStreamUInt32(item.ID);
                ReceiveDataInt32Property value;
                Player.LocalPlayer.Property.LevelLimitChargeGiftList.TryGetValue(vsLvGiftID, out value);
                int timeleft = 0;
                if (value != null)
                {
                    timeleft = (value.Value.Value - (int)(ViTimerInstance.ServerTime / 100));
                }
                // Removes each expired gift together with its header. The i-- stops the element
                // that slid into this slot from being skipped. A missing entry leaves timeleft at
                // 0, and an expiry equal to now also gives 0, so neither case is removed here.
                if (timeleft < 0)
                {
                    Instance.RemoveTheItemByIdInList(vsLvGiftID.Value);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Appends one extra header built from the ACTION_TIMELIMIT_RECHARGE config, with empty times
    /// and note and no matching gift in lvLimitGiftList.
    /// </summary>
    public  void ForText()
    {
        ActionHeaderProperty kActionHeaderProperty = new ActionHeaderProperty();
        kActionHeaderProperty.ActionType = 37;
        kActionHeaderProperty.StartTime = string.Empty;
        kActionHeaderProperty.EndTime = string.Empty;
        kActionHeaderProperty.Name = ActivityTimeLimitRechargeTabName( OperatorActionType.ACTION_TIMELIMIT_RECHARGE);
        kActionHeaderProperty.Index = GetShowIndex(OperatorActionType.ACTION_TIMELIMIT_RECHARGE);
        kActionHeaderProperty.Note = string.Empty;
        listInActivity.Add(kActionHeaderProperty);
    }

    public void ShowPanelAfterInTeamLevelUpWnd()
    {
        // Expired gifts are pruned before the delayed open, so the level check in the coroutine
        // sees only live gifts.
        RefreshLevelLimitTimeGiftTabData();
        UIWaitingResponseWnd.OpenResponseWnd(1f, false);
        Main.instance.StartCoroutine(OpenTimeLimitLevelGiftWnd_Delayed()); 
    }

    IEnumerator OpenTimeLimitLevelGiftWnd_Delayed()
    {
        // Waits frame by frame until the level-up window closes, then until at least one gift is
        // listed.
        while (AllWndInstance.Instance.TeamLevelUpWndInstance.IsOpen())
        {
            yield return null;
        }

        while (Instance.LvLimitGiftList.Count == 0)
        {
            yield return null;
        }

        bool needshow = false;
        for (int i = 0;i<Instance.LvLimitGiftList.Count;i++)
        {
            // Opens only when some gift's level equals the player's current level exactly.
            // Example: gifts at levels 20 and 30 open the window at level 30 but not at 31.
            if (Player.LocalPlayer.Property.Level == Instance.LvLimitGiftList[i].Level)
            {
                needshow = true;
                break;
            }
        }

        if (needshow)
        {
            // The lobby check and the big-space check are independent. In big space the gift
            // window opens through the chapter window when that is open, otherwise through the
            // main window.
            if (GameWorld.Instance.IsJiangHuSpace())
            {
                AllWndInstance.Instance.JiangHuLobbyMainWndInstance.JumpToChild(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, 1, true);
            }

            if (GameWorld.Instance.IsInBigSpace())
            {
                if (AllWndInstance.Instance.LevelChapterWndInstance.IsOpen())
                {
                    AllWndInstance.Instance.LevelChapterWndInstance.JumpToChild(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, 1, false);
                }
                else
                {
                    AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, 1);
                }
            }
        }
    }
    #endregion
}
