/*
 * Builds the arena reward panel. Show fills the bottom bar's asset view and the best-rank and
 * current-rank labels, then copies the top-reward table into topRewardList. It calls
 * RefreshCollects and hands the list to dragPanel, which fills each row through
 * _OnRefreshItemCallback. RefreshCollects picks the row to scroll to, which is the last entry that
 * the best rank reaches and that is not yet in the claimed list. It also rebuilds the current-rank
 * reward icons in ItemGrid and adds a count strip per icon through SetGridesItemBG.
 * RefreshCollects must run before Begin, because the scroll position comes from its return value.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIPvpRewardComponent : BaseWinPanel {
    [HeaderAttribute("滚动视图")]
    public UIDragPanelOptimise dragPanel;

    [HeaderAttribute("历史最高排名")]
    public UILabel HighestRankLabel;

    [HeaderAttribute("当前排名")]
    public UILabel CurrentRankLabel;

    [HeaderAttribute("奖励")]
    public GameObject ItemTip;

    [HeaderAttribute("奖励图标Grid")]
    public UIGrid ItemGrid;

    [HeaderAttribute("单个奖励背景暗条")]
    public GameObject GridBlackBGTemp;

    List<ArenaTopRewardStruct> topRewardList;

    List<GameObject> gridBGList = new List<GameObject>();



    /// <summary>
    /// Scale for every icon in ItemGrid; an icon at unit scale becomes 0.7 on each axis.
    /// </summary>
    float IconRatio = 0.7f;

    public override void Show() {
        base.Show();
        List<VirtualItemID> assetIdList = new List<VirtualItemID>();
        assetIdList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);

        assetIdList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);

        assetIdList.Add(VirtualItemID.GAME_ITEM_ID_HONOUR);

        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(assetIdList);

        HighestRankLabel.text = Player.LocalPlayer.Property.ArenaBestRank.Value.ToString();
        CurrentRankLabel.text = Player.LocalPlayer.Property.ArenaRank.Value.ToString();


        topRewardList = new List<ArenaTopRewardStruct>();

        // The loop starts at 1, so Datas[0] never enters topRewardList; the table order is kept,
        // so row indices in the drag panel match list indices.
        for(int i = 1;i < ViSealedDB<ArenaTopRewardStruct>.Datas.Count;i ++) {
            topRewardList.Add(ViSealedDB<ArenaTopRewardStruct>.Datas[i]);
        }


        int currentPos = RefreshCollects();

        int maxCount = 4;
        dragPanel.Begin(
            topRewardList, 
            _OnRefreshItemCallback, 
            maxCount, 
            0.ToString(), 
            0, 
            null, 
            null, 
            null, 
            true
            );
        // Puts the open row at the bottom of a four-row view: currentPos 9 gives 9 - 4 + 1 = 6.
        // For currentPos 0 the argument passed is -3.
        dragPanel.ScrollInRange(currentPos - maxCount + 1);
    }


    /// <summary>
    /// Looks up the item's table row by ItemID and compares its m_ItemType value with the resource
    /// type.
    /// </summary>
    private bool IsResourceItem(RewardStruct.RewardNode rewardNode) {
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(rewardNode.ItemID);
        return itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_RESOURCE;
    }

    /// <summary>
    /// Returns an index into topRewardList, or 0 when no entry qualifies; 0 is also returned when
    /// entry 0 is the only match, so both cases scroll the same way.
    /// </summary>
    public int RefreshCollects() {
        Dictionary<ViStreamUInt32,ViReceiveDataDictionaryNode<ViStreamUInt32,ReceiveDataUInt8Property>>
        arenaTopRewardDict = Player.LocalPlayer.Property.ArenaTopReawardList.Array;
        int currentOpenPos = 0;
        for(int i = 0;i < topRewardList.Count;i ++) {
            ArenaTopRewardStruct topRewardStruct = topRewardList[i];
            bool isGetedReward = false;



           

            // Example: with best rank 30, an entry with ID 50 gives 30 <= 50, which is true; an
            // entry with ID 20 gives false.
            bool isBigger = (int)Player.LocalPlayer.Property.ArenaBestRank <= topRewardStruct.ID;

            // Linear scan of the claimed dictionary; the key's unsigned value is widened to long
            // before being compared with the entry ID.
            foreach(KeyValuePair<ViStreamUInt32,ViReceiveDataDictionaryNode<ViStreamUInt32,ReceiveDataUInt8Property>> pair in arenaTopRewardDict) {
                if((long)(ulong)pair.Key.Value == topRewardStruct.ID) {
                    isGetedReward = true;
                    break;
                }
            }

            // A later qualifying entry overwrites an earlier one, so the highest qualifying index
            // wins.
            if(isBigger && !isGetedReward) {
                currentOpenPos = i;
            }
        }

        // Unity's Destroy takes effect only after the current frame, so DetachChildren right after
        // empties the grid at once and childCount below counts only the new icons.
        foreach(Transform transform in ItemGrid.transform) {
            GameObject.Destroy(transform.gameObject);
        }

        ItemGrid.transform.DetachChildren();

        int rank = Player.LocalPlayer.Property.ArenaRank.Value;

        RewardStruct reward = null;



        // The first ArenaReward row whose range holds the current rank wins. If none matches,
        // reward stays null, the grid stays empty and ItemTip is hidden.
        foreach(RankRewardStruct rankReward in ViSealedDB<RankRewardStruct>.Datas) {
            if(rankReward.RewardType == RankRewardType.ArenaReward) {
                if(rankReward.RangeValue.IsIn( rank )) {
                    reward = rankReward.RewardItem;
                    break;
                }
            }
        }


        if(reward != null) {
            UICommonItemHeadComponent.createItemList(ItemGrid.transform,reward,true);
            foreach(Transform transform in ItemGrid.transform) {
                transform.gameObject.SetActive(true);
                transform.transform.localScale = new Vector3(1.0f * IconRatio,1.0f * IconRatio,1.0f * IconRatio);
            }
        }
        ItemGrid.Reposition();
        ItemTip.SetActive(ItemGrid.transform.childCount > 0);
        SetGridesItemBG();
        return currentOpenPos;

    }

    /// <summary>
    /// 设置道具背景数量
    /// </summary>
    private void SetGridesItemBG() {
        // Strips from the previous call are destroyed first. Then each icon gets a copy of
        // GridBlackBGTemp under ItemTip, placed at the template's x and the icon's y and z, and
        // labelled "x N" with the icon's Count.
        foreach(GameObject bg in gridBGList) {
            if(bg != null) {
                GameObject.Destroy(bg);
            }
        }
        gridBGList.Clear();
        if(GridBlackBGTemp != null && ItemGrid.transform.childCount > 0) {
            for(int i = 0;i < ItemGrid.transform.childCount;i++) {
                Transform trans = ItemGrid.transform.GetChild(i);
                UICommonItemHeadComponent item = trans.GetComponent<UICommonItemHeadComponent>();
                // The icon's own count label is hidden one frame later, because the strip now
                // shows the count.
                StartCoroutine(SampleCoroutine(item));
                GameObject newGameObj = Instantiate(GridBlackBGTemp) as GameObject;
                gridBGList.Add(newGameObj);
                Transform newTrans = newGameObj.transform;
                newTrans.parent = ItemTip.transform;
                newTrans.localScale = GridBlackBGTemp.transform.localScale;
                newTrans.position = new Vector3(GridBlackBGTemp.transform.position.x, trans.position.y, trans.position.z);
                newTrans.Find("Label").GetComponent<UILabel>().text = string.Format("x {0}", item.Count);
                // Copies are activated explicitly because the template itself is hidden after the
                // first build, and later calls copy from the hidden template.
                newGameObj.SetActive(true);
                if(i == ItemGrid.transform.childCount - 1) {
                    GridBlackBGTemp.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Waits one frame before hiding the label; the null check covers an icon destroyed during that
    /// frame.
    /// </summary>
    System.Collections.IEnumerator SampleCoroutine(UICommonItemHeadComponent item) {
        yield return null;
        if(item != null) {
            item.m_ItemCountLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// dataElement is one entry of topRewardList, and PvpRewardInfo draws it.
    /// </summary>
    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel,int index,GameObject go,object dataElement) {
        PvpRewardInfo info = go.GetComponent<PvpRewardInfo>();
        info.SetData(dataElement as ArenaTopRewardStruct, dragPanel);
    }

    /// <summary>
    /// Steps the parent controller back; this method also serves as the target of the window's
    /// close callback.
    /// </summary>
    public void _BackBtnOnClick(GameObject go) {
        _GetController().GetParent().Back();
    }


}
