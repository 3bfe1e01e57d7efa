/*
 * Shows the local player's rank, score and claim deadline, the reward for that rank, and a
 * scrolled list of other players. RefreshRankConfig (called by the window when rank data arrives)
 * and ShowPanel both refresh the own-rank label and the reward grid. The claim button is live only
 * for ranks 1 to 500 while the server time is inside the window from ranking end to prize end, and
 * GetRewardAlready greys it once PrizeState is 1. InitDragList waits 0.1s and then hands the list
 * to dragPanel, which fills each row through _OnRefreshItemCallback. A claim sends the MyRank
 * stored by RefreshRankConfig.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class TurntableScoreRewardRankPanel : MonoBehaviour
{

    public UIGridContainer RankGridContainer;
    
    public UIGrid myRewardGrid;

    public GameObject BackBtnObj;
    public GameObject GetRewardBtnObj;

    public UILabel getedLb;
    public GameObject GetRewardBtnForGrayObj;
    public UILabel MyRankLb;
    public UILabel MyScoreLb;
    public UILabel GetRewardStopTimeLb;

    public UILabel RewardTitleLb;

    public UIDragPanelOptimise dragPanel;

    public UISprite RankNotEnoughTips;
    private int MyRank;
     
    /// <summary>
    /// Both strings are read once from the UI text table when the component is created.
    /// </summary>
    string getedStr = ViSealedDB<UITextStruct>.Data(100750).Name;//"已领取";
    string isOutRank = ViSealedDB<UITextStruct>.Data(100760).Name; //"未上榜";



    void Awake()
    {
        UIEventListener.Get(BackBtnObj).onClick = BackBtnOnClick;
        UIEventListener.Get(GetRewardBtnObj).onClick = GetRankRewardBtnOnClick;
    }




    public void RefreshRankConfig(int myRank, int myScore, string endTime)
    {
        // Rank 0 means the player is not on the list.
        if (myRank == 0)
        {
            MyRankLb.text =  ViSealedDB<UITextStruct>.Data(100770).Name;//"未上榜";
        }
        else
        {
            MyRankLb.text = myRank.ToString();
        }
        MyScoreLb.text = myScore.ToString();


        //领取奖励倒计时时间
        if (!endTime.Equals(string.Empty))
        {
            string[] array = endTime.Split('-');
            if (array.Length == 4)
            {
                GetRewardStopTimeLb.text = string.Format("{0}/{1}/{2} {3}", array[0], array[1], array[2], array[3]);
            }
        }

        RefreshMyRankReward(myRank);

        // Stored after the reward grid is rebuilt. The claim button sends this value, and
        // ShowPanel does not change it.
        MyRank = myRank;

        // Rank 0 and ranks above 500 are both treated as off the list: the rank label is
        // overwritten with isOutRank and only the grey button shows.
        if (MyRank == 0 || MyRank > 500)
        {
            GetRewardBtnObj.SetActive(false);
            GetRewardBtnForGrayObj.SetActive(true);
            this.MyRankLb.text = isOutRank;
        }
        else
        {
            if (CanGetReward())
            {
                GetRewardBtnObj.SetActive(true);
                GetRewardBtnForGrayObj.SetActive(false);
            }
            else
            {
                GetRewardBtnObj.SetActive(false);
                GetRewardBtnForGrayObj.SetActive(true);
            }
        }
       
    }

    bool CanGetReward()
    {
        //是否可领取奖励
        TurntableDataProperty data = AllWndInstance.Instance.ActivityTurnTableWndInstance.TurntableData;
        string endRankTime = data.RankEndTime;
        string endPriceTime = data.PrizeEndTime;
        //当前时间
        long currentServerTime = (long)(ViTimerInstance.ServerTime / 100);
        long endOfTime = ActivityHelper.GetDateTimeTotalSeconds(endRankTime, EActivityTimeType.EATT_DATE);
        long endPriceRankTime = ActivityHelper.GetDateTimeTotalSeconds(endPriceTime, EActivityTimeType.EATT_DATE);

        // Both bounds are inclusive, so claiming is open from the moment ranking ends through the
        // prize end time.
        return currentServerTime >= endOfTime && currentServerTime <= endPriceRankTime;
    }




    public void GetRewardAlready()
    {
        int count = Player.LocalPlayer.Property.PlayerTurntableList.Count;
        if (count > 0)
        {
            // Only the first entry of the player's turntable list is read. A PrizeState of 1 marks
            // the reward as claimed; other values leave both buttons as they are.
            int getedIndex = (int)Player.LocalPlayer.Property.PlayerTurntableList[0].Property.PrizeState;
            if (getedIndex == 1)
            {
                getedLb.text = getedStr;
                GetRewardBtnObj.SetActive(false);
                GetRewardBtnForGrayObj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Holds the reward that RefreshMyRankReward last found for a rank range.
    /// </summary>
    public RewardStruct MyReward{get;private set;}

    void RefreshMyRankReward(int myRank)
    {
        if (this.myRewardGrid.transform.childCount > 0)
        {
            foreach (Transform item in myRewardGrid.transform)
            {
                Destroy(item.gameObject);
            }
        }

		// Rank 0 leaves the grid empty after clearing and does not touch MyReward.
		if (myRank == 0)
		{
			return;
		}

        List<RankRewardStruct> rankList = AllWndInstance.Instance.ActivityTurnTableWndInstance.scoreRankRewardList;
        // The first range containing the rank wins.
        foreach (var item in rankList)
        {
            //找到只有个人的结构
            if (item.RangeValue.IsIn(myRank))
            {
                MyReward = item.RewardItem;
                break;
            }
        }
        if (MyReward != null)
        {
            for (int j = 0; j < MyReward.RewardNodeList.Length; j++)
            {
                RewardStruct.RewardNode node = MyReward.RewardNodeList.Array[j];
                if (node.ItemID != 0)
                {
                    GameObject rewardItemObj = UICommonItemHeadComponent.CreateItemGameObject(myRewardGrid.transform);

                    UICommonItemHeadComponent comp = rewardItemObj.GetComponent<UICommonItemHeadComponent>();
                    comp.SetEnableTips(true);
                    comp.SetData((GameItemType)node.ItemType.Value, node.ItemID, true, -1, node.ItemCount, 0, 0);
                }
            }

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(delayReposition());
            }
        }
        else
        {
            // Logged when no reward has been found for the rank.
            Debug.LogErrorFormat("没有找到myRank{0} Reward_id是否配置正确！", myRank);
        }
    }

    IEnumerator delayReposition()
    {
        yield return new WaitForSeconds(0.1f);
        myRewardGrid.Reposition();
    }

    public void InitDragList(List<TurntableRankProperty> list)
    {
        StartCoroutine(DelayRefreshDragList(list));
        
    }

    IEnumerator DelayRefreshDragList(List<TurntableRankProperty> list)
    {
        // The 0.1s wait runs before dragPanel.Begin. A null list instead shows a notice built from
        // text 100780.
        yield return new WaitForSeconds(0.1f);
        //刷新数据
        if (list != null)
        {
            UIRankWnd.GameRankTypeEnum currentRankType = UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_TURNTABLE;
            // The rank type's enum name is passed as the string key, and each row is filled
            // through _OnRefreshItemCallback.
            dragPanel.Begin<TurntableRankProperty>(list, _OnRefreshItemCallback, 3, currentRankType.ToString(),0);
        }
        else
        {
            string tipString = ViSealedDB<UITextStruct>.Data(100780).Name; //"未获取到玩家数据";
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
    }

    void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // The zero-based index is passed through to the row, and the row adds 1 to get the
        // displayed rank.
        TurntableScoreRewardRankItem mData = go.GetComponent<TurntableScoreRewardRankItem>();
        mData.InitDragPanel(dragPanel);
        if (dataElement is TurntableRankProperty)
        {
            mData.SetData((TurntableRankProperty)dataElement,index);
        }
    }

    public void HidePanel()
    {
        this.gameObject.SetActive(false);
    }
    public void ShowPanel()
    {
        this.gameObject.SetActive(true);
        // The rank shown here comes from the component's MyRankNum, not from MyRank, which keeps
        // the value from the last RefreshRankConfig.
        myRewardGrid.Reposition();
        var comp = AllWndInstance.Instance.ActivityTurnTableWndInstance.Comp;
        int myrank = comp.MyRankNum;
        if (myrank == 0)
        {
            MyRankLb.text = ViSealedDB<UITextStruct>.Data(100790).Name;//"未上榜";
        }
        else
        {
            MyRankLb.text = myrank.ToString();
        }

        MyScoreLb.text = comp.MyScoreNum.ToString();

        RefreshMyRankReward(comp.MyRankNum);
        TopStateDisplay(myrank);
    }

    void TopStateDisplay(int myrank)
    {
        // Off-list ranks hide both claim buttons, whereas RefreshRankConfig shows the grey one for
        // the same ranks.
        if (myrank > 500 || myrank == 0)
        {
            RankNotEnoughTips.gameObject.SetActive(true);
            RewardTitleLb.gameObject.SetActive(false);
            GetRewardBtnObj.SetActive(false);
            GetRewardBtnForGrayObj.SetActive(false);
        }
        else
        {
            RankNotEnoughTips.gameObject.SetActive(false);
            RewardTitleLb.gameObject.SetActive(true);
            // For ranks 1 to 500 the button states from RefreshRankConfig stay as they are unless
            // the reward is already claimed.
            GetRewardAlready();
        }
    }

    private void BackBtnOnClick(GameObject go)
    {
        HidePanel();
    }

    void GetRankRewardBtnOnClick(GameObject go)
    {
        // Only ranks up to 500 reach this button; the rank goes as the request's 32-bit value.
        PlayerCellInvoker.PlayerRequestTurnRankReward(Player.LocalPlayer,(uint)MyRank);
    }
}
