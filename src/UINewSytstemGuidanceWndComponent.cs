/********
 * 功能开启（开服基金）系统
 ******/

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UINewSytstemGuidanceWndComponent : BaseWinPanel
{
    public Transform SelectedFrameTrans;
    public UILabel ItemTitleLb;
    public UILabel ItemRewardsTitleLb;
    public UIGrid ItemRewardGrid;
    public UILabel ConditionTitleLb;
    public UILabel ConditionContentLb;


    //滚动列表
    public UIDragPanelOptimise dragPanel;

    public UIGridContainer GridContainer;

    public NewSystemGuideItem ItemPrefab;

    /// <summary>
    /// Row last clicked; used to match claim-list updates and to replay the click after a claim.
    /// </summary>
    public NewSystemGuideItem CurrSelectedGuideItem;

    /// <summary>
    /// ID of the selected record; rows compare against it in UpdateSelectedView.
    /// </summary>
    public int CurrSelectedGuideItemId;

    /// <summary>
    /// Set only by DelayClickItem so the replayed click after a claim skips the reward popup once;
    /// OnItemClick clears it when it is used.
    /// </summary>
    private bool NotNeedShowRewardDetail;

    /// <summary>
    /// Table entries from position 1 onward, sorted by indexForRank; Init appends to it.
    /// </summary>
    private List<FeatureOpenReward> ItemsList = new List<FeatureOpenReward>();
    /// <summary>
    /// A single callback handle, so End detaches the previous attachment before a new Attach.
    /// </summary>
    private ViCallback<ViStreamUInt32, ReceiveDataInt8Property> _FeatureRewardListUpdateCallBack = new ViCallback<ViStreamUInt32, ReceiveDataInt8Property>();

    /// <summary>
    /// Kept in step with rewardInfoList: the created reward icons and the reward nodes they show;
    /// entry 0 of the node list drives the title progress.
    /// </summary>
    private List<GameObject> rewardObjList = new List<GameObject>();
    private List<RewardStruct.RewardNode> rewardInfoList = new List<RewardStruct.RewardNode>();


    #region 通常的方法内容
    public override void AddReference()
    {
        base.AddReference();
        // Replaces the touch-count source so any number of touches reports as 1.
        UICamera.GetInputTouchCount = () =>
        {
            if (Input.touchCount >= 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        };
        ItemRewardsTitleLb.text = ViSealedDB<UITextStruct>.GetData(5001).Name;
        ConditionTitleLb.text = ViSealedDB<UITextStruct>.GetData(5002).Name;
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        // Paired with the End in RemoveEventListener; BindeAttachEventListener redoes the pair
        // after a reconnect.
        Player.LocalPlayer.Property.FeatureRewardList.UpdateArrayCallbackList.Attach(_FeatureRewardListUpdateCallBack, OnFeatureRewardListCallback);
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _FeatureRewardListUpdateCallBack.End();
    }
    /// <summary>
    /// 将服务器赋值动作监测到的内容（FeatureRewardList消息作为判断）绑定到适用的更新方法
    /// </summary>
    public void BindeAttachEventListener()
    {
        // Ending first keeps a single attachment when this runs again.
        _FeatureRewardListUpdateCallBack.End();
        Player.LocalPlayer.Property.FeatureRewardList.UpdateArrayCallbackList.Attach(_FeatureRewardListUpdateCallBack, OnFeatureRewardListCallback);
    }

    void OnFeatureRewardListCallback(uint eventID, ViStreamUInt32 key, ReceiveDataInt8Property node)
    {

        // Updates for other IDs, or before any row was clicked, are ignored and leave the waiting
        // overlay open.
        if (CurrSelectedGuideItem != null)
        {
            //需要判断当前的项数据是不是和 之前传过来的数据是同一项 ，然后对同一项数据进行刷新
            if (CurrSelectedGuideItem.mStruct.ID == key.Value)
            {
                //让选中的文本刷新发生变化
                CurrSelectedGuideItem.refreshData();

                //开始延迟执行方法 等待一帧执行点击
                StartCoroutine(DelayClickItem());
                //刷新之后关闭调用的模块
                //需要卸载或者关闭转圈显示的正在等待回复模块
                UIWaitingResponseWnd.CloseResponseWnd();
            }
        }

    }

    private IEnumerator DelayClickItem()
    {
        yield return null;
        NotNeedShowRewardDetail = true;
        OnItemClick(CurrSelectedGuideItem, CurrSelectedGuideItem.mStruct);
    }
    #endregion
    #region 进入的初始化方法
    /// <summary>
    /// Table must hold at least two entries, since entry 1's rewards are shown directly before any
    /// row is clicked; the list itself fills after a 0.1 second delay.
    /// </summary>
    public void Init()
    {
        int theCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        for (int index = 0; index < theCount; index++)
        {
            //需要从数据库取出对应的第几项数据，判断是否激活，等级判断，激活或者未激活请求奖励方式。
            FeatureOpenReward data = ViSealedDB<FeatureOpenReward>.Datas[index];
            if (index > 0)
            {
                  ItemsList.Add(data);
            }
        }
        //以indexForRank为基准排序
        ItemsList.Sort(new NewSystemGuideItemListComparer());

        StartCoroutine(DelayRefreshNewSystemList(ItemsList));

        RefreshCurrRewards((int)ViSealedDB<FeatureOpenReward>.Datas[1].RewardID);

       
    }

    private IEnumerator DelayRefreshNewSystemList(List<FeatureOpenReward> list)
    {
        yield return new WaitForSeconds(0.1f);
        if (list != null)
        {
            string currentType = "NewSystemGuide";
            dragPanel.Begin(list, _OnRefreshNewSystemOpenItemCallback, 7, currentType);
        }

        
        var theWholeCount = ViSealedDB<FeatureOpenReward>.Datas.Count;
        //服务器目标所处的位置 
        var theTargetIndex = AllWndInstance.Instance.UINewSystemGuidanceWndInstance.NotGetRewardMinIndex();
        //是否靠近滚动栏底部
        bool isNearEnd = (theWholeCount - theTargetIndex) < 4;
        if (theTargetIndex != -1 && !isNearEnd)
        {
            theTargetIndex -= 3;
        }
        else if (theTargetIndex != -1 && isNearEnd)
        {
            theTargetIndex = theWholeCount - 7;
        }
        else
        {
            
            theTargetIndex = AllWndInstance.Instance.UINewSystemGuidanceWndInstance.NotCompletedRewardMinIndex();
            if (theTargetIndex != 0)
            {
                theTargetIndex -= 3;
            }
            else
            {
                theTargetIndex = -1;
            }
        }
        dragPanel.ForceScroll(theTargetIndex);

        yield return new WaitForSeconds(0.46f);
    }

    private void _OnRefreshNewSystemOpenItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        NewSystemGuideItem item = go.GetComponent<NewSystemGuideItem>();
        // init is called before SetData so the row's click handler finds this component.
        item.init(this);
        if (dataElement is FeatureOpenReward)
        {
            item.SetData((FeatureOpenReward)dataElement, index);
        }
    }
    #endregion
    #region 点击对应样式的文本显示的内容情况
    public void OnItemClick(NewSystemGuideItem item, FeatureOpenReward data)
    {
        // Selection and the bottom panel are updated before the branch, so both paths leave the
        // clicked row selected.
        CurrSelectedGuideItem = item;
        CurrSelectedGuideItemId = item.mStruct.ID;
        RefreshBottom(data.Name, item.ConditionStr);
        RefreshCurrRewards((int)data.RewardID);

        //可领取时直接请求领取，否则弹出奖励详情
        if (item.isGeted == false && item.isCompleted == true)
        {
            AllWndInstance.Instance.UINewSystemGuidanceWndInstance.RequestGetNewSystemOpenedReward((uint)data.ID);
        }
        else
        {
            // Only the replay after a claim sets this flag; it hides the claim effect and consumes
            // the flag without opening the popup.
            if (NotNeedShowRewardDetail)
            {
                item.hideEffect();
                NotNeedShowRewardDetail = false;
                return;
            }
            bool isGetedAndCompleted = item.isGeted && item.isCompleted;
            // Popup state 2 when unlocked and claimed, 0 for every other case reaching here,
            // locked ones included.
            int theRewardState = isGetedAndCompleted ? 2 : 0;
            ArrayList theParams = new ArrayList();
            theParams.Add(data.Name);
            AllWndInstance.Instance.UIUnionTechWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD);
            AllWndInstance.Instance.LevelRewardWndInstance.SetData(UILevelRewardWnd.RewardWndType.REWARD_NEWSYSTEM_OPEN, theRewardState, CurrRewardsInfo, null, theParams);
        }
    }

    public void RefreshBottom(string name, string content)
    {
        ConditionContentLb.text = content;
    }

    /// <summary>
    /// 修改当前选中框的位置
    /// </summary>
    /// <param name="parentT"></param>
    public void SetCurrSelectedFrame(Transform parentT)
    {
        if (SelectedFrameTrans!=null)
        {
            SelectedFrameTrans.parent = parentT; 
        }
        if (SelectedFrameTrans.gameObject.activeInHierarchy==false)
        {
            SelectedFrameTrans.gameObject.SetActive(true);
        }
        // Zeroed after reparenting so the frame centers on its new parent.
        SelectedFrameTrans.localPosition= Vector3.zero;
    }

     #endregion

    #region 初始化或者点击时，需要刷新当前的奖励图标
    /// <summary>
    /// DestroyImmediate removes old icons at once, before new ones are added and the grid is
    /// repositioned in the same call.
    /// </summary>
    private void ClearRewardList()
    {
        for (int i = 0; i < rewardObjList.Count; i++)
        {
            DestroyImmediate(rewardObjList[i]);
        }
        rewardObjList.Clear();
        rewardInfoList.Clear();
    }

    /// <summary>
    ///刷新当前对应的奖励图标
    /// </summary>
    /// <param name="rewardId"></param>
    public void RefreshCurrRewards(int rewardId)
    {
        // When GetData gives null, the previous icons and title are left as they were.
        CurrRewardsInfo = ViSealedDB<RewardStruct>.GetData(rewardId);
        if (CurrRewardsInfo != null)
        {
            ClearRewardList();
            for (int i = 0; i < CurrRewardsInfo.RewardNodeList.Length; i++)
            {
                var n = CurrRewardsInfo.RewardNodeList.Array[i];
                // Nodes with ItemID 0 are skipped, so rewardInfoList holds only real items in
                // table order.
                if (n.ItemID != 0)
                {
                    //为该奖励列表部分赋值
                    GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(ItemRewardGrid.transform);
                    UICommonItemHeadComponent itemComp = obj.GetComponent<UICommonItemHeadComponent>();
                    itemComp.SetEnableTips(true);
                    itemComp.SetData((GameItemType)n.ItemType.Value, n.ItemID, true, -1, n.ItemCount, 0, 0);
                    rewardObjList.Add(obj);
                    rewardInfoList.Add(n);
                }
            }

            // Reposition runs only while active; an inactive grid keeps the new icons unarranged.
            if (gameObject.activeInHierarchy)
            {
                ItemRewardGrid.Reposition();
            }

            showHeroChipsProgressInTitle();
        }
    }

    public RewardStruct CurrRewardsInfo { get; private set; }
    #endregion

    #region 是英雄碎片时，显示当前点击碎片的进度。

    /// <summary>
    /// Treats the first reward item as a hero chip: it finds the hero that chip composes into,
    /// counts owned chips and shows count/needed. Needed is the unlock cost when the hero is not
    /// owned, otherwise the cost for the current star; 12 owned of 30 needed shows "12/30".
    /// </summary>
    private void showHeroChipsProgressInTitle()
    {
        if (rewardInfoList.Count==0)
        {
            return;
        }
        var chipItemstru = ViSealedDB<ItemStruct>.Data(rewardInfoList[0].ItemID);
        var heroStru = ViSealedDB<HeroStruct>.Data(chipItemstru.m_ComposeID);
        int curCount = LocalPlayerControler.Instance.GetItemCount((uint)heroStru.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
        ReceiveDataServantInPlayerProperty theCheckServantInPlayerData = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStru.ID);
        //没有拥有该神将，显示当前碎片数量.获取需要的碎片总数，目标为解锁神将
        if (theCheckServantInPlayerData == null)
        {
            // Star 0 is passed because an unowned hero has no star value yet.
            int maxCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStru.ID, 0);
            string showStr = curCount + "/" + maxCount;
            ItemTitleLb.text = string.Format(_GetTextName(5003), chipItemstru.Name + _GetTextName(1528), showStr);
        }
        else
        {
            //如果已满星则显示为MAX
            int maxCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStru.ID, theCheckServantInPlayerData.HeroStar.Value);

            if (maxCount==0)
            {
                ItemTitleLb.text = _GetTextName(319);

            }
            else
            {
                string showStr = curCount + "/" + maxCount;
                ItemTitleLb.text = string.Format(_GetTextName(5003), chipItemstru.Name + _GetTextName(1528), showStr);
            }
          
        }
    }


#endregion
    public void _BackBtnOnClick(GameObject go)
    {
        // The bottom bar's close callback also lands here, so both back paths go through the
        // parent controller.
        if (_GetController() != null)
        {
            ViewController parent = _GetController().GetParent();
            if (parent != null)
            {
                parent.Back();
            }
        }
    }
}
