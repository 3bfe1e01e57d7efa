/*
 * Shows one row of a ranking list: a player's rank, name and score, plus a row of reward item
 * icons. The row is set up in steps: Init wires the name-background click, SetData fills the
 * labels and stores the player ID, and CreateReward builds the reward icons. CreateReward first
 * clears old rewards, then clones scrollPanelTemp and fills the clone's UIGrid with items from
 * CreateItemList. Clicking the name sends a detail request for the stored player.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWuLinCompetitionRankItemComponent : MonoBehaviour {

	public UISprite   RankIconSprite;
	public UILabel    RankLabel;
	public UILabel    ScoreNameLabel;
	public UILabel    ScoreLabel;
    public UILabel    NameLabel;
    public UISprite   NameBgSprite;
	public GameObject scrollPanelTemp;
	public UIDragPanelOptimise uiDragPanel;
    private ulong     PlayerID;

	/// <summary>
	/// Must run before clicks on NameBgSprite can reach OnItemClick.
	/// </summary>
	public void Init()
	{
        AddEventListener();
	}
    void AddEventListener()
    {
        UIEventListener.Get(NameBgSprite.gameObject).onClick = OnItemClick;
    }
    /// <summary>
    /// Each call replaces the row's reward panel rather than adding to it, because ClearReward runs
    /// first.
    /// </summary>
    public void CreateReward(RewardStruct RewardItem, int ScoreCount = 0)
    {
		ClearReward();
        // The clone is placed under the template's parent with the same position and scale.
        // ClearReward only finds it if that parent is the child named "Reward".
        GameObject itemInfo = (GameObject)GameObject.Instantiate(scrollPanelTemp.gameObject);
        itemInfo.name = "ScrollPanel";
		itemInfo.transform.parent = scrollPanelTemp.transform.parent;
        itemInfo.transform.localPosition = scrollPanelTemp.transform.localPosition;
        itemInfo.transform.localScale = scrollPanelTemp.transform.localScale;
		UIGrid originGrid = itemInfo.transform.Find("UIGrid").GetComponent<UIGrid>();
		// Passes true for tips, so every reward icon is created with tips on.
		List<GameObject> itemsObject = CreateItemList(originGrid.transform, RewardItem, true, ScoreCount);
        for (int i = 0; i < itemsObject.Count;i++ )
        {
			var itemObject = itemsObject[i];
			// Items are named by their order in the list, 0 to Count-1.
			itemObject.name = i.ToString();
			itemObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			itemObject.transform.localPosition = new Vector3(0,0,0);
			itemObject.SetActive(true);
        }
        itemInfo.SetActive(true);
    }
	/// <summary>
	/// Entries with a count of 0 or less, or an item ID of 0, are skipped. If ScoreCount is
	/// positive, one more icon is added at the end with the fixed item ID 18 and that count. For
	/// example, three nodes where one has count 0, with ScoreCount 50, give three icons. Each icon
	/// gets a UIDragPanelOptimiseContent linked to uiDragPanel.
	/// </summary>
	private List<GameObject> CreateItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true, int ScoreCount = 0)
	{
		List<GameObject> retItems = new List<GameObject>();
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            var item = rewardStruct.RewardNodeList[i];
			if (item.ItemCount <= 0 || item.ItemID == 0)
				continue;

			GameObject itemObject = UICommonItemHeadComponent.CreateItemGameObject(parentTransform,(GameItemType)item.ItemType.Value,item.ItemID, item.ItemCount, hasTips,true);
			var dragComponent = itemObject.AddComponent<UIDragPanelOptimiseContent>();
			dragComponent.uiDragPanelOptimise = uiDragPanel;
			retItems.Add(itemObject);
        }

		if (ScoreCount > 0)
		{
			GameObject itemObject = UICommonItemHeadComponent.CreateItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 18, ScoreCount, hasTips, true);
			var dragComponent = itemObject.AddComponent<UIDragPanelOptimiseContent>();
			dragComponent.uiDragPanelOptimise = uiDragPanel;
			retItems.Add(itemObject);
		}
			
        return retItems;
	}
	//清除奖励
    public void ClearReward()
    {
        List<GameObject> objs = new List<GameObject>();
        // Only direct children named "ScrollPanel" match. They are collected first and destroyed
        // in a second loop.
        foreach (Transform tran in this.transform.Find("Reward"))
        {
            if (tran.name == "ScrollPanel")
            {
                objs.Add(tran.gameObject);
            }
        }
        for (int i = 0; i < objs.Count; i++)
        {
            Destroy(objs[i]);
        }
    }
	/// <summary>
	/// Stores playerId for OnItemClick and turns all four name and score elements back on.
	/// ScoreNameLabel gets new text only for the today-competition and total-score types. Any other
	/// type leaves whatever text the label already had.
	/// </summary>
	public void SetData(int rank,ulong playerId,int playerscore,string playerName, UIWuLinRankWnd.GameWuLinRankTypeEnum WuLinRankType)
	{
        PlayerID = playerId;
        ScoreNameLabel.gameObject.SetActive(true);
        ScoreLabel.gameObject.SetActive(true);
        NameLabel.gameObject.SetActive(true);
        NameBgSprite.gameObject.SetActive(true);
        SetRankLabel(rank);
        ScoreLabel.text = playerscore.ToString();
        NameLabel.text = playerName;
        if (WuLinRankType == UIWuLinRankWnd.GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_COMPETITION)
        {
            ScoreNameLabel.text = ViSealedDB<UITextStruct>.Data(51146).Name;
        }
        else if(WuLinRankType == UIWuLinRankWnd.GameWuLinRankTypeEnum.GAME_RANK_TYPE_TOTAL_SCORE)
        {
            ScoreNameLabel.text = ViSealedDB<UITextStruct>.Data(51147).Name;
        }
	}

    /// <summary>
    /// Ranks below 4 show the icon sprite, scaled to 0.8 after MakePixelPerfect, and hide the
    /// number label. Higher ranks show the number as text instead.
    /// </summary>
    void SetRankLabel(int rank)
    {
        if (rank < 4)
        {
            RankIconSprite.gameObject.SetActive(true);
            RankLabel.gameObject.SetActive(false);
            RankIconSprite.spriteName = RankSpriteName(rank);
            RankIconSprite.MakePixelPerfect();
            RankIconSprite.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else
        {
            RankIconSprite.gameObject.SetActive(false);
            RankLabel.gameObject.SetActive(true);
            RankLabel.text = "" + rank;
        }
    }

    /// <summary>
    /// Only ranks 1 to 3 map to a sprite name. Any other value returns an empty name.
    /// </summary>
    string RankSpriteName(int rank)
    {
        switch (rank)
        {
            case 1:
                return "WuLinRank1";
            case 2:
                return "WuLinRank2";
            case 3:
                return "WuLinRank3";
            default:
                return string.Empty;
        }
    }

    void OnItemClick(GameObject go)
    {
        // A PlayerID of 0 means no player was set, so nothing is requested.
        if (PlayerID > 0)
        {
            List<uint> iList = new List<uint>();
            PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer, PlayerID, iList);
        }
    }

}
