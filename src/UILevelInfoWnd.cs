/*
 * Level info window controller that wraps a UILevelInfoComponent found or added under the
 * "Anchors" child in AddReference, which must run before SetData or OnReconnectHandle can reach
 * it. Opening, showing and closing the window also attaches or detaches the shared bottom bar
 * window, handing it a close callback that goes to the component's back button. The class also
 * gates sweeps: checkSweep runs function-open, star/level/VIP, challenge-count and stamina checks,
 * and may turn into a purchase alert whose confirm callback resets the count. OnSweepResult then
 * makes sure the sweep window is on screen and fills it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILevelInfoWnd : ViewController
{
    /// <summary>
    /// Sub-panel holding this window's widgets; null until AddReference runs.
    /// </summary>
    private UILevelInfoComponent   _comp;
    public UILevelInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UILevelInfoComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
        // After base.Open, attaches the shared bottom bar to this window with _OnCloseCallBack, so
        // closing from the bar backs out through the component.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,1236);
    }

	public override void Show()
	{
		// Same bottom-bar attach as Open, but here it happens before base.Show.
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,1236);
		base.Show();
	}


    public override void Close()
    {
        // Clears the tracked reward so a later open does not reuse one set by SetTrackData.
        trackItem = default(RewardItems);
        // Detach the bottom bar before the base close tears the window down.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        _comp.DeleteEventListener();
    }

    public override void Back()
    {
        // Returning from the sweep child refreshes the challenge count on the level info component
        // before the base back step runs.
        if (Child == WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP)
        {
            AllWndInstance.Instance.LevelInfoWndInstance.Comp.UpDateChallengeCount();
        }

        base.Back();
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
    }

    public override void CloseChild()
    {
        // When the formation child closes, the chapter window root is reactivated if it exists but
        // is inactive in the hierarchy.
        if (Child == WndModuleDefine.WNDMODULE.WND_FORMATION)
        {
            if (AllWndInstance.Instance.LevelChapterWndInstance.WndRootGameobject != null && !AllWndInstance.Instance.LevelChapterWndInstance.WndRootGameobject.activeInHierarchy)
            {
                AllWndInstance.Instance.LevelChapterWndInstance.WndRootGameobject.SetActive(true);
            }
        }
        base.CloseChild();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

        // For any child except the bottom bar, the bottom bar is placed one depth above this
        // window's panel, e.g. panel depth 5 gives 6; with no root or no UIPanel it falls back to
        // 100.
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            GameObject gameObject = this.WndRootGameobject;
            int targetDepth = 100;
            if (gameObject != null)
            {
                UIPanel panel = gameObject.GetComponent<UIPanel>();
                if (panel != null)
                {
                    targetDepth = panel.depth + 1;
                }
            }

            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(targetDepth);
        }

    }

    public override void AddReference()
    {
        // Reuses a UILevelInfoComponent already on "Anchors" or adds one; Find returns null for a
        // missing child and the chained call would then throw, so the prefab must have it.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILevelInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILevelInfoComponent>();
        }

        AddSubPanel(_comp);
    }

    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();

        // Re-applies the component's current level id after a reconnect so its data is rebuilt.
        if (_comp != null)
        {
            SetData(_comp.LevelId);
        }
    }

    /// <summary>
    /// Forwards the level id to the component and sets its local z to -1000; does nothing if
    /// AddReference has not run.
    /// </summary>
    public void SetData(uint levelId)
    {
        if (_comp != null)
        {
            _comp.SetData(levelId);
            _comp.transform.localPosition = new Vector3(0f, 0f, -1000f);
        }
    }

    /// <summary>
    /// Reward item being tracked; set by SetTrackData and reset to default on Close.
    /// </summary>
    public RewardItems trackItem = default(RewardItems);
    public void SetTrackData(RewardItems data, WndModuleDefine.WNDMODULE trackWndModule)
    {
        // The track module is stored on the shared item-track window, not on this one;
        // _OnCloseCallBack resets it to WND_None.
        AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule = trackWndModule;
        trackItem = data;
    }

    /// <summary>
    /// Invoked by the bottom bar on close: clears the track module, then runs the component's back
    /// button handler with no sender.
    /// </summary>
    void _OnCloseCallBack()
    {
        AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule = WndModuleDefine.WNDMODULE.WND_None;
        _comp._BackBtnOnClick(null);
    }



    public void OnSweepResult(uint SpaceID, List<ClearSpaceResultProperty> ClearSpaceResultList, List<RewardItems> ExtraRewardItemList)
    {
        // Only when the sweep window is not already open: pop it as this window's child if this
        // window is open, otherwise switch to it from the item-track window.
        if (!AllWndInstance.Instance.LevelSweepWndInstance.IsOpen())
        {
            if (this.IsOpen())
            {
                PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP);
            }
            else
            {
                SpaceStruct space = ViSealedDB<SpaceStruct>.Data(SpaceID);
                ViewController switchParent = AllWndInstance.Instance.UIItemTrackWndInstance;
                // For space type 100 the switch is made from the item-track window's parent
                // instead, after closing that parent's child; with no parent it stays on the
                // item-track window.
                if (space.FightSpaceType.Value == 100)
                {
                    ViewController parent = AllWndInstance.Instance.UIItemTrackWndInstance.GetParent();
                    if (parent != null)
                    {
                        switchParent = parent;
                        parent.CloseChild();
                    }
                }
                switchParent.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP);
            }
        }

        // Results are passed to the sweep window in every case, after it has been opened if
        // needed.
        AllWndInstance.Instance.LevelSweepWndInstance.SetData(SpaceID, ClearSpaceResultList, ExtraRewardItemList);
    }

    //购买挑战次数
    public void PopBuyChallengeCount(uint spaceId, ViewController parentController)
    {
        // Purchases already made today for this space; no record counts as zero.
        int already_buy_count = 0;
        ReceiveDataEliteSpaceProperty record = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId(spaceId);
        if (record != null)
            already_buy_count = record.TodayResetCount.Value;

        VipRewardStruct vip_info = ViSealedDB<VipRewardStruct>.Data((int)Player.LocalPlayer.Property.VIPLevel);
        int vip_max_count = vip_info.BuyEliteSpaceMax;

        // Remaining purchases are the VIP cap minus today's purchases, clamped at zero; e.g. a cap
        // of 3 with 1 bought leaves 2.
        int left_buy_count = vip_max_count - already_buy_count;

        if (left_buy_count < 0)
            left_buy_count = 0;

        if (left_buy_count == 0)
        {
            // With none left, scans VIP rows from the current VIP level upward for the first with
            // a higher cap; if its ID is above the current level, the sweep window is destroyed
            // and a VIP tip for that level replaces the purchase alert.
            int tip_vip_level = -1;
            for (int i = (int)Player.LocalPlayer.Property.VIPLevel; i < ViSealedDB<VipRewardStruct>.Datas.Count; i++)
            {
                if (ViSealedDB<VipRewardStruct>.Datas[i].BuyEliteSpaceMax > vip_max_count)
                {
                    tip_vip_level = ViSealedDB<VipRewardStruct>.Datas[i].ID;
                    break;
                }
            }

            if (tip_vip_level > (int)Player.LocalPlayer.Property.VIPLevel)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP);
                parentController.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, tip_vip_level, 0);
                return;
            }
        }

        // Cost is looked up by the number already bought, so each further purchase can cost a
        // different amount.
        CostItemStruct cost_info = LocalPlayerControler.Instance.BuyCostItemStruct(already_buy_count);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        // The callback reads these back by index: 0 space id, 1 cost, 2 remaining count; order and
        // boxed types must match the casts in OnConfirmChallengeCountCallBack.
        ArrayList callBackData = new ArrayList();
        callBackData.Add(spaceId);
        callBackData.Add(cost_info.EliteSpaceBuyCost);
        callBackData.Add(left_buy_count);
        string message = string.Format(ViSealedDB<UITextStruct>.Data(579/*最大挑战次数重置，需要 消耗 {0}元宝 购买 {1}次新挑战次数*/).Name, cost_info.EliteSpaceBuyCost, left_buy_count);
        // The alert still shows with zero remaining when no higher VIP row was found; the confirm
        // callback then shows the shortage notice.
        AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(503).Name, message, 3,
                                                        OnConfirmChallengeCountCallBack, callBackData);

    }

    void OnConfirmChallengeCountCallBack(int action, ArrayList callBackData = null)
    {
        // Only action 1 is handled; any other action value does nothing.
        if (action == 1)
        {

            // Each unboxing cast requires the exact boxed type, so any change to what
            // PopBuyChallengeCount adds must be mirrored here.
            uint spaceId = (uint)callBackData[0];
            int needYuanbao = (int)callBackData[1];
            int left_buy_count = (int)callBackData[2];
            if (left_buy_count == 0)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(592).Name/*可购买次数不足*/);
                return;
            }
            
            // Not enough YuanBao: destroys the sweep window and shows a gold tip for the next VIP
            // level with the shortfall, e.g. needing 50 with 20 held shows 30.
            if (needYuanbao > Player.LocalPlayer.Property.YuanBao.Value)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP);
                int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                AllWndInstance.Instance.LevelInfoWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLevel, needYuanbao - (int)Player.LocalPlayer.Property.YuanBao.Value);
            }
            else
            {
                // Enough currency: sends the reset for this space through PlayerCellInvoker and
                // re-attaches the component's property listener so it picks up the change.
                PlayerCellInvoker.ResetEliteSpaceCount(Player.LocalPlayer, spaceId);

                if (_comp != null)
                {
                    _comp.addPropertyListener();
                }
            }
        }
        
    }
   
    /// <summary>
    /// Returns true only if every gate passes; each failing gate shows its own tip or purchase
    /// prompt and returns false. MaxLenth of 10 selects the ten-sweep limit rows, any other value
    /// the single-sweep rows.
    /// </summary>
    public bool checkSweep(uint spaceId, ushort sweepCount, ViewController parentContrpller, uint MaxLenth = 1)
    {
        SpaceStruct spaceInfo = ViSealedDB<SpaceStruct>.Data(spaceId);

        // Outside relation mode the sweep function must be open; in relation mode that check is
        // skipped and the store-space limit and today's store fight count are checked instead.
        if (!UIRalationComponent.RalationTypeEnter)
        {
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_SPACE_SWEEP, true))
                return false;
        }
        
        if (UIRalationComponent.RalationTypeEnter)
        {
            if (!this.checkIsCanSweep(SweepLimitType.SWEEP_STORE_SPACE, spaceId, true))
                return false;
            int TodayFightStoreCount = 0;
            ReceiveDataFriendshipProperty friendShipPro = null;
            // The friendship record is keyed by UIRalationComponent.id; no record counts as zero
            // fights today.
            if (Player.LocalPlayer.Property.FriendshipPropertyList.TryGetValue(new ViStreamUInt32((uint)UIRalationComponent.id), out friendShipPro))
            {
                TodayFightStoreCount = (int)friendShipPro.TodayFightStoreCount;
            }

            if (TodayFightStoreCount >= ConstValue.StoreChallengeMax.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);//弹出提示框
                string tips = ViSealedDB<UITextStruct>.Data(103000).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
                return false;
            }
        }

        // Type 150 uses the elite limit and a daily challenge count; type 100 picks one of four
        // battle limit rows by IsBigSpace and MaxLenth; other types skip this block.
        if (spaceInfo.FightSpaceType.Value == 150)
        {

            if (!this.checkIsCanSweep(SweepLimitType.SWEEP_ELITE_SPACE, spaceId, true))
                return false;

            // Remaining challenges are ChallengeTimes minus today's entries, floored at zero; e.g.
            // 3 allowed with 2 entered leaves 1, so a sweep of 3 opens the purchase flow instead.
            int challenge_count = spaceInfo.ChallengeTimes;

            ReceiveDataEliteSpaceProperty record = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId(spaceId);
            if (record != null)
                challenge_count -= record.TodayEnterCount.Value;

            challenge_count = Mathf.Max(0, challenge_count);

            if (challenge_count < sweepCount)
            {
                PopBuyChallengeCount(spaceId, parentContrpller);
                return false;
            }
        }
        else if (spaceInfo.FightSpaceType.Value == 100)
        {
            if (spaceInfo.IsBigSpace == 1)
            {
                if (MaxLenth == 10u)
                {
                    if (!this.checkIsCanSweep(SweepLimitType.SWEEP_BATTLE_BIG_SPACE_TEN, spaceId, true))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!this.checkIsCanSweep(SweepLimitType.SWEEP_BATTLE_BIG_SPACE_ONE, spaceId, true))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (MaxLenth == 10u)
                {
                    if (!this.checkIsCanSweep(SweepLimitType.SWEEP_BATTLE_SPACE_TEN, spaceId, true))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!this.checkIsCanSweep(SweepLimitType.SWEEP_BATTLE_SPACE_ONE, spaceId, true))
                    {
                        return false;
                    }
                }
            }
        }

        // Stamina is charged only outside relation mode: TiliCost times sweepCount, e.g. 6 times
        // 10 is 60, must not exceed current Tili or the buy prompt opens.
        if (!UIRalationComponent.RalationTypeEnter)
        {
            int cost = spaceInfo.TiliCost * sweepCount;
            if (cost > Player.LocalPlayer.Property.Tili.Value)
            {
                LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_TILI, parentContrpller);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true when no SweepLimitStruct row has this limit type. The star check applies only
    /// when both spaceId and needStar are above zero; popTip decides whether a failing check shows
    /// a notice.
    /// </summary>
    public bool checkIsCanSweep(SweepLimitType limitType, uint spaceId = 0, bool popTip = false)
    {
        SweepLimitStruct info = null;

        // Takes the first matching row, scanning from index 1.
        for (int i = 1; i < ViSealedDB<SweepLimitStruct>.Datas.Count; i++)
        {
            SweepLimitStruct temp = ViSealedDB<SweepLimitStruct>.Datas[i];
            if (temp.limitType.Value == (int)limitType)
            {
                info = temp;
                break;
            }
        }

        if (info == null)
            return true;

        if (spaceId > 0 && info.needStar > 0)
        {
            int hasStars = 0;
            
            // Activity spaces read stars with the extra GetStars flag set; every other limit type
            // uses the default call.
            if(limitType == SweepLimitType.SWEEP_ACTIVITY_SPACE)
            {
                hasStars = LocalPlayerControler.Instance.GetStars(spaceId,true);
            }
            else
            {
                hasStars = LocalPlayerControler.Instance.GetStars(spaceId);
            }

            if (hasStars < info.needStar)
            {
                if (popTip)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);//弹出提示框
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(675).Name/*扫荡失败，您没有足够的星级，无法进行扫荡！*/);
                }
                return false;
            }
        }

        // Fails only when the player is below both needLevel and needVip, so meeting either one
        // passes; the notice formats the row's Note with those two values.
        if (Player.LocalPlayer.Property.Level.Value < info.needLevel && Player.LocalPlayer.Property.VIPLevel < info.needVip)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);//弹出提示框
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(info.Note, info.needLevel, info.needVip));
            }
            return false;
        }
        return true;
    }
}
