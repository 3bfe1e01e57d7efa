/*
 * Window controller for the feature-unlock guidance screen. It attaches the bottom bar on open and
 * show, finds or adds the panel component under Anchors, and routes the bar's close action to the
 * component's back handler. It also answers queries over the FeatureOpenReward table, skipping
 * entry 0: whether any unlocked reward is unclaimed, the first unclaimed or locked ID, and which
 * look the main-screen button takes. Claim requests open a waiting overlay and go to the server;
 * the component closes the overlay when the matching claim-list update arrives.
 */
using UnityEngine;

public class UINewSytstemGuidanceWnd : ViewController
{
    UINewSytstemGuidanceWndComponent _comp;

    public UINewSytstemGuidanceWndComponent Comp
    {
        get { return _comp; }
    }
    public UINewSytstemGuidanceWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
        // Registers the bottom bar with _OnCloseCallBack so its back action goes through the
        // component; Show registers it again.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 5000, null);
        if (Comp != null)
        {
            // _comp is set in AddReference; Init builds and scrolls the list.
            Comp.Init();
        }

    }

    public override void Show()
    {
        base.Show();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 5000, null);
    }

    public override void Close()
    {
        base.Close();
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
    }

    public override void AddReference()
    {
        base.AddReference();
        // Reuses a component already on the Anchors child, or adds one there.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UINewSytstemGuidanceWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UINewSytstemGuidanceWndComponent>();
        }
        AddSubPanel(_comp);
    }

    void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    #region 检测能否开启，是否完成的方法表现
    /// <summary>
    /// Same pass rules as the list row's check, but builds no condition text: every node must pass.
    /// </summary>
    private bool IsCompleted(ViStaticArray<FeatureOpenReward.ConditionNode> nodeList)
    {
        bool isCompleted = true;
        foreach (var node in nodeList.Array)
        {
            if (node.ConditionType.Value == 0)
            {

            }
            else if (node.ConditionType.Value == 1)
            {
                if (Player.LocalPlayer.Level < node.ConditionValue)
                {
                    isCompleted = false;
                }
            }
            else if (node.ConditionType.Value == 2 || node.ConditionType.Value == 3)
            {
                ReceiveDataSpaceProperty theSpaceProperty = null;
                ViStreamUInt32 theStageId = new ViStreamUInt32((uint)node.ConditionValue);
                Player.LocalPlayer.Property.SpaceRecordList.TryGetValue(theStageId, out theSpaceProperty);
                if (theSpaceProperty == null || (int)theSpaceProperty.Star < 1)
                {
                    isCompleted = false;
                }
            }
        }
        return isCompleted;
    }

    /// <summary>
    /// Scans from table position 1 and returns true at the first entry whose conditions pass and
    /// whose ID has no FeatureRewardList entry; this drives the main button's red dot.
    /// </summary>
    public bool IsAnyCompletedNotGetReward()
    {
        int theCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        //第一项数据不参与显示，跳过
        for (int index = 1; index < theCount; index++)
        {
            //从配置中取出
            FeatureOpenReward theReward = ViSealedDB<FeatureOpenReward>.Datas[index];
            //是否满足要求
            bool isCompleted = IsCompleted(theReward.ConditionNodeList);
            if (isCompleted)
            {
                ReceiveDataInt8Property theRewardProperty = null;
                ViStreamUInt32 theFeatureId = new ViStreamUInt32((uint)theReward.ID);
                Player.LocalPlayer.Property.FeatureRewardList.TryGetValue(theFeatureId, out theRewardProperty);
                if (theRewardProperty == null)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the ID, not the table position, of the first unlocked but unclaimed entry in table
    /// order, or -1 when there is none.
    /// </summary>
    public int NotGetRewardMinIndex()
    {
        //等级可领取但是未领取(判断能否开启 满足条件等级，关卡星星等信息)
        int theTagetIndex = -1;
        int theCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        //第一项数据总计不参与显示 从1开始
        for (int index = 1; index < theCount; index++)
        {
            //从配置中取出
            FeatureOpenReward theReward = ViSealedDB<FeatureOpenReward>.Datas[index];
            //是否满足要求
            bool isCompleted = IsCompleted(theReward.ConditionNodeList);
            if (isCompleted)
            {
                ReceiveDataInt8Property theRewardProperty = null;
                ViStreamUInt32 theFeatureId = new ViStreamUInt32((uint)theReward.ID);
                Player.LocalPlayer.Property.FeatureRewardList.TryGetValue(theFeatureId, out theRewardProperty);
                if (theRewardProperty == null)
                {
                    theTagetIndex = theReward.ID;
                    break;
                }
            }
        }
        return theTagetIndex;
    }

    /// <summary>
    /// Returns the ID of the first locked entry in table order, or 0 when all entries from position
    /// 1 are unlocked; 0 is the no-result value here, unlike -1 above.
    /// </summary>
    public int NotCompletedRewardMinIndex()
    {
        //等级未达到可领取标准的（判断能否开启 满足条件等级，关卡星星等信息）
        int theTagetIndex = 0;
        //第一项数据总计不参与显示 从1开始
        int theCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        for (int index = 1; index < theCount; index++)
        {
            //从配置中取出
            FeatureOpenReward theReward = ViSealedDB<FeatureOpenReward>.Datas[index];
            //是否满足要求
            bool isCompleted = IsCompleted(theReward.ConditionNodeList);
            if (!isCompleted)
            {
                theTagetIndex = theReward.ID;
                break;
            }
        }
        return theTagetIndex;
    }
    
    /// <summary>
    /// Finds the first entry whose first condition value exceeds the player level and whose
    /// IsFeature is not 0. Only node 0 is compared, whatever its type. It returns 0 for none, and
    /// position 0 is never scanned.
    /// </summary>
    private int NotOpenFeatureOnlyByLvRewardMinIndex()
    {
        //未开启的  并且是功能性 的
        int theTagetIndex = 0;
        //第一项数据总计不参与显示 从1开始
        int theCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        int theLevel = Player.LocalPlayer.Level;
        for (int index = 1; index < theCount; index++)
        {
            //从配置中取出
            FeatureOpenReward theReward = ViSealedDB<FeatureOpenReward>.Datas[index];
            if (theReward.ConditionNodeList[0].ConditionValue > theLevel)
            {
                if (theReward.IsFeature == 0)
                {
                    continue;
                }

                // The Datas position is returned here, and the caller indexes Datas with it.
                theTagetIndex = index;
                break;
            }
        }
        return theTagetIndex;
    }

    /// <summary>
    /// Like the method above, but uses the full condition check and requires IsFeature to be
    /// exactly 1; returns the table position or 0.
    /// </summary>
    private int NotCompleteAndIsFeatureRewardMinIndex()
    {
        //未开启的  并且是功能性 的
        int theTagetIndex = 0;
        //第一项数据总计不参与显示 从1开始
        int theCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        for (int index = 1; index < theCount; index++)
        {
            //从配置中取出
            FeatureOpenReward theReward = ViSealedDB<FeatureOpenReward>.Datas[index];
            if (!IsCompleted(theReward.ConditionNodeList))
            {
                if (theReward.IsFeature != 1)
                {
                    continue;
                }
                theTagetIndex = index;
                break;
            }
        }
        return theTagetIndex;
    }

    //目前可能的三种状态
    //1：可以开启的
    //2：不符合开启条件的
    //3：有拥有的选拔奖励的（比如神将招募等）
    public void needChangeNewSystemBtnStyleInMainUI(NewSystemUIMainBtnComp theBtnInMainComp)
    {
        //优先，先判断是否有可领取的提示
        theBtnInMainComp.ShowTipsReadRot(IsAnyCompletedNotGetReward());
        //有开放功能的
        int theOpenTargetIndex = NotOpenFeatureOnlyByLvRewardMinIndex();
        // A position above 0 means some feature is still locked by level; otherwise the button
        // keeps its normal look.
        if (theOpenTargetIndex > 0)
        {
            FeatureOpenReward theReward = ViSealedDB<FeatureOpenReward>.Datas[theOpenTargetIndex];
            //是功能性的，显示功能
            if (theReward.IsFeature == 1)
            {
                // showNormal runs first and SetFutureOpenStyle then switches to the preview; if no
                // reward node matches ShowItemID the button stays normal.
                theBtnInMainComp.showNormal();
                RewardStruct rewards = theReward.RewardID;


                // With ShowItemID set, only the reward node whose ItemID equals it is previewed,
                // with its type and count; ShowItemID 0 previews icon and name without a reward.
                if (theReward.ShowItemID!=0)
                {
                    for (int i = 0; i < rewards.RewardNodeList.Length; i++)
                    {
                        var n = rewards.RewardNodeList[i];
                        if (n.ItemID==0)
                        {
                            continue;
                        }

                        if (n.ItemID==theReward.ShowItemID)
                        {
                            string theIconStr = theReward.strIconName;
                            string theName = theReward.Name;
                            int theCount = n.ItemCount;
                            GameItemType theItemType = (GameItemType)n.ItemType.Value;
                            theBtnInMainComp.SetFutureOpenStyle(theIconStr, theName, theItemType, n.ItemID, theCount, theReward);
                            break;
                        }

                        
                    }

                    

                }
                else
                {
                    string theIconStr = theReward.strIconName;
                    string theName = theReward.Name;
                    theBtnInMainComp.SetFutureOpenStyle(theIconStr, theName, GameItemType.GAME_ITEM_TYPE_ITEM, 0, 0,null);
                }
               
            }
            else
            {
                // The search only returns entries with IsFeature not 0, so this branch runs only
                // for IsFeature values other than 0 and 1.
                theBtnInMainComp.showNormal();
            }
        }
        else
        {
            theBtnInMainComp.showNormal();
        }
    }
    #endregion
    #region 一些重载的方法 
    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (_comp != null)
        {
            //卸载转圈显示的正在等待回复模块
            UIWaitingResponseWnd.CloseResponseWnd();
            // BindeAttachEventListener ends the old attachment before attaching, so repeated
            // reconnects leave a single listener.
            _comp.BindeAttachEventListener();
        }

    }
    #endregion
    #region 请求领取奖励的协议,需要等待服务器回复才能继续进行下一步的操作
    public void RequestGetNewSystemOpenedReward(uint FeatureID)
    {
        // The overlay stays up until the component gets a FeatureRewardList update for the
        // selected row's ID, or a reconnect closes it.
        UIWaitingResponseWnd.OpenResponseWnd(0f, false);
        PlayerCellInvoker.PlayerequestFeatureOpenReward(Player.LocalPlayer, FeatureID);
    }
    #endregion
}
