/*
 * Evaluates condition nodes, each a ConditonExType with two int parameters, against the local
 * player's state, and builds their display text. GetConditionEnoughOrNot handles VIP and
 * star-count conditions for sweeping, and GetConditionValue handles conditions on a friendship
 * pair of two heroes. GetConditionText formats one line per condition, with bracket tags that
 * differ for met and unmet. The check methods can open the resident notice window and show a
 * failure text before returning false. All user text comes from ViSealedDB<UITextStruct> entries
 * looked up by numeric id.
 */
using UnityEngine;

/// <summary>
/// 所有的计算友情度信物的公式的入口
/// role is here to uniform fragment's interface,to help fragment package interface works normal
/// </summary>
class FriendConditionMgr{

	//======================================static method ===========================================//
	public static string GetConditionNotEnough(int conditionType)
	{
		// Takes the raw int value of a ConditonExType. Only the three sweep star types map to a
		// text entry, and every other value returns null.
		switch (conditionType)
		{
			case (int)ConditonExType.CONDITION_SWEEP_STORE_STAR_COUNT :
				{
					return ViSealedDB<UITextStruct>.Data(50007).Name;
				}
			case (int)ConditonExType.CONDITION_SWEEP_STAR_COUNT:
				{
					return ViSealedDB<UITextStruct>.Data(50008).Name;
				}
			case (int)ConditonExType.CONDITION_SWEEP_ACTIVITY_STAR_COUNT:
				{
					return ViSealedDB<UITextStruct>.Data(50009).Name;
				}
			default:
				{
					return null;
				}
		}
	}

