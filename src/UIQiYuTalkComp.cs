/*
 * Fills an NPC talk panel with content for each NPC type. SetButtonModule lets the base set up the
 * talk buttons, then uses the same id to fetch the trigger-object and NPC-type rows and dispatches
 * on the type. Each branch decides which count labels and gold-cost groups are visible, and most
 * add reward icons to ItemGrid from a RewardStruct or a CollectStruct before repositioning the
 * grid. Several branches read the current mission's adventure data and stop early when the mission
 * has none.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIQiYuTalkComp : NPCTalkBaseComp
{
    public UILabel   LabFreeRefreshCount;
    public UILabel   LabLeftCount;
    public UIGrid    ItemGrid;
    public GameObject GoNeedGold;       //刷新按钮的元宝信息
    public UILabel   LabNeedGold;
    public GameObject GoNeedGold2;      //完成按钮的元宝信息
    public UILabel   LabNeedGold2;
    public GameObject LabAwardPre;
    private TriggerObjectStruct triggerObjectStruct;
    public UILabel   LabRefreshCount;

	public override void SetButtonModule(ulong monsterObjectID, List<TalkData> list)
	{
		base.SetButtonModule(monsterObjectID, list);
        // Kept for the collect and ask-the-way branches, which read its Note text.
        triggerObjectStruct = ViSealedDB<TriggerObjectStruct>.GetData((int)monsterObjectID);
        NPCTypeStruct npcType = ViSealedDB<NPCTypeStruct>.GetData((int)monsterObjectID);
        switch ((NPCTypeStruct.NPCType)npcType.NPCTypeID.Value)
        {
            case NPCTypeStruct.NPCType.NPC_TYPE_Collect:        //材料npc
                RefreshCollect();
                break;
            case NPCTypeStruct.NPCType.NPC_TYPE_JIANHU_SIGN:    //江湖指引路牌
                RefreshJiangHuGuideSign((int)monsterObjectID);
                break;
            case NPCTypeStruct.NPCType.NPC_TYPE_TALK:           //问路npc
                RefreshNPCFind();
                break;
            case NPCTypeStruct.NPCType.NPC_TYPE_GOLD_BOX_MASTER: //财宝掌柜
                RefreshTreasureBoxMaster();
                break;
            case NPCTypeStruct.NPCType.NPC_TYPE_FIGHT_BOSS:     //挑战王牌Npc
                RefreshChallengeNpc((int)monsterObjectID);
                break;
            case NPCTypeStruct.NPCType.NPC_TYPE_CHALLENGE_XIAKE://挑战武林侠客npc
                RefreshChallengeXiaKeNpc((int)monsterObjectID);
                break;
            // Any other NPC type falls back to the adventure mission view.
            default:
                RefreshMissionManager();
                break;
        }
	}

    /// <summary>
    /// 刷新OK
    /// </summary>
    private void RefreshMissionManager()
    {
        MissionUnit missionUnit = MissionManager.Instance.CurrentMission;
        // With no adventure data on the current mission, the labels keep whatever they already
        // held.
        if (missionUnit.QiyuStruct == null)
        {
            return;
        }
        // Shows the local adventure points over the maximum, for example （3/10）.
        LabLeftCount.text = string.Format("（{0}/{1}）", Player.LocalPlayer.Property.QiYuPoint.Value, ConstValue.QiYuPointMaxNum.Value);
        // Placed 10 units past the name label's right edge: a name at x 20 with width 120 gives x
        // 150.
        LabLeftCount.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10,
                                                           LabLeftCount.transform.localPosition.y, 0);
        // With zero or negative free refreshes, the free text is hidden and the gold refresh cost
        // is shown; otherwise the free count is shown through UI text 20039 and the cost is
        // hidden.
        if (Player.LocalPlayer.Property.QiYuRefreshCount <= 0)  //免费次数
        {
            LabFreeRefreshCount.text = string.Empty;    //不显示免费字样
            GoNeedGold.SetActive(true);                 //显示元宝图标
            LabNeedGold.text = ConstValue.QiYuRefreshCost.Value + string.Empty;
        }
        else
        {
            LabFreeRefreshCount.text = string.Format(ViSealedDB<UITextStruct>.GetData(20039).Name, Player.LocalPlayer.Property.QiYuRefreshCount.Value);
            GoNeedGold.SetActive(false);
        }
        LabAwardPre.SetActive(false);
        // In this branch the second gold group always shows the finish cost.
        GoNeedGold2.SetActive(true);
        LabNeedGold2.text = ConstValue.FinishQiyuTaskCost.Value + string.Empty;
    }

    /// <summary>
    /// 材料NPC
    /// </summary>
    private void RefreshCollect()
    {
        LabFreeRefreshCount.text = string.Empty;
        LabLeftCount.text = string.Empty;
        GoNeedGold.SetActive(false);
        GoNeedGold2.SetActive(false);
        LabAwardPre.SetActive(false);
        // The Note has two '|'-separated parts: a format string filled with the required count as
        // {0} and the item name as {1}, and a suffix appended when the player holds too few items.
        string[] congfigInfo = triggerObjectStruct.Note.Split(char.Parse("|"));

        CollectStruct collectStruct = ViSealedDB<CollectStruct>.GetData((int)Player.LocalPlayer.Property.CollectID);
        // The item to collect is chosen by the player's CollectID row and by the CollectIndex
        // position in that row's item list.
        CollectStruct.CollectItem collectItem = collectStruct.CollectItemList[(int)Player.LocalPlayer.Property.CollectIndex];
        int itemCount = LocalPlayerControler.Instance.GetItemCount(
          (uint)collectItem.ItemID, GameItemType.GAME_ITEM_TYPE_ITEM);
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(collectItem.ItemID);
        // Holding enough (for example 5 needed and 5 held) shows the reward icons; holding fewer
        // appends the second Note part instead.
        if (itemCount >= collectItem.ItemCount)
        {
            TextLabel.text = string.Format(congfigInfo[0], collectItem.ItemCount, itemStruct.Name);
            LabAwardPre.SetActive(true);
            for (int i = 0; i < collectStruct.RewardItemList.Length; i++)
            {
                CollectStruct.RewardItem item = collectStruct.RewardItemList[i];
                // Only the first icon gets true as the final argument (i == 0), and the item type
                // argument is 0 here.
                UIJudianMainWnd.CreateAwardItem(ItemGrid.gameObject, (uint)item.RewardItemID,
                                                (uint)item.RewardItemCount, 0.8f, 0.8f, 0.8f, 0, true, (i == 0));
            }
            // Reposition lays out the new icons at once, and the flag also asks the grid for a
            // later pass.
            ItemGrid.repositionNow = true;
            ItemGrid.Reposition();
        }
        else
        {
            TextLabel.text = string.Format(congfigInfo[0], collectItem.ItemCount, itemStruct.Name) + congfigInfo[1];
        }
    }

    /// <summary>
    /// 问询NPC
    /// </summary>
    private void RefreshNPCFind()
    {
        LabFreeRefreshCount.text = string.Empty;
        LabLeftCount.text = string.Empty;
        GoNeedGold.SetActive(false);
        GoNeedGold2.SetActive(false);
        LabAwardPre.SetActive(true);
        // The Note is shown as it stands; reward icons follow only if the mission has adventure
        // data.
        TextLabel.text = triggerObjectStruct.Note;
        AdventureStruct struck = MissionManager.Instance.CurrentMission.QiyuStruct;
        if (struck == null)
        {
            return;
        }
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(struck.RewardID);

        // Loops over the underlying array length and passes each node's own ItemType.
        for (int i = 0; i < rewardStruct.RewardNodeList.Array.Length; i++)
        {
            RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[i];
            UIJudianMainWnd.CreateAwardItem(ItemGrid.gameObject, (uint)rewardNode.ItemID,
                                            (uint)rewardNode.ItemCount, 0.8f, 0.8f, 0.8f, (uint)rewardNode.ItemType, true, (i == 0));

        }
        ItemGrid.repositionNow = true;
        ItemGrid.Reposition();
    }

    /// <summary>
    /// 江湖指引路牌
    /// </summary>
    private void RefreshJiangHuGuideSign(int NpcId)
    {
        LabFreeRefreshCount.text = string.Empty;
        LabLeftCount.text = string.Empty;
        GoNeedGold.SetActive(false);
        GoNeedGold2.SetActive(false);
        MissionUnit missionUnit = MissionManager.Instance.CurrentMission;
        if (missionUnit.QiyuStruct == null)
        {
            return;
        }
        // Rewards are drawn only when this sign belongs to the current adventure's NPC; otherwise
        // only the cleared labels remain.
        if (NpcId != missionUnit.QiyuStruct.NPCID)
        {
            return;
        }
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.GetData(missionUnit.QiyuStruct.RewardID);
        if (rewardStruct != null)
        {
            for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
            {
                UIJudianMainWnd.CreateAwardItem(ItemGrid.gameObject, (uint)rewardStruct.RewardNodeList[i].ItemID,
                                                (uint)rewardStruct.RewardNodeList[i].ItemCount, 0.8f, 0.8f, 0.8f, 0, true, (i == 0));
            }
            ItemGrid.repositionNow = true;
            ItemGrid.Reposition();
        }
    }


    /// <summary>
    /// 财宝掌柜
    /// </summary>
    private void RefreshTreasureBoxMaster()
    {
        MissionUnit missionUnit = MissionManager.Instance.CurrentMission;
        if (missionUnit.QiyuStruct == null)
        {
            return;
        }
        LabLeftCount.text = string.Empty;
        LabFreeRefreshCount.text = string.Empty;
        GoNeedGold.SetActive(true);
        // The gold label shows the fixed text 100 rather than a configured cost.
        LabNeedGold.text = 100 + string.Empty;
        LabAwardPre.SetActive(false);
        GoNeedGold2.SetActive(false);

    }


    /// <summary>
    /// 挑战王牌Npc
    /// </summary>
    /// <param name="NpcId"></param>
    private void RefreshChallengeNpc(int NpcId)
    {
        MissionUnit missionUnit = MissionManager.Instance.CurrentMission;
        if (missionUnit.QiyuStruct == null)
        {
            return;
        }
        LabLeftCount.text = string.Empty;
        LabFreeRefreshCount.text = string.Empty;
        GoNeedGold.SetActive(false);
        LabNeedGold.text = string.Empty;
        LabAwardPre.SetActive(true);
        GoNeedGold2.SetActive(false);

        LabRefreshCount.gameObject.SetActive(true);
        LabRefreshCount.gameObject.SetActive(false);

        int AdvantureID = 0;
        // The first adventure row whose NPCID matches wins; an id of 0 means no row matched, and
        // no rewards are drawn.
        foreach (AdventureStruct item in ViSealedDB<AdventureStruct>.Datas)
        {
            if (item == null) continue;
            if (item.NPCID == NpcId)
            {
                AdvantureID = item.DataID;
                break;
            }
        }
        if (AdvantureID != 0)
        {
            // The reward shown comes from the fight-NPC row's ShowItemID1, keyed by the
            // adventure's DataID.
            uint RewardID = (uint)ViSealedDB<AdvantureFightNpcStruct>.GetData(AdvantureID).ShowItemID1;
            RewardStruct struck = ViSealedDB<RewardStruct>.GetData(RewardID);
            for (int i = 0; i < struck.RewardNodeList.Array.Length; i++)
            {
                RewardStruct.RewardNode rewardNode = struck.RewardNodeList[i];
                // Each reward shows a count of 1, whatever count the node holds.
                UIJudianMainWnd.CreateAwardItem(ItemGrid.gameObject, (uint)rewardNode.ItemID,
                                                1, 0.8f, 0.8f, 0.8f, (uint)rewardNode.ItemType, true, (i == 0));

            }
            ItemGrid.repositionNow = true;
            ItemGrid.Reposition();
        }
    }

    /// <summary>
    /// 挑战武林侠客npc
    /// </summary>
    /// <param name="NpcId"></param>
    private void RefreshChallengeXiaKeNpc(int NpcId)
    {
        // Clears every cost and count element and draws no rewards.
        LabLeftCount.text = string.Empty;
        LabFreeRefreshCount.text = string.Empty;
        GoNeedGold.SetActive(false);
        LabNeedGold.text = string.Empty;
        LabAwardPre.SetActive(false);
        GoNeedGold2.SetActive(false);
        LabRefreshCount.gameObject.SetActive(false);
    }
}
