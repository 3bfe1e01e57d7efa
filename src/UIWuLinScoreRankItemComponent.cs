/*
 * One row of a score-reward list. SetData fetches the reward for a row index from the rank
 * window's component, derives a reward state from the player's stored reward-state map and current
 * score, fills the score and progress labels, and toggles the buttons through ShowRewardState.
 * CreateReward clones a template scroll panel and fills its grid with item icons, each tied to the
 * shared drag panel; ClearReward removes earlier clones by name. DataUpdate re-derives the state
 * later and opens the reward display when the reward has just become claimed. Init must run before
 * the buttons respond, and SetData must set a reward before DataUpdate is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWuLinScoreRankItemComponent : MonoBehaviour
{
    public UILabel titleScoreText;
    public UILabel progressText;
    public GameObject getRewardBtn;
    public GameObject disableReward;
    public GameObject doneReward;
    public GameObject ForwardBtn;
    public GameObject scrollPanelTemp;
    public UIDragPanelOptimise uiDragPanel;

    /// <summary>
    /// Row position passed to the rank window component's GetScoreReward to look up this row's
    /// reward.
    /// </summary>
    private int mIndex;
    private WulinScoreRewardStruct mReward;
    /// <summary>
    /// Last state applied to this row: 1 claimed, 2 claimable, 3 score not yet reached; the value
    /// 99 only marks a missing server entry before it is resolved to 2 or 3.
    /// </summary>
    private int mRewardState;


    public void Init()
    {
        AddEventListener();
    }


    private void AddEventListener()
    {
        // Plain assignment replaces any earlier handler, so calling Init more than once does not
        // stack click handlers.
        UIEventListener.Get(getRewardBtn).onClick = _RewardOnClick;
        UIEventListener.Get(ForwardBtn).onClick = _ForwardOnClick;
    }

    private void _RewardOnClick(GameObject go)
    {
        // Only sends the claim request with the reward ID; the row's buttons change when
        // DataUpdate runs, not here.
        PlayerCellInvoker.PlayerWulinMasterScoreReward(Player.LocalPlayer, (uint)mReward.ID);
    }

    private void _ForwardOnClick(GameObject go)
    {
        int jumpType = 0;
        int jumpValue = 0;

        // Only the first loot node of the current day's detail record decides the jump target.
        uint ID = AllWndInstance.Instance.WuLinRankWndInstance.CurrentDayWulinDetailID;
        WulinMasterStruct mWulinMstStruct = ViSealedDB<WulinMasterStruct>.GetData(ID);

        jumpType = (int)mWulinMstStruct.LootNodeList[0].LootType;
        jumpValue = mWulinMstStruct.LootNodeList[0].LootValue;

        // Type 0 opens a game system, type 1 opens the play guide from the tasks window, and any
        // other type does nothing.
        if (jumpType == 0)//系统
        {
            AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(jumpValue, AllWndInstance.Instance.WuLinRankWndInstance);
        }
        else if (jumpType == 1)//玩法指引
        {
            AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSpace(jumpType, AllWndInstance.Instance.TasksWndInstance, jumpValue);
        }
        
    }



    public void CreateReward(RewardStruct RewardItem)
    {
        //先清除掉
        ClearReward();

        GameObject newScrollPanel = (GameObject)GameObject.Instantiate(scrollPanelTemp.gameObject);
        // ClearReward finds clones by this exact name under the "Reward" child, so the template's
        // parent must be that child for old panels to be removed.
        newScrollPanel.name = "ScrollPanel";
        newScrollPanel.transform.parent = scrollPanelTemp.transform.parent;
        newScrollPanel.transform.localPosition = scrollPanelTemp.transform.localPosition;
        newScrollPanel.transform.localScale = scrollPanelTemp.transform.localScale;

        // The template must contain a child named UIGrid, or the GetComponent call fails on a null
        // transform.
        UIGrid mGrid = newScrollPanel.transform.Find("UIGrid").GetComponent<UIGrid>();

        //读取静态表
        List<GameObject> itemList = CreateItemList(mGrid.transform, RewardItem);

        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject itemGo = itemList[i];
            // Items are named by their position in the returned list, so names stay 0, 1, 2… even
            // when CreateItemList skipped nodes.
            itemGo.name = i.ToString();
            itemGo.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            itemGo.transform.localPosition = new Vector3(0, 0, 0);
            itemGo.SetActive(true);
        }

        //一定在最后
        newScrollPanel.SetActive(true);
    }





    //一次性加载多个奖励
        private List<GameObject> CreateItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true)
        {
            List<GameObject> rewardItemList = new List<GameObject>();
            for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
            {
                RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[i];
                // Nodes with a count of zero or less or an item ID of 0 are skipped, so three
                // nodes with one empty give two icons.
                if (rewardNode.ItemCount <= 0 || rewardNode.ItemID == 0) continue;
                GameObject item = UICommonItemHeadComponent.CreateItemGameObject(parentTransform,
                                               (GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID,
                                               rewardNode.ItemCount, hasTips);
                // Ties each icon to the row's shared drag panel, so dragging on an icon can scroll
                // the list.
                UIDragPanelOptimiseContent uiDragPanelOptimiseContent = item.AddComponent<UIDragPanelOptimiseContent>();
                uiDragPanelOptimiseContent.uiDragPanelOptimise = uiDragPanel;


                rewardItemList.Add(item);
            }
            return rewardItemList;
        }

    public void ClearReward()
    {
        //查询是否已经有了,有的话,先清理掉
        List<GameObject> ScrollPanelList = new List<GameObject>();

        // Matches are collected first and destroyed after the loop rather than during the
        // enumeration of the children.
        foreach (Transform t in transform.Find("Reward"))
        {
            if (t.name == "ScrollPanel")
            {
                ScrollPanelList.Add(t.gameObject);
            }
        }

        for (int i = 0; i < ScrollPanelList.Count; i++)
        {
            UnityEngine.Object.Destroy(ScrollPanelList[i]);
        }
    }

    public void SetData(int index, UIWuLinRankWnd.GameWuLinRankTypeEnum WuLinRankType)
    {
        mIndex = index;
        // When no reward exists for the index, mReward becomes null and nothing else on the row is
        // changed.
        mReward = AllWndInstance.Instance.WuLinRankWndInstance.Comp.GetScoreReward(mIndex);

        if (mReward != null)
        {
            int needScore = ViSealedDB<WulinScoreRewardStruct>.GetData(mReward.ID).WulinScore;
            titleScoreText.text = string.Format(ViSealedDB<UITextStruct>.Data(51029).Name, needScore);

            ReceiveDataUInt8Property RewardStateProp;
            ViStreamUInt32 S_WulinScoreRewardID = new ViStreamUInt32((uint)mReward.ID);
            // TryGetValue leaves RewardStateProp null when the server has no entry for this reward
            // ID.
            Player.LocalPlayer.Property.WulinMasterScoreRewardList.TryGetValue(S_WulinScoreRewardID, out RewardStateProp);

            if (RewardStateProp == null)
                mRewardState = 99;
            else
                mRewardState = (int)RewardStateProp.Value;

            // A missing or zero entry is resolved by score: needing 100 with 120 points gives 2,
            // with 80 gives 3; a stored 1 stays claimed.
            if (mRewardState == 99 || mRewardState == 0)
            {
                if (Player.LocalPlayer.Property.WulinDetailScore.Value >= needScore)
                {
                    mRewardState = 2; //可以领取  
                }
                else
                { mRewardState = 3; }//不可以领取
            }

            if (WuLinRankType == UIWuLinRankWnd.GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_SCORE)
            {
                progressText.gameObject.SetActive(true);
                // Claimed and claimable rows use text 561, all others text 562; both show current
                // score and the required score.
                if (mRewardState == 1 || mRewardState == 2)
                {
                    progressText.text = string.Format(ViSealedDB<UITextStruct>.Data(561).Name,
                                                        Player.LocalPlayer.Property.WulinDetailScore.Value,
                                                        needScore);
                }
                else {
                    progressText.text = string.Format(ViSealedDB<UITextStruct>.Data(562).Name,
                                                        Player.LocalPlayer.Property.WulinDetailScore.Value,
                                                        needScore);
                }
                
            }
            else
            { 
                progressText.gameObject.SetActive(false);
            }

            ShowRewardState(mRewardState, WuLinRankType);
        }
    }

    private void ShowRewardState(int RewardState, UIWuLinRankWnd.GameWuLinRankTypeEnum WuLinRankType)
    {
        // The today-score list shows exactly one of the done mark, claim button or forward button;
        // other rank types show only the disabled mark.
        if (WuLinRankType == UIWuLinRankWnd.GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_SCORE)
        {
            switch (RewardState)
            {
                case 1://已领取
                    doneReward.SetActive(true);
                    getRewardBtn.SetActive(false);
                    ForwardBtn.SetActive(false);
                    break;
                case 2://可以领取 (显示操作按钮：可以领取)
                    doneReward.SetActive(false);
                    getRewardBtn.SetActive(true);
                    ForwardBtn.SetActive(false);
                    break;
                // Covers state 3 and any other stored value that is not 1 or 2.
                default: //操作按钮：去完成
                    doneReward.SetActive(false);
                    getRewardBtn.SetActive(false);
                    ForwardBtn.SetActive(true);
                    break;
            }

            disableReward.SetActive(false);
        }
        else 
        {
            disableReward.SetActive(true);
            doneReward.SetActive(false);
            getRewardBtn.SetActive(false);
            ForwardBtn.SetActive(false);
        }
    }
    /// <summary>
    /// Repeats SetData's state logic for the stored reward but always treats the row as a
    /// today-score row and leaves the labels unchanged.
    /// </summary>
    public void DataUpdate()
    {
        ReceiveDataUInt8Property RewardStateProp;
        ViStreamUInt32 S_WulinScoreRewardID = new ViStreamUInt32((uint)mReward.ID);
        int needScore = ViSealedDB<WulinScoreRewardStruct>.GetData(mReward.ID).WulinScore;
        Player.LocalPlayer.Property.WulinMasterScoreRewardList.TryGetValue(S_WulinScoreRewardID, out RewardStateProp);

        int RewardState = 0;
        if (RewardStateProp == null)
            RewardState = 99;
        else
            RewardState = (int)RewardStateProp.Value;

        if (RewardState == 99 || RewardState == 0)
        {
            if (Player.LocalPlayer.Property.WulinDetailScore.Value >= needScore)
            {
                RewardState = 2; //可以领取  
            }
            else { RewardState = 3; } //不可以领取
        }

        ShowRewardState(RewardState, UIWuLinRankWnd.GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_SCORE);
        // The popup appears only when the state newly becomes 1; mRewardState is updated only
        // then, so later calls while still claimed show nothing.
        if (RewardState != mRewardState && RewardState == 1)
        {         
            AllWndInstance.Instance.WuLinRankWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData((RewardStruct)mReward.WulinScoreReward, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
            mRewardState = RewardState;
        }
    }
}