    /// <summary>
    /// Returns false only when a listed check fails. It returns true for CONDITION_TYPE_NONE, for a
    /// passing check, and for any type without a case, because unmatched types fall through to the
    /// final return true. With ShowMessage set, a failure first shows a notice or switches the
    /// level info window to its VIP tip.
    /// </summary>
    public static bool GetConditionEnoughOrNot(ConditonExNode conditionNode,  bool ShowMessage = false,int spaceID = -1)
    {
		ConditonExType conditionType = (ConditonExType)conditionNode.ConditionType.Value;
		int p1 = conditionNode.ConditonParamter1;
		int p2 = conditionNode.ConditonParamter2;

        // A positive spaceID replaces p1 for the three star-count types, so one node can be
        // checked against the space the caller passes; e.g. node p1 5 with spaceID 12 checks with
        // 12.
        if (spaceID > 0)
        {
            //如果是这三种
			if (conditionType == ConditonExType.CONDITION_SWEEP_ACTIVITY_STAR_COUNT ||
				conditionType == ConditonExType.CONDITION_SWEEP_STAR_COUNT||
				conditionType == ConditonExType.CONDITION_SWEEP_STORE_STAR_COUNT)
            {
                //修正p1 为传入的关卡Id
                p1 = spaceID;
            }
        }

        switch (conditionType)
        {
            case ConditonExType.CONDITION_TYPE_NONE:
                {
                    return true;
                }
            case ConditonExType.CONDITION_SWEEP_VIP_LEVEL:
                {
                    // Fails when the VIP level is below p1. The tip is shown only if the level
                    // info window's component exists, and false is returned either way.
                    if (Player.LocalPlayer.Property.VIPLevel.Value < p1)
                    {
						if(ShowMessage && AllWndInstance.Instance.LevelInfoWndInstance.Comp != null)
						{
							AllWndInstance.Instance.LevelInfoWndInstance.Comp.SwitchToVipTip(p1);
						}
                        return false;
                    }
                }
                break;
            case ConditonExType.CONDITION_SWEEP_STAR_COUNT:
                {
					ViStreamUInt32 uIp1 = new ViStreamUInt32((uint)p1);
					ReceiveDataSpaceProperty rdd = new ReceiveDataSpaceProperty();
					if(Player.LocalPlayer.Property.SpaceRecordList.TryGetValue(uIp1,out rdd))
					{
						// With a record, the check fails when its Star is below p2; e.g. Star 2
						// against p2 3 fails, and Star 3 passes.
						if((int)(rdd.Star) < p2)
						{
							if(ShowMessage)
							{
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,string.Format(ViSealedDB<UITextStruct>.Data(1293).Name, p2));
							}
							return false;
						}
					}
					else
					{
						// Without a record, the check passes only when p2 is 0 or less.
						if(p2 > 0)
						{
							if(ShowMessage)
							{
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(50001).Name);
							}
							return false;
						}
					}


                    break;
                }
            case ConditonExType.CONDITION_SWEEP_ACTIVITY_STAR_COUNT:
                {
					ViStreamUInt32 uIp1 = new ViStreamUInt32((uint)p1);
					ReceiveDataUInt32Property rdd = new ReceiveDataUInt32Property();
					// Works like the space star check but reads the activity record list, whose
					// value is compared directly with p2. Both failure paths show the same text.
					if(Player.LocalPlayer.Property.ActivitySpaceRecordList.TryGetValue(uIp1,out rdd))
					{
						if(rdd.Value < p2)
						{
							if(ShowMessage)
							{
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(50010).Name);
							}
							return false;
						}



					}
					else if(p2 > 0)
					{
						if(ShowMessage)
						{
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(50010).Name);
						}
						return false;
					}

                    break;
                }
            case ConditonExType.CONDITION_SWEEP_STORE_STAR_COUNT:
                {
                    // Here p1, possibly replaced by spaceID, selects the friend by id, and p2
                    // indexes its StoreSpaceStarList; 3 or more stars there passes.
                    FriendshipProperty friendProperty = LocalPlayerControler.Instance.GetFriendByid(p1);
                    if (friendProperty.StoreSpaceStarList[p2] >= 3)
                    {
                        return true;
                    }
					if(ShowMessage)
					{
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(50011).Name);
					}
                    return false;
                }
        }
        // Reached by passing checks whose case breaks and by types with no case.
        return true;
    }

	/// <summary>
	/// Unlike GetConditionEnoughOrNot, failed checks and types without a case return false here.
	/// showMessage defaults to true, so failures show a notice unless the caller disables it.
	/// </summary>
	public static bool GetConditionValue(ConditonExNode conditionNode, FriendshipStruct friendStruct, bool showMessage = true)
    {
		ConditonExType conditionType = (ConditonExType)conditionNode.ConditionType.Value;
		int p1 = conditionNode.ConditonParamter1;
		int p2 = conditionNode.ConditonParamter2;

		// Both heroes are looked up before the switch, so FriendHeroNodeList needs at least two
		// entries for every type, CONDITION_TYPE_NONE included. The star and rank checks test the
		// lookups for null.
		ReceiveDataServantInPlayerProperty propertyLeft = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(friendStruct.FriendHeroNodeList[0].FriendHero.Data.ID);
		ReceiveDataServantInPlayerProperty propertyRight = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(friendStruct.FriendHeroNodeList[1].FriendHero.Data.ID);


        switch (conditionType)
        {
        case ConditonExType.CONDITION_TYPE_NONE:
                {
                    return true;
                }
        case ConditonExType.CONDITION_TYPE_INTIMATE_LEVEL:
                {
					// Intimacy is read from the friend record for this pair's ID and must reach
					// p1.
					if(LocalPlayerControler.Instance.GetFriendByid(friendStruct.ID).IntimateLevel >= p1)
					{
						return true;
					}

		            if(showMessage)
		            {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1102).Name);
		            }

					break;

                }
        case ConditonExType.CONDITION_TYPE_HERO_STAR:
                {
					// p1 is the left hero's minimum and p2 the right hero's; e.g. p1 3 and p2 2
					// pass with stars 3 and 4 but fail with 2 and 4. A missing hero fails.
					if( propertyLeft != null && 
						propertyLeft.HeroStar >= p1&&
						propertyRight != null && 
						propertyRight.HeroStar >= p2)
					{
						return true;
					}

					if(showMessage)
					{
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1101).Name);
					}
					break;
                }
        case ConditonExType.CONDITION_TYPE_HERO_RANK:
                {
					if(	propertyLeft != null && 
						propertyLeft.HeroRank >= p1 &&
						propertyRight != null && 
						propertyRight.HeroRank >= p2)

					{
						return true;
					}
					if(showMessage)
					{
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1103).Name);
					}
					break;
                }
        case ConditonExType.CONDITION_TYPE_FIGHT_POWER:
                {
					// Compares the player's own fight power, not the pair's, with p1.
					if(Player.LocalPlayer.Property.FightPower.Value >= p1)
					{
						return true;
					}
					if(showMessage)
					{
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(50012).Name);
					}


					break;
                }
		case ConditonExType.CONDITION_SWEEP_STORE_STAR_COUNT:
				{
				    // The friend comes from friendStruct.ID and p1 is unused; p2 indexes the star
				    // list.
				    FriendshipProperty friendProperty = LocalPlayerControler.Instance.GetFriendByid(friendStruct.ID);
				    if (friendProperty.StoreSpaceStarList[p2] >= 3)
				    {
				        return true;
				    }
					if(showMessage)
					{
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(50011).Name);
					}
				    break;
				}
		case ConditonExType.CONDITION_TYPE_COST_ITEM:
			{
				// Passes when the player holds at least p2 items of id p1; e.g. p2 5 passes with 5
				// held.
				if(p2 <= LocalPlayerControler.Instance.GetItemCount((uint)p1, GameItemType.GAME_ITEM_TYPE_ITEM))
				{
					return true;
				}

				if(showMessage)
				{
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104020).Name);
				}

				break;
			}
		case ConditonExType.CONDITION_TYPE_HERO_EQUIP:
				{
					// Equipment conditions pass without any check.
					return true;
				}


        }

		
        // Failed checks break to here after any notice, as do types with no case.
        return false;
    }


	/// <summary>
	/// Handles four condition types and returns null for any other. When a condition is met, the
	/// format gets one tag, p1 and two empty strings. Otherwise it gets tags around p1, so the text
	/// entry must read sensibly in both layouts.
	/// </summary>
	public static string GetConditionText(ViEnum32<ConditonExType> condition, int p1,int p2,FriendshipStruct shipStruct = null)
	{
        // Both properties start as new objects, but without a shipStruct every case still takes
        // its unmet branch, because shipStruct is tested first.
        ReceiveDataServantInPlayerProperty propertyLeft = new ReceiveDataServantInPlayerProperty();
        ReceiveDataServantInPlayerProperty propertyRight = new ReceiveDataServantInPlayerProperty();

        if (shipStruct != null)
        {
            propertyLeft = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(shipStruct.FriendHeroNodeList[0].FriendHero.Data.ID);
            propertyRight = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(shipStruct.FriendHeroNodeList[1].FriendHero.Data.ID);
        }
		switch(condition.Value)
		{
			case (ushort)ConditonExType.CONDITION_TYPE_HERO_STAR:
			 {
                if (shipStruct != null && propertyLeft != null && 
			        propertyRight != null)
                {
        				// Unlike GetConditionValue, both heroes are compared with p1 here; no case
        				// uses p2.
        				if( propertyLeft.HeroStar.Value >= p1 && 
        					propertyRight.HeroStar.Value >= p1 )
        				{
                    
        					return string.Format(ViSealedDB<UITextStruct>.Data(1108).Name,
        						"[00ff00]",p1.ToString(),string.Empty,string.Empty);
                   
        				}
        				else
        				{
        					// In the unmet form p1 becomes format argument {2}, between tags in
        					// {1} and {3}, instead of {1} as in the met form.
        					return string.Format(ViSealedDB<UITextStruct>.Data(1108).Name,
        						"[b6b6b6]",
        						"[ff0000]",
        						p1.ToString(),
        						"[b6b6b6]");
                   
        				}
                }
                else
                {
                    return string.Format(ViSealedDB<UITextStruct>.Data(1108).Name,
                        "[b6b6b6]",
                        "[ff0000]",
                        p1.ToString(),
                        "[b6b6b6]");
                }
			 }
            case (ushort)ConditonExType.CONDITION_TYPE_INTIMATE_LEVEL:
			 {
                if (shipStruct != null && propertyLeft != null &&
                    propertyRight != null)
                {
        				// Intimacy uses neither hero, yet both hero lookups must be non-null
        				// before the friend record is read.
        				if(LocalPlayerControler.Instance.GetFriendByid(shipStruct.ID).IntimateLevel >= p1)
        				{
        					return string.Format(ViSealedDB<UITextStruct>.Data(1110).Name,
        						"[00ff00]",p1.ToString(),string.Empty,string.Empty);
        				}
        				else
        				{
        					// This unmet form uses the same tag in all three tag positions, unlike
        					// the other cases.
        					return string.Format(ViSealedDB<UITextStruct>.Data(1110).Name,
                                "[ff0000]", "[ff0000]",
                                p1.ToString(), "[ff0000]");
        				}
                }
                else
                {
                    return string.Format(ViSealedDB<UITextStruct>.Data(1110).Name,
                         "[ff0000]", "[ff0000]",
                                p1.ToString(), "[ff0000]");
                }
			 }
			case (ushort)ConditonExType.CONDITION_TYPE_HERO_RANK:
			 {
                if (shipStruct != null && propertyLeft != null
                    && propertyRight != null)
                {
				    if(	propertyLeft.HeroRank.Value >= p1 && 
					    propertyRight.HeroRank.Value >= p1)
				    {
					    return string.Format(ViSealedDB<UITextStruct>.Data(1109).Name,
						    "[00ff00]",p1.ToString(),string.Empty,string.Empty);
				    }
				    else
				    {
					    return string.Format(ViSealedDB<UITextStruct>.Data(1109).Name,
						    "[b6b6b6]",
						    "[ff0000]",
						    p1.ToString(),
						    "[b6b6b6]");
				    }

                }
                else
                {
                    return string.Format(ViSealedDB<UITextStruct>.Data(1109).Name,
                        "[b6b6b6]",
                        "[ff0000]",
                        p1.ToString(),
                        "[b6b6b6]");
                }
			 }
			case (ushort)ConditonExType.CONDITION_TYPE_FIGHT_POWER:
			 {
                if (shipStruct != null && propertyLeft != null
                    && propertyRight != null)
                {
				    // Fight power also ignores the heroes, but the unmet text still appears
				    // whenever shipStruct or a hero lookup is missing.
				    if(Player.LocalPlayer.Property.FightPower.Value >= p1)
				    {
					    return string.Format(ViSealedDB<UITextStruct>.Data(1207).Name,
						    "[00ff00]",p1.ToString(),string.Empty,string.Empty);
				    }
				    else
				    {
					    return string.Format(ViSealedDB<UITextStruct>.Data(1207).Name,
						    "[b6b6b6]",
						    "[ff0000]",
						    p1.ToString(),
						    "[b6b6b6]");
				    }
                }
                else
                {
                    return string.Format(ViSealedDB<UITextStruct>.Data(1207).Name,
                        "[b6b6b6]",
                        "[ff0000]",
                        p1.ToString(),
                        "[b6b6b6]");
                }
			 }
			default:
				break;
		}

		// Only types other than the four above reach here.
		return null;

	}

}
