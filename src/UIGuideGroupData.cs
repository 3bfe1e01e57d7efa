/*
 * Builds one guide group as an ordered chain of guide pages, tracks which step the player is on,
 * and decides whether the group should run. Init collects the chain from the sealed database,
 * starting at the group head. SetCurrentStepId then moves the step index forward as matching pages
 * are handled, and after the last step it reports completion to UIGuideDataManager. IsActive
 * combines two checks. IsCmp compares the steps against the manager's recordList of finished page
 * IDs. CheckGuideIsActive tests the first step's trigger conditions against live player, formation
 * and window state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuideGroupData {
	
	/// <summary>
	/// Taken from the head page passed to Init. The following steps in the chain carry GroupID 0,
	/// so this is the only group ID the object holds.
	/// </summary>
	public int groupId;
    /// <summary>
    /// Caches only a positive completion result. Once IsCmp sets it, the record list is no longer
    /// consulted for this group.
    /// </summary>
    private bool _isCmp;
    private int currentStepIndex = 0;//当前进度的位置
	
	
	/// <summary>
	/// Filled by Init in chain order. Element 0 is the group head, and its trigger conditions alone
	/// decide IsActive and the nopagerecord rule in IsCmp.
	/// </summary>
	public List<GuidePageStruct> stepList = new List<GuidePageStruct>();
	
	/// <summary>
	/// Expects the group's head page. stepList is not cleared here, so a second call appends
	/// another chain after the first while the index is reset to 0.
	/// </summary>
	public void Init(GuidePageStruct guidePageStruct) {
		groupId = guidePageStruct.GroupID;
		
		//为了避免出错，统一置为0开始
        currentStepIndex = 0;
		
        stepList.Add(guidePageStruct);
			
		// Follows NextID links until a link is 0. Example: head 10 has NextID 11, page 11 has
		// GroupID 0 and NextID 12, and page 12 has GroupID 5. The result is stepList = [10, 11].
		while (guidePageStruct.NextID > 0) {
			
			
				guidePageStruct = ViSealedDB<GuidePageStruct>.Data(guidePageStruct.NextID);
				// A nonzero GroupID marks the head of another group, so that page is not taken in
				// and the chain ends before it.
				if (guidePageStruct.GroupID == 0) {
					stepList.Add(guidePageStruct);
				} else {
					break;
				}
		}
	}
	
    /// <summary>
    /// 设置当前进度的HandleID
    /// </summary>
    /// <param name="guidePage"></param>
    public void SetCurrentStepId(GuidePageStruct guidePage)
    {
        // Pages other than the current step are ignored, so handling a page out of order leaves
        // the progress unchanged.
        if (guidePage.ID == stepList[currentStepIndex].ID)
        {
            // On the last step the index stays put and the manager is told the group is done.
            // Example: with 3 steps and the index at 2, a matching page triggers CmpGuideGroup. At
            // index 1 it only moves the index to 2.
            if (currentStepIndex == stepList.Count-1)
            {
                UIGuideDataManager.Instance.CmpGuideGroup(this);
            }
            else
            {
               ++ currentStepIndex;
            }
        }
    }

    public bool IsActive()
    {
        if (this.IsCmp())
        {
            return false;
        }
        // Only the head page's conditions are evaluated. Later steps' conditions play no part in
        // whether the group is active.
        if (!CheckGuideIsActive(this.stepList[0]))
        {
            return false;
        }
        return true;
    }
	
	public GuidePageStruct ActiveGuidePage() {
		// Returns the entry whose ID equals the current step's ID. The scan always reaches at
		// least that entry itself, and if IDs repeat, the earliest match is returned.
		for (var i = 0; i < stepList.Count; i++)
        {
            var guidePage = stepList[i];
            if (guidePage.ID == stepList[currentStepIndex].ID)
            {

                return guidePage;
            }
        }
		return null;
	}
	
	//该组是否执行过
	private bool IsCmp() {
		// A false result is not cached, so each call re-reads recordList until the group finally
		// counts as completed.
		if (!_isCmp) {
			
			for (var i = 0; i < stepList.Count; i++) {
				// Any step whose ID is not in the record list means the group is unfinished.
				if (UIGuideDataManager.Instance.recordList.Contains(stepList[i].ID) == false) {
					return false;
				}
			}


            //增加对导航组第一个数据的nopagerecord这个字段的判断，既允许该导航小组数据多次触发
            var firstGuidePage = stepList[0];
            // Only the head page's conditions are searched, and only for the nopagerecord type.
            for (var i = 0; i < firstGuidePage.TriggerConditions.Length; i++)
            {
                var triggerData = firstGuidePage.TriggerConditions[i];
                GuidePageStruct.GUIDETRIGGERCONDITION triggerType = (GuidePageStruct.GUIDETRIGGERCONDITION)triggerData.TriggerType.Value;
                if (triggerType == GuidePageStruct.GUIDETRIGGERCONDITION.nopagerecord)
                {
                    // An empty parameter or an ID of 0 or below imposes nothing. A positive ID
                    // must also be recorded before the group counts as completed.
                    if (triggerData.Parameter != null && triggerData.Parameter.Length > 0)
                    {
                        int id = int.Parse(triggerData.Parameter);
                        if (id > 0)
                        {
                            if (false == UIGuideDataManager.Instance.recordList.Contains(id))
                            {
                                return false;
                            }
                        }
                    }
                    
                    // Only the first nopagerecord condition on the head page is considered.
                    break;
                }
            }

			_isCmp = true;
									
		}
		return _isCmp;
	}

    /// <summary>
    /// 判断该导航组的第一步是否有效还是无效
    /// 如果无效，则说明该组导航条件不成立
    /// </summary>
    /// <param name="guidePage"></param>
    /// <returns></returns>
    private bool CheckGuideIsActive(GuidePageStruct guidePage)
    {
		// All conditions must pass for the result to be true, and the first failing one returns
		// false. A condition type matched by no branch passes.
		for(var i = 0; i < guidePage.TriggerConditions.Length; i++){
		var condition = guidePage.TriggerConditions[i];
		
		GuidePageStruct.GUIDETRIGGERCONDITION conditionType = (GuidePageStruct.GUIDETRIGGERCONDITION)condition.TriggerType.Value;
		// A condition with an empty parameter is skipped whatever its type. This includes types
		// such as currentlevelfailed that never read the parameter.
		if(condition.Parameter == null || condition.Parameter.Length <= 0) {
			continue;
			}
		
		// Parameters are parsed with int.Parse or uint.Parse, which throw on text that is not a
		// number in the expected range.
		if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.levelpass){
			uint levelId = uint.Parse(condition.Parameter);
            if (!LocalPlayerControler.Instance.IsSpaceOpen(levelId, false))
            {
                return false;
            }
			}
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.nolevelpass) {
			uint levelId = uint.Parse(condition.Parameter);
            if (LocalPlayerControler.Instance.IsSpaceOpen(levelId, false))
            {
                return false;
            }
			}
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.teamlevel) {
			int playerLevel = int.Parse(condition.Parameter);
            // Passes when the player level is at least the parameter. Example: parameter 10 at
            // level 9 fails, and at level 10 it passes.
            if (Player.LocalPlayer.Property.Level.Value < playerLevel )
            {
                return false;
            }

			}
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.pagerecord) {
			int guidePageID = int.Parse(condition.Parameter);	
            // A page ID of 0 or below means no record is required.
            if (guidePageID > 0)
            {
                if (!UIGuideDataManager.Instance.recordList.Contains(guidePageID))
                {
                    return false;
                }
            }
		}
		
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.achievementclaimed)
        {
            uint taskId = uint.Parse(condition.Parameter);
            //ReceiveDataAchiTask是否能收取信息
            ViStreamUInt32 streamUint32 = new ViStreamUInt32(taskId);
            ReceiveDataTaskProperty taskProperty;
            bool found = Player.LocalPlayer.Property.AchieveTaskPropertyList.TryGetValue(streamUint32, out taskProperty);
            // Fails both when the task is absent from the achievement list and when its
            // IsTaskReceived flag is 0.
            if (!found || taskProperty.IsTaskReceived.Value == 0)
            {
                return false;
            }
        }
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.levelunlock){
				
			}
		//---------------点击布阵---------------
		//UIGuideDataChecker的布阵界面tip
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.noroleinformation){//没有英雄布阵
			int roleId = int.Parse(condition.Parameter);
			// The formation is read for the queue ID currently set on the formation window. Role
			// IDs are matched against the dictionary's values, not its keys.
			var GroupData = Assets.Script.Game.BattleFormationManager.Instance.FormationDic(AllWndInstance.Instance.FormationWndInstance.IBattleQueueID);
			if(GroupData.ContainsValue(roleId)){
				return false;
				}
			}
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.roleinformlist){//在布阵行列有该英雄
			int roleId = int.Parse(condition.Parameter);
			var GroupData = Assets.Script.Game.BattleFormationManager.Instance.FormationDic(AllWndInstance.Instance.FormationWndInstance.IBattleQueueID);
			if(!GroupData.ContainsValue(roleId)){
				return false;
				}
			}
		else if(conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.maxformationnum){
			int roleNum = int.Parse(condition.Parameter);
			var GroupData = Assets.Script.Game.BattleFormationManager.Instance.FormationDic(AllWndInstance.Instance.FormationWndInstance.IBattleQueueID);
			// Fails when the formation holds more entries than the parameter. Example: parameter 3
			// with 4 entries fails, and exactly 3 entries passes.
			if(GroupData.Count > roleNum){
				return false;
			}
		}
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.servantpossessequip)
        {
            //判断该槽位装备是不是有装备
            int slot = int.Parse(condition.Parameter);

			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1001);
            // The parameter is a 1-based slot, so slot 1 reads HeroEquipList[0]. An empty slot is
            // either null or has EquipID 0.
            var equip = value.HeroEquipList[slot - 1];
            if (equip == null || equip.EquipID == 0)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.noservantpossessequip) {
            //判断该槽位装备是不是有装备
            int slot = int.Parse(condition.Parameter);

			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1001);
            var equip = value.HeroEquipList[slot - 1];
            if (equip != null && equip.EquipID > 0)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.longxiaoyunpossessequip)
        {
            //判断该槽位装备是不是有装备
            int slot = int.Parse(condition.Parameter);

			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1003);
            // Unlike the 1001 branches above, this one fails when the servant with template 1003
            // is not found.
            if (value == null)
            {
                return false;
            }
            var equip = value.HeroEquipList[slot - 1];
            if (equip == null || equip.EquipID == 0)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.linshiyinpossessequip)
        {
            //判断该槽位装备是不是有装备
            int slot = int.Parse(condition.Parameter);

			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1011);
            if (value == null)
            {
                return false;
            }
            var equip = value.HeroEquipList[slot - 1];
            if (equip == null || equip.EquipID == 0)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.servantexist)
        {
            int roleId = int.Parse(condition.Parameter);
            bool bfind = false;
            // Linear search over the player's servants by template ID. The condition passes only
            // if a match is found.
            for (int j = 0; j < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++j)
            {
                if (roleId == Player.LocalPlayer.Property.ServantInPlayerPropertyList[j].Property.TemplateID.Value)
                {
                    bfind = true;
                    break;
                }
            }
            if (!bfind)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.noserantexist)
        {
            int roleId = int.Parse(condition.Parameter);
            bool bfind = false;
            for (int j = 0; j < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++j)
            {
                if (roleId == Player.LocalPlayer.Property.ServantInPlayerPropertyList[j].Property.TemplateID.Value)
                {
                    bfind = true;
                    break;
                }
            }
            // Inverse of servantexist: any servant with the given template ID makes the condition
            // fail.
            if (bfind)
            {
                return false;
            }
        }
		
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.relationlevel)
        {
            var intimaterelationshipID = int.Parse(condition.Parameter);
            // Passes when the intimacy level of the friend returned for ID 1 is at least the
            // parameter.
            if (LocalPlayerControler.Instance.GetFriendByid(1).IntimateLevel < intimaterelationshipID)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.serverevent)
        {
        }
		
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.teamlevelequal) {
			int playerLevel = int.Parse(condition.Parameter);
            if (Player.LocalPlayer.Property.Level.Value != playerLevel)
            {
                return false;
            }
		}
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.currentlevelfailed)
        {
            // Ignores the parameter and fails whenever the last challenge settled as a success.
            if(cGameChiefDispatcher.ChallengeSellteIsSuccess){
				return false;
			}
        }
		
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.lixunhuanstarlessequal){
			int lvl = int.Parse(condition.Parameter);
			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1001);
            // Passes only if the servant exists and its star value is at most the parameter.
            // Example: parameter 2 with 3 stars fails, and 2 stars passes.
            if (value == null || value.HeroStar.Value > lvl)
            {
                return false;
            }
			
			 	}
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.linlinlinstarlessequal)
        {
            int lvl = int.Parse(condition.Parameter);
			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1027);
            if (value == null || value.HeroStar.Value > lvl)
            {
                return false;
            }
			
			
			
			 	}
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.longxiaoyunstarlessequal){
			int lvl = int.Parse(condition.Parameter);
			ReceiveDataServantInPlayerProperty value = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1003);	
			if(value == null || value.HeroStar.Value > lvl){
				return false;
			}	
		
		}
		
		
       else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.equipagecurrentequipqualitymorethan)
        {
            // The equipment window must be open, because the slot and servant being inspected come
            // from its component.
            if (!AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen())
            {
                return false;
            }
            int quality = int.Parse(condition.Parameter);

            uint equipTemplateId = AllWndInstance.Instance.UIServantEquipMainInstance.Comp.servantInPlayerProperty.HeroEquipList[AllWndInstance.Instance.UIServantEquipMainInstance.Comp.EquipSlot - 1].TemplateID.Value;

            EquipStruct equipStaic = ViSealedDB<EquipStruct>.Data(equipTemplateId);
            // The rank must be strictly above the parameter. Example: parameter 3 with rank 3
            // fails, and rank 4 passes.
            if (equipStaic.EquipRankValue <= quality)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.equipagecurrentequipstarlessthan)
        {
            if (!AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen())
            {
                return false;
            }
            int star = int.Parse(condition.Parameter);
            var dataEquip = AllWndInstance.Instance.UIServantEquipMainInstance.Comp.servantInPlayerProperty.HeroEquipList[AllWndInstance.Instance.UIServantEquipMainInstance.Comp.EquipSlot - 1];
            // Passes only when the equipment in the window's current slot has fewer stars than the
            // parameter.
            if (dataEquip.StarLevel >= star)
            {
                return false;
            }
        }
        else if (conditionType == GuidePageStruct.GUIDETRIGGERCONDITION.nopagerecord) {
            if (condition.Parameter != null && condition.Parameter.Length > 0)
            {
                int id = int.Parse(condition.Parameter);
                if (id > 0)
                {
                    // Inverse of pagerecord: fails once the given positive page ID has been
                    // recorded.
                    if (true == UIGuideDataManager.Instance.recordList.Contains(id))
                    {
                        return false;
                    }
                }

            }
		}
		
		}
		
		// Reached when no condition failed, including when the head page has no conditions at all.
		return true;
	}
	
	
	
	
}
