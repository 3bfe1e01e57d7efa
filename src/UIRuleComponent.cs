/*
 * Fills an arena rule panel with the player's rank reward and a table of rewards for ranks 1 to 5.
 * RefreshData is the entry point. It looks up child references each time, clears the personal
 * reward grid, fills it from the reward range containing the player's current arena rank, then
 * writes labels and rebuilds the rank rows. Rows are cloned from a template and tracked in
 * _rankRewardItemLists so the next refresh can destroy them. _rewardItem holds the row being
 * built, and type 2 reward icons go into that row's Grid.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIRuleComponent : MonoBehaviour 
{

    private GameObject _closeBtn;
    private GameObject _myRankRewardItem;
    private UIGrid _myRankRewardItemRoot;
    private GameObject _rankRewardItem;
    private GameObject _rewardItem;
    private GameObject _rankRewardItemRoot;
    private UILabel _myRankInfoLabel;
    private UILabel _arenaBestRankLabel;
    private UILabel _fightRuleLabel;
    private UILabel _fightRuleInfoLabel;
    private UILabel _myArenaRankLabel;
    private List<GameObject> _items = new List<GameObject>();
    private List<GameObject> _rankRewardItemLists = new List<GameObject>();
    /// <summary>
    /// Runs on every RefreshData, so onClick is reassigned rather than stacked.
    /// </summary>
    private void _InitView()
    {
        Transform panel = transform.Find("Panel/Info");

        _myRankInfoLabel = panel.Find("MyRankInfo").GetComponent<UILabel>();
        _arenaBestRankLabel = panel.Find("ArenaBestRank").GetComponent<UILabel>();
        _fightRuleLabel = panel.Find("FightRule").GetComponent<UILabel>();
        _fightRuleInfoLabel = panel.Find("FightRuleInfo").GetComponent<UILabel>();
        _myArenaRankLabel = panel.Find("ArenaRank").GetComponent<UILabel>();
        _rankRewardItem = panel.Find("Table/RankRewardItem").gameObject;
        _rankRewardItemRoot = panel.Find("Table").gameObject;
        _myRankRewardItem = transform.Find("Panel/Info/RewardItem").gameObject;
        _myRankRewardItemRoot = transform.Find("Panel/Info/Rewards").GetComponent<UIGrid>();
        _closeBtn = transform.Find("Close").gameObject;

        UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnclick;
    }

    private void _CloseBtnOnclick(GameObject go)
    {
        // Closing only deactivates the panel, so the next RefreshData reuses it.
        gameObject.SetActive(false);
    }

    public void RefreshData()
    {
        _InitView();
        // Unity's Destroy is deferred to the end of the frame. DetachChildren removes the old
        // icons from the hierarchy now, so the reposition below lays out only new ones.
        foreach (Transform tr in _myRankRewardItemRoot.GetChildList())
        {
            Destroy(tr.gameObject);
        }

        _myRankRewardItemRoot.transform.DetachChildren();

        // Type 1 sends icons to the personal reward grid.
        _GetRewardItems(Player.LocalPlayer.Property.ArenaRank.Value, 1);
        _SetLabelInfo();
    }

    private void _SetLabelInfo()
    {
        // Every full-width "。" becomes a line break, and the current rank fills the first format
        // slot.
        _myRankInfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(327).Name.Replace("。", "\n"), Player.LocalPlayer.Property.ArenaRank.Value, "");
        _arenaBestRankLabel.text = ViSealedDB<UITextStruct>.Data(328).Name;
        _myArenaRankLabel.text = Player.LocalPlayer.Property.ArenaBestRank.Value.ToString();
        _fightRuleLabel.text = ViSealedDB<UITextStruct>.Data(329).Name;
        _fightRuleInfoLabel.text = ViSealedDB<UITextStruct>.Data(330).Name.Replace("。", "\n");
        // Only Item1 and Item4 are written because 2 and 3 are skipped. Text IDs are 330+2i-1 and
        // 330+2i: i=1 gives 331 and 332, i=4 gives 337 and 338.
        for (int i = 1; i < 5; i++)
        {
            if (i == 2 || i == 3)
                continue;

            Transform item = transform.Find("Panel/Info/Table/Item" + i);
            item.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(330 + i * 2 - 1).Name;
            item.Find("Label2").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(330 + i * 2).Name.Replace("。", "\n");
        }

        // Old rows are destroyed before five fresh ones for ranks 1 to 5 are added.
        _ClearRankRewardItemLists();
        for (int i = 1; i < 6; i++)
        {
            _AddRankRewadItems(i);
        }

        _rankRewardItemRoot.GetComponent<UITable>().repositionNow = true;
        _rankRewardItemRoot.GetComponent<UITable>().Reposition();
    }

    private void _GetRewardItems(int rewardRank, int type)
    {
        HayDebug.Log("RankRewardStruct count is" + ViSealedDB<RankRewardStruct>.Datas.Count);
        // Linear scan where the first record whose RangeValue contains the rank wins. No match
        // adds no icons.
        foreach (RankRewardStruct rrs in ViSealedDB<RankRewardStruct>.Datas)
        {
            if (rrs.RangeValue.IsIn(rewardRank))
            {
                _AddRewardItems(rrs.RewardItem, type);
                break;
            }
        }
    }

    private void _AddRankRewadItems(int rank)
    {
        // _rewardItem must be set before _GetRewardItems(rank, 2), because _AddRewardItems reads
        // its Grid.
        _rewardItem = NGUITools.AddChild(_rankRewardItemRoot, _rankRewardItem);
        _rewardItem.SetActive(true);
        // Rows are named Item5 to Item9 for ranks 1 to 5.
        _rewardItem.name = string.Format("Item" + (4 + rank));
        _rewardItem.transform.Find("Rank").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.GetData(103920).Name, rank);
        _GetRewardItems(rank, 2);
        _rankRewardItemLists.Add(_rewardItem);
    }

    private void _ClearRankRewardItemLists()
    {
        if (_rankRewardItemLists.Count > 0)
        {
            foreach (GameObject go in _rankRewardItemLists)
            {
                NGUITools.Destroy(go);
            }
            _rankRewardItemLists.Clear();
        }
    }

    private void _AddRewardItems(RewardStruct rewardStruct, int type)
    {
        // A null struct returns before any reposition.
        if (rewardStruct == null)
            return;
        GameObject itemObject = null;
        UIGrid itemParent = null;

        if (type == 1)
        {
            itemObject = _myRankRewardItem;
            itemParent = _myRankRewardItemRoot;
        }
        else
        {
            itemObject = _myRankRewardItem;
            itemParent = _rewardItem.transform.Find("Grid").GetComponent<UIGrid>();
        }
        for (int j = 0; j < rewardStruct.RewardNodeList.Length; j++)
        {
            RewardStruct.RewardNode item = rewardStruct.RewardNodeList[j];
            // Only ItemType 1 nodes get icons. Each clone receives a new
            // UILevelSweepAssetComponent, initialized and then given the item ID and count.
            if (item.ItemType == 1)
            {
                GameObject go = NGUITools.AddChild(itemParent.gameObject, itemObject);
                go.SetActive(true);
                UILevelSweepAssetComponent com = go.AddComponent<UILevelSweepAssetComponent>();
                com.init();
                com.SetData(item.ItemID, item.ItemCount);
            }
        }

        itemParent.repositionNow = true;
        itemParent.Reposition();
    }
}
