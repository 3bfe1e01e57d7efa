/*
 * Drives the faction copy chapter window: it opens the bottom currency bar, binds a listener on
 * the local player's faction challenge left count, and sends faction space requests keyed by
 * theFactionSpaceId. Per-space progress is read from UIUnionWnd's LocalProperty.SpacePropertyList,
 * scanning only as many entries as the current technology row allows. TestStart builds the battle
 * scene locally from trigger config. When the left count drops, RequesetSetFactionSpaceEnemies
 * either goes straight to settlement through TestResult or reports the surviving enemies, then
 * tears the scene down. theFactionSpaceId must be set before any getter or request, because all of
 * them read it.
 */
#region
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#endregion
/// <summary>
/// Class UIUnionLevelChapterWnd.
/// </summary>
public class UIUnionLevelChapterWnd : ViewController
{
    /// <summary>
    /// Set only in AddReference, so it is null before that; most members check Comp before using
    /// it, but _OnCloseCallBack does not.
    /// </summary>
    private UIUnionLevelChapterWndComponent _comp;
    public UIUnionLevelChapterWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    /// <summary>
    /// Key into SpaceStruct, FactionSpaceStruct and the SpacePropertyList entries. A value of 0
    /// makes RequestPrepareFactionSpace and RequestEnterFactionSpace send nothing.
    /// </summary>
    public uint theFactionSpaceId = 0;
    /// <summary>
    /// Reset to 0 by TestStart and sent as the completion value by RequestResultFactionSpace.
    /// </summary>
    public int  theFactionSpaceCompletedValue = 0;
    /// <summary>
    /// Appended to by RequesetSetFactionSpaceEnemies and AddFactionSpaceEnemyInList, and emptied
    /// only by TestStart or ClearFactionSpaceEnemyList. Entries gathered earlier are therefore sent
    /// again unless one of those ran in between.
    /// </summary>
    List<FactionSpaceEnemy> _FactionSpaceEnemyList = new List<FactionSpaceEnemy>();
    /// <summary>
    /// Rebuilt by TestStart in custom NPC mode, with one entry per spawned trigger that either
    /// carries over reported HP or has no report yet.
    /// </summary>
    public List<FactionSpaceEnemy> ForStartEnterFactionEnemyList = new List<FactionSpaceEnemy>();
    /// <summary>
    /// One handle reused for each attach: ChallengeLeftCountForOneFightEndEventBinde ends it before
    /// attaching it again.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _challengeLeftCountValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    #region WndMethod
    /// <summary>
    /// Initializes a new instance of the <see cref="UIUnionLevelChapterWnd"/> class.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="wndName">Name of the WND.</param>
    /// <param name="prefabName">Name of the prefab.</param>
    public UIUnionLevelChapterWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// Order matters here. Settlement windows are destroyed and leftover random position objects
    /// are cleared before base.Open. The bottom bar and Comp.Init follow, and the left count
    /// listener is bound last.
    /// </summary>
    public override void Open()
    {
        // Both resident settlement windows are destroyed so that neither survives into the chapter
        // screen after a fight.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
        //清空战斗信息
        ClearRandomPosList();

        base.Open();
        List<VirtualItemID> bottomWndList = new List<VirtualItemID>();
        bottomWndList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);	//银币
        bottomWndList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);		//金晶
        bottomWndList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        // The bottom bar's close action routes to _OnCloseCallBack, which presses the component's
        // back button.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 51500, bottomWndList);
        if (Comp != null)
        {
            Comp.Init();
        }

        ChallengeLeftCountForOneFightEndEventBinde();
    }

        /// <summary>
        /// Repeats Open's cleanup and bottom bar setup, but does not call Comp.Init or rebind the
        /// left count listener.
        /// </summary>
        public override void Show()
    {
        //清空战斗信息
        ClearRandomPosList();
        
        base.Show();
        List<VirtualItemID> bottomWndList = new List<VirtualItemID>();
        bottomWndList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);	//银币
        bottomWndList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);		//金晶
        bottomWndList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 51500, bottomWndList);
    }

    /// <summary>
    /// Removes the bottom bar that Open or Show registered for this window.
    /// </summary>
    public override void Close()
    {
        base.Close();
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
    }

    /// <summary>
    /// After a reconnect, the component rebinds its three property callbacks, and the pending union
    /// request type is reset to None.
    /// </summary>
    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();

        if (Comp != null)
        {
            Comp.FactionStageRewardListForReconnectEventBinde();
            Comp.ChallengeLeftCountForReconnectEventBinde();
            Comp.FactionSpaceRewardListForReconnectEventBinde();
        }

        AllWndInstance.Instance.UIUnionWndInstance.CurUnionRequestType = UIUnionWnd.RequestUnionTypeEnum.None;
    }

    public override void AddReference()
    {
        base.AddReference();

        // Looks up the component on the "Anchors" child, adds one if it is missing, and registers
        // it as a sub panel so it shares the window's lifecycle.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionLevelChapterWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionLevelChapterWndComponent>();
        }
        AddSubPanel(_comp);

    }

    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }
    #endregion
    /// <summary>
    /// Falls back to 60 when there is no SpaceStruct row for theFactionSpaceId.
    /// </summary>
    public float GetLevelLimitTime
    {
        get
        {
            if (GetSpaceStruct != null)
                return GetSpaceStruct.FightTimeLimit;
            else
                return 60f;
        }
    }

    public SpaceStruct GetSpaceStruct
    {
        get
        {
            return ViSealedDB<SpaceStruct>.GetData(theFactionSpaceId);
        }
    }

    public FactionSpaceStruct GetFactionSpaceStruct
    {
        get
        {
            return ViSealedDB<FactionSpaceStruct>.GetData(theFactionSpaceId);
        }
    }

    /// <summary>
    /// Casts the config's stored byte to the enum. This needs a FactionSpaceStruct row for
    /// theFactionSpaceId; otherwise the member access fails on null.
    /// </summary>
    public FactionFightSpaceType GetFactionFightSpaceType
    {
        get
        {
            return (FactionFightSpaceType)GetFactionSpaceStruct.SpaceFightType.Value;
        }
    }

    /// <summary>
    /// Same requirement as GetFactionFightSpaceType: a FactionSpaceStruct row must exist for
    /// theFactionSpaceId.
    /// </summary>
    public FactionSpaceType GetFactionSapaceType
    {
        get
        {
            return (FactionSpaceType)GetFactionSpaceStruct.SpaceType.Value;
        }
    }

    /// <summary>
    /// Upper bound of SpacePropertyList entries to scan, taken from the technology row chosen by
    /// TechCopySpaceLevel. For example, 3 easy and 2 hard spaces give 5. Loops re-read it in every
    /// condition check.
    /// </summary>
    private int GetMaxTheoreticalLevelNeedPassNum
    {
        get
        {
            int id = AllWndInstance.Instance.UIUnionTechWndInstance.TechCopySpaceLevel();
            FactionTechnologyStruct theFactionTechnologyStruct = ViSealedDB<FactionTechnologyStruct>.GetData(id);
            int Num = theFactionTechnologyStruct.EasySpaceCount + theFactionTechnologyStruct.HardSpaceCount;
            return Num;
        }
    }

    /// <summary>
    /// The end fight time of the current space.
    /// </summary>
    public long GetTheSpacePrepareEndFightTime
    {
        // Scans the first N entries and keeps the EndFightTime of the last one whose SpaceID
        // matches; it returns 0 if none matches.
        get
        {
            long  id = 0;
            FactionSpacePropertyList a = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.SpacePropertyList;
            for (int i = 0; i < GetMaxTheoreticalLevelNeedPassNum; i++)
            {
                if (a[i].SpaceID != theFactionSpaceId)
                {
                    continue;
                }
                id = a[i].EndFightTime;
            }
            return id;
        }
    }

    /// <summary>
    /// Starts from a freshly constructed FactionSpaceProperty, so callers get default fields when
    /// no entry matches; when several match, the last one wins.
    /// </summary>
    public FactionSpaceProperty GetTheCurrSpaceProperty
    {
        get
        {
            FactionSpaceProperty a;
            a = new FactionSpaceProperty();
            FactionSpacePropertyList aa = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.SpacePropertyList;
            for (int i = 0; i < GetMaxTheoreticalLevelNeedPassNum; i++)
            {
                if (aa[i].SpaceID != theFactionSpaceId)
                {
                    continue;
                }
                a = aa[i];
            }

            return a;
        }
    }


    /// <summary>
    /// The special level max total pass times.
    /// </summary>
    public int GetMaxActualLevelNeedPassNum
    {
        // Counts non-zero SpaceIDs within the theoretical bound. For example, IDs [11, 12, 0, 0,
        // 0] give 2.
        get
        {
            FactionSpacePropertyList a = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.SpacePropertyList;
            int Num = 0;
            for (int i = 0; i < GetMaxTheoreticalLevelNeedPassNum; i++)
            {
                if (a[i].SpaceID != 0)
                {
                    Num++;
                }
            }
            return Num;
        }
    }

    /// <summary>
    /// The special level current total pass times.
    /// </summary>
    public int GetCurLevelPassNum
    {
        // Uses the actual count as the bound, so it checks the first that many entries. For
        // example, with a bound of 2 and entries at 3/3 and 1/3, it returns 1.
        get
        {
            FactionSpacePropertyList a = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.SpacePropertyList;
            int Num = 0;
            for (int i = 0; i < GetMaxActualLevelNeedPassNum; i++)
            {
                if (a[i].NowComplete == a[i].TotalValue)
                {
                    Num++;
                }
            }
            return Num;
        }
    }

    /// <summary>
    /// 请求进入帮派副本准备请求
    /// </summary>
    public void RequestPrepareFactionSpace()
    {
        // The request type is recorded on UIUnionWnd before the call, and only when a space is
        // selected.
        if (theFactionSpaceId != 0)
        {
            AllWndInstance.Instance.UIUnionWndInstance.CurUnionRequestType = UIUnionWnd.RequestUnionTypeEnum.UnionCopyPrepareFactionSpace;
            PlayerCellInvoker.PlayerRequestPrepareFactionSpace(Player.LocalPlayer, theFactionSpaceId);
        }
    }

    /// <summary>
    /// 请求进入帮派副本请求
    /// </summary>
    public void RequestEnterFactionSpace()
    {
        if (theFactionSpaceId != 0)
        {
            PlayerCellInvoker.PlayerRequestEnterFactionSpace(Player.LocalPlayer, theFactionSpaceId);
        }
    }

    /// <summary>
    /// 请求帮派副本结果请求
    /// </summary>
    public void RequestResultFactionSpace()
    {
        // Sent regardless of theFactionSpaceId, together with the current
        // theFactionSpaceCompletedValue.
        PlayerCellInvoker.PlayerRequestFightFactionSpaceResult(Player.LocalPlayer, theFactionSpaceId, theFactionSpaceCompletedValue);
    }

    List<FactionSpaceEnemy> FactionSpaceEnemyList
    {
        get
        {
            return _FactionSpaceEnemyList;
        }
    }

    public void AddFactionSpaceEnemyInList(FactionSpaceEnemy enemy)
    {
        _FactionSpaceEnemyList.Add(enemy);
    }

    public void ClearFactionSpaceEnemyList()
    {
        _FactionSpaceEnemyList.Clear();
    }

    /// <summary>
    /// 请求组队配置副本怪兽
    /// </summary>
    public void RequesetSetFactionSpaceEnemies()
    {
        // Called from the left count listener when a challenge is used.
        uint factionSpaceId = theFactionSpaceId;
        FactionSpaceStruct factionSpaceStruct = ViSealedDB<FactionSpaceStruct>.GetData(factionSpaceId);
        // When a config row exists and the fight type is not custom NPC remain, no enemies are
        // reported: the scene is torn down and TestResult goes straight to settlement.
        if (factionSpaceStruct != null && factionSpaceStruct.SpaceFightType.Value != (sbyte)FactionFightSpaceType.SPACE_FIGHT_CUSTOM_NPC_REMAIN)
        {
            GameEntityManager.ClearEnemyEntity();
            LocalPlayerControler.Instance.ClearNPCList();

            cCharacterManager.Instance.StopToIdle();
            cInputSystem.DisableManualInput = false;

            cCharacterManager.Instance.StopToIdle();
            cCharacterManager.Instance.KillAllEnmey();

            TestResult();

            
            return;
        }
        // Reached in custom NPC remain mode, or when no config row exists. Each enemy faction NPC
        // except the Witch monster type is recorded with its entity ID as TriggerID and its
        // current HP.
        foreach (KeyValuePair<ulong, GameBattleEntity> item in GameEntityManager.Entities)
        {
            GameBattleEntity ent = item.Value;
            if (ent.Info._eType == GameEntityEype.NPC)
            {
                iCharacterControllerBaseInterface npcChar = cCharacterManager.Instance.GetEnemyCharacter(ent.ID);
                if (ent.Info._eFaction == Faction.ENEMY)
                {
                    if (ViSealedDB<MonsterBasic>.GetData(ent.TemplateID).MonsterType == (int)Star.cNpcTypeName.Witch)
                    {
                        continue;
                    }
                    FactionSpaceEnemy enemy = new FactionSpaceEnemy();
                    enemy.TriggerID = (uint)ent.ID;
                    enemy.LeftHP = ent.HP;
                    _FactionSpaceEnemyList.Add(enemy);
                }
            }
        }
        // Reports the whole accumulated list, not only the enemies found in this call.
        AllWndInstance.Instance.UIUnionWndInstance.CurUnionRequestType = UIUnionWnd.RequestUnionTypeEnum.UnionCopySetFactionSpaceEnemies;
        PlayerCellInvoker.PlayerRequestSetFactionSpaceEnemies(Player.LocalPlayer, theFactionSpaceId, _FactionSpaceEnemyList);


        // Same teardown as the early branch, minus TestResult: enemy entities and the NPC list are
        // cleared, characters are idled, manual input is re-enabled and remaining enemies are
        // killed.
        GameEntityManager.ClearEnemyEntity();
        LocalPlayerControler.Instance.ClearNPCList();

        cCharacterManager.Instance.StopToIdle();
        cInputSystem.DisableManualInput = false;

        cCharacterManager.Instance.StopToIdle();
        cCharacterManager.Instance.KillAllEnmey();
    }

    /// <summary>
    /// 请求胜利翻牌请求
    /// </summary>
    public void RequestResultOpenFactionWinCard()
    {
        PlayerCellInvoker.PlayerRequestOpenFactionWinCard(Player.LocalPlayer);
    }

    /// <summary>
    /// 请求领取副本奖励请求
    /// </summary>
    public void RequestReceiveFactionSpaceReward(uint spaceId)
    {
        PlayerCellInvoker.PlayerRequestReceiveFactionSpaceReward(Player.LocalPlayer, spaceId);
    }
    
    /// <summary>
    /// 请求领取进度奖励请求
    /// </summary>
    public void RequestReceiveFactionStageReward(uint uiStageId)
    {
        PlayerCellInvoker.PlayerRequestReceiveFactionStageReward(Player.LocalPlayer, uiStageId);
    }

    /// <summary>
    /// 请求购买帮派副本挑战次数
    /// </summary>
    public void RequestBuyFactionFightCount()
    {
        // Once the left count equals ConstValue.FactionCopyChallengeMaxTimes, a touch notice tip
        // is shown instead of sending the buy request.
        if (Player.LocalPlayer.Property.FactionLeftCount == (int)ConstValue.FactionCopyChallengeMaxTimes)
        {
            string tips = ViSealedDB<UITextStruct>.GetData(51524).Name;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
        }
        else
        {
            PlayerCellInvoker.PlayerRequestBuyFactionFightCount(Player.LocalPlayer);
        }
    }

    public enum FactionCopyRankTypeEnum
    {
        SingleLevelRank,
        WholeFactionsCopyRank
    }
    /// <summary>
    /// 请求副本排行榜
    /// </summary>
    public void RequestFactionSpaceRankList(uint SpaceID)
    {
        PlayerCellInvoker.PlayerRequestFactionSpaceRankList(Player.LocalPlayer, SpaceID); 
    }

    /// <summary>
    /// 幸运星分数排行
    /// </summary>
    public void RequestTurntableScoreRank()
    {
        PlayerCellInvoker.PlayerRequestRankTopList(Player.LocalPlayer, 15);
    }

    /// <summary>
    /// 请求帮派贡献度
    /// </summary>
    public void RequesetFactionContribution()
    {
        PlayerCellInvoker.PlayerRequestFactionContribution(Player.LocalPlayer);
    }

    /// <summary>
    /// 请求帮派副本录入
    /// </summary>
    public void RequestSetFactionStrategyNote(string theNote)
    {
        // The request type is set so that UIUnionWnd knows the strategy note is the pending
        // operation.
        AllWndInstance.Instance.UIUnionWndInstance.CurUnionRequestType = UIUnionWnd.RequestUnionTypeEnum.UnionCopyTactivalEditor;
        PlayerCellInvoker.PlayerRequestSetFactionStrategyNote(Player.LocalPlayer, theNote);
    }

    /// <summary>
    /// 请求离开帮派副本准备界面
    /// </summary>
    void RequestLeaveFactionPrepare()
    {
        // Used as the formation window's back action in ResponsePrepareFactionSpaceOk.
        AllWndInstance.Instance.UIUnionWndInstance.CurUnionRequestType = UIUnionWnd.RequestUnionTypeEnum.UnionCopyLeavePrepareFactionSpace;
        PlayerCellInvoker.PlayerRequestLeaveFactionPrepare(Player.LocalPlayer, theFactionSpaceId);
    }

    public string theNextGoToGroupBornID { get; set; }

    /// <summary>
    /// Builds a winning BattleRewardData and enters faction copy settlement. Card rewards are
    /// filled only when FactionOpenCardStruct has exactly 7 rows: easy uses rows 1 to 3 and hard
    /// uses rows 4 to 6, so rewardIndex ends at 3 or 6. With any other row count the win is still
    /// sent, but with no rewards.
    /// </summary>
    public void TestResult()
    {
        theNextGoToGroupBornID = string.Empty;

        BattleRewardData data = new BattleRewardData();
        data.IsWin = true;
        int rewardCount = ViSealedDB<FactionOpenCardStruct>.Datas      .Count;
        if (rewardCount == 7)
        {
            switch (GetFactionSapaceType)
            {
                case FactionSpaceType.SPACE_TYPE_EASY:
                    {
                        for (int i = 1; i < 4; i++)
                        {
                            // The row's RandomRewardID is cast to SpecialRewardStruct, and the
                            // item template becomes that struct's ID.
                            SpecialRewardStruct sps = (SpecialRewardStruct)ViSealedDB<FactionOpenCardStruct>.Datas[i].RandomRewardID;
                            SettleItemDataBase sitdb = new SettleItemDataBase();
                            sitdb.ItemType = BaseCommonItemEnum.Item;
                            sitdb.ItemTemplate = sps.ID;
                            data.RewaredsList.Add(sitdb);
                            data.rewardIndex = i;
                        }
                    }
                    break;
                case FactionSpaceType.SPACE_TYPE_HARD:
                    {
                        for (int i = 4; i < 7; i++)
                        {
                            SpecialRewardStruct sps = (SpecialRewardStruct)ViSealedDB<FactionOpenCardStruct>.Datas[i].RandomRewardID;
                            SettleItemDataBase sitdb = new SettleItemDataBase();
                            sitdb.ItemType = BaseCommonItemEnum.Item;
                            sitdb.ItemTemplate = sps.ID;
                            data.RewaredsList.Add(sitdb);
                            data.rewardIndex = i;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
        cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY);
    }

    /// <summary>
    /// Resets the enemy lists and completion value, then spawns NPCs for config rows whose ID
    /// divided by 10000 equals FormationWndInstance.levelId. For example, with levelId 120, trigger
    /// 1200305 matches. It does nothing when theFactionSpaceId has no FactionSpaceStruct row.
    /// </summary>
    public void TestStart(List<FactionSpaceEnemy> FactionSpaceEnemyList)
    {
        theNextGoToGroupBornID = string.Empty;
        _FactionSpaceEnemyList.Clear();
        ForStartEnterFactionEnemyList.Clear();
        theFactionSpaceCompletedValue = 0;
        uint factionSpaceId = theFactionSpaceId;
        FactionSpaceStruct factionSpaceStruct = ViSealedDB<FactionSpaceStruct>.GetData(factionSpaceId);
        if (factionSpaceStruct != null)
        {
            if (factionSpaceStruct.SpaceFightType.Value == (sbyte)FactionFightSpaceType.SPACE_FIGHT_CUSTOM_NPC_REMAIN)
            {
                int MaxTriggerId = 0;
                int MaxTriggerID_Group = 0;
                // The first reported enemy fixes the current group as its TriggerID divided by
                // 100; for example, 1200305 gives 12003. An empty report leaves the group at 0,
                // which disables the group filters below.
                if (FactionSpaceEnemyList.Count > 0)
                {
                    FactionSpaceEnemy sample = FactionSpaceEnemyList[0];
                    MaxTriggerId = (int)sample.TriggerID;
                    MaxTriggerID_Group = Mathf.FloorToInt(MaxTriggerId / 100);
                }
                List<SpaceNPCProperty> spaceNPCProperties = new List<SpaceNPCProperty>();
                spaceNPCProperties.Clear();
                List<TriggerObjectStruct> TriggerObjectList = ViSealedDB<TriggerObjectStruct>.Datas;
                for (int idx = 0; idx < TriggerObjectList.Count; idx++)
                {
                    if (TriggerObjectList[idx].ID / 10000 == AllWndInstance.Instance.FormationWndInstance.levelId)
                    {
                        TriggerObjectStruct con = TriggerObjectList[idx];
                        // Rows with no monster are skipped in this mode only.
                        if (con.MonsterID == 0)
                        {
                            continue;
                        }

                        int TriggerID_Group = Mathf.FloorToInt(TriggerObjectList[idx].ID / 100);
                        MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.Data(con.MonsterID);
                        // When a group is known, DEF_Monster and FF_Boss rows from earlier groups
                        // are skipped. For example, group 12002 is skipped when the current group
                        // is 12003, while other monster types from earlier groups still spawn.
                        if ((monsterBasic.MonsterType == (int)Star.cNpcTypeName.DEF_Monster || monsterBasic.MonsterType == (int)Star.cNpcTypeName.FF_Boss) && (MaxTriggerID_Group != 0 && TriggerID_Group < MaxTriggerID_Group))
                        {
                            continue;
                        }

                        //添加帮派副本中的敌人
                        FactionSpaceEnemy newItemOne = new FactionSpaceEnemy();
                        //防止调用List函数的时候 出现异常中断
                        FactionSpaceEnemy item = FactionSpaceEnemyList.Find((FactionSpaceEnemy enemy) => { return enemy.TriggerID == TriggerObjectList[idx].ID; });
                        // Inside the current group, a trigger spawns only if the report contains
                        // it; a TriggerID of 0 on item means not found.
                        if (TriggerID_Group == MaxTriggerID_Group)
                        {
                            if (item.TriggerID == 0)
                            {
                                continue;
                            }
                        }
                        // A reported trigger with 0 HP left is treated as already killed and is
                        // not spawned.
                        if (item.TriggerID != 0 && item.LeftHP == 0)
                        {
                            continue;
                        }
                        // A reported trigger keeps its remaining HP. Unreported triggers from
                        // other groups are added with only a TriggerID.
                        if (item.TriggerID != 0 && item.LeftHP != 0)
                        {
                            newItemOne.TriggerID = (uint)TriggerObjectList[idx].ID;
                            newItemOne.LeftHP = item.LeftHP;
                            ForStartEnterFactionEnemyList.Add(newItemOne);
                        }
                        else
                        {
                            newItemOne.TriggerID = (uint)TriggerObjectList[idx].ID;
                            ForStartEnterFactionEnemyList.Add(newItemOne);
                        }
                        //-------------
                        SpaceNPCProperty onenode = new SpaceNPCProperty();
                        onenode.ID = (uint)TriggerObjectList[idx].ID;
                        onenode.TemplateID = (uint)TriggerObjectList[idx].MonsterID;
                        onenode.Pos = (ViVector3)TriggerObjectList[idx].Pos;
                        spaceNPCProperties.Add(onenode);
                    }
                }

                // The map is loaded before any NPC is added to GameWorld.Instance.Scene.
                GameWorld.Instance.LoadMap(factionSpaceId, cGameChiefDispatcher.MainState.NOTREADY);
                for (int i = 0; i < spaceNPCProperties.Count; i++)
                {
                    SpaceNPCProperty egg = spaceNPCProperties[i];
                    GameWorld.Instance.Scene.AddNpc(egg);
                }

                // The total enemy count equals the number of NPCs spawned after filtering.
                LevelConditionManager.mTotalEnemyCount = (uint)spaceNPCProperties.Count;
                Debug.Log("胜利条件敌人总数：" + spaceNPCProperties.Count.ToString());
            }
            else
            {
                // In the other fight types, every trigger row for the level spawns, including rows
                // with MonsterID 0, and no HP is carried over.
                List<SpaceNPCProperty> spaceNPCProperties = new List<SpaceNPCProperty>();
                spaceNPCProperties.Clear();
                List<TriggerObjectStruct> TriggerObjectList = ViSealedDB<TriggerObjectStruct>.Datas;
                for (int idx = 0; idx < TriggerObjectList.Count; idx++)
                {
                    if (TriggerObjectList[idx].ID / 10000 == AllWndInstance.Instance.FormationWndInstance.levelId)
                    {
                        SpaceNPCProperty onenode = new SpaceNPCProperty();
                        onenode.ID = (uint)TriggerObjectList[idx].ID;
                        onenode.TemplateID = (uint)TriggerObjectList[idx].MonsterID;
                        onenode.Pos = (ViVector3)TriggerObjectList[idx].Pos;
                        spaceNPCProperties.Add(onenode);
                    }
                }
                GameWorld.Instance.LoadMap(factionSpaceId, cGameChiefDispatcher.MainState.NOTREADY);

                for (int i = 0; i < spaceNPCProperties.Count; i++)
                {
                    SpaceNPCProperty egg = spaceNPCProperties[i];
                    GameWorld.Instance.Scene.AddNpc(egg);
                }

                LevelConditionManager.mTotalEnemyCount = (uint)spaceNPCProperties.Count;
            }
        }
    }

    /// <summary>
    /// 是新帮还是老帮并且没有等到刷新时间
    /// </summary>
    public bool IsNewCreateFactionAndNotAriveRefreshTime(ref int tipsTextIndex)
    {
        // Both times are reduced to a day index by subtracting 4320000, then dividing by 100 and
        // by 86400. For example, now = 13,000,000 gives 8,680,000 / 100 = 86,800, which divided by
        // 86,400 gives 1. A creation time of 12,000,000 gives 0, so they are not the same day and
        // the method returns false.
        long CreatFactionTimeStamp = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionCreateTime; //如客气来的时间戳
        long nowServerTimeStamp = (long)ViTimerInstance.ServerTime;

        long TodayStamp = ((nowServerTimeStamp - 4320000) / 100 / 86400);
        long CreatFactionStamp = ((CreatFactionTimeStamp - 4320000) / 100 / 86400);

        bool isToday = (int)TodayStamp == (int)CreatFactionStamp;

        if (isToday)
        {
            // Picks 51532 when now / 100 % 86400 is below 43200, else 51533. For example,
            // 13,000,000 / 100 = 130,000, and 130,000 % 86,400 = 43,600, which gives 51533.
            if (nowServerTimeStamp / 100 % 86400 < 43200)
            {
                tipsTextIndex = 51532;
            }
            else
            {
                tipsTextIndex = 51533;
            }
            return isToday;
        }
        return false;
    }
    /// <summary>
    /// 是老帮并且没有等到刷新时间
    /// </summary>
    /// <param name="tipsTextIndex"></param>
    /// <returns></returns>
    public bool IsOldFactionAndHasnotCopyDataWaitForRefresh(ref int tipsTextIndex)
    {
        // The same day test as IsNewCreateFactionAndNotAriveRefreshTime, but inverted: it returns
        // true with the same tip choice whenever the creation day differs from today. Both methods
        // leave tipsTextIndex unchanged when they return false.
        long CreatFactionTimeStamp = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionCreateTime; //如客气来的时间戳
        long nowServerTimeStamp = (long)ViTimerInstance.ServerTime;

        long TodayStamp = ((nowServerTimeStamp - 4320000) / 100 / 86400);
        long CreatFactionStamp = ((CreatFactionTimeStamp - 4320000) / 100 / 86400);

        bool isToday = (int)TodayStamp == (int)CreatFactionStamp;

        if (isToday == false)
        {
            if (nowServerTimeStamp / 100 % 86400 < 43200)
            {
                tipsTextIndex = 51532;
            }
            else
            {
                tipsTextIndex = 51533;
            }
            return true;
        }

        return false;
    }

    /// <summary> 添加红点逻辑
    /// 
    /// 1.进进度奖励的时候
    /// 
    /// 2.如果进度奖励可领取
    /// 
    /// 3.每一关可领取的时候 或者当前挑战次数不为0的时候
    /// </summary>
    /// <returns></returns>
    public bool RedDotRefresh()
    {
        // No red dot below lobby level 2, or on the faction's creation day.
        if (AllWndInstance.Instance.UIUnionTechWndInstance.TechUnionLobbyLevel() < 2)
        {
            return false;
        }
        int tipsTextIndex = 0;
        if (IsNewCreateFactionAndNotAriveRefreshTime(ref tipsTextIndex))
        {
            return false;
        }
        //2.如果进度奖励可领取
        FactionStageStruct factionPass4Struct = ViSealedDB<FactionStageStruct>.Datas[1];

        FactionStageStruct factionPass8Struct = ViSealedDB<FactionStageStruct>.Datas[2];

        if (GetCurLevelPassNum >= factionPass4Struct.ID && !IsTheBoxGeted(factionPass4Struct.ID))
        {
            return true;
        }

        if (GetCurLevelPassNum >= factionPass8Struct.ID && !IsTheBoxGeted(factionPass8Struct.ID))
        {
            return true;
        }

        //3.如果每一关可领取 或者当前挑战次数不为0时候
        FactionSpacePropertyList FactionSpaceList = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.SpacePropertyList;
        // Any completed space with no reward entry, or an entry whose value is 0, shows the dot.
        // Any incomplete space does too, while challenges remain.
        for (int i = 0; i < GetMaxActualLevelNeedPassNum; i++)
        {
            if (FactionSpaceList[i].SpaceID != 0)
            {
                if (FactionSpaceList[i].NowComplete == FactionSpaceList[i].TotalValue)
                {
                    ReceiveDataInt8Property rd;
                    ViStreamUInt32 key = new ViStreamUInt32(FactionSpaceList[i].SpaceID);
                    bool result = Player.LocalPlayer.Property.FactionSpaceRewardList.TryGetValue(key, out rd);
                    if (result == false)
                    {
                        return true;
                    }
                    if (rd.Value == 0)
                    {
                        return true;
                    }
                }
                else
                {
                    if ((int)Player.LocalPlayer.Property.FactionLeftCount > 0)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A missing key counts as not received; only a stored value of 1 counts as received.
    /// </summary>
    bool IsTheBoxGeted(int targetPassRewardId)
    {
        ViStreamUInt32 key = new ViStreamUInt32((uint)targetPassRewardId);
        ReceiveDataInt8Property rd;
        bool result = Player.LocalPlayer.Property.FactionStageRewardList.TryGetValue(key, out rd);
        if (result == false)
        {
            return false;
        }

        return rd.Value == 1 ? true : false;
    }

    public void ResponseFactionSpaceRankList(List<FactionSpaceRankProperty> FactionSpaceRankList)
    {
        // An empty list shows text 51511 as a touch notice. Otherwise the rank panel is filled,
        // but only when Comp is present.
        if (FactionSpaceRankList.Count == 0)
        {
            string errorCode = ViSealedDB<UITextStruct>.Data(51511).Name;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, errorCode);
        }
        else
        {
            if (Comp != null)
            {
                if (FactionSpaceRankList.Count == 0)
                {
                    string errorCode = ViSealedDB<UITextStruct>.Data(51511).Name;
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, errorCode);
                    return;
                }
                Comp.LevelItemRankMgr.Show();
                Comp.LevelItemRankMgr.InitDragList(FactionSpaceRankList);
            }
        }
    }

    public void ResponePlayerFactionContribution(int iTotalContribution)
    {
        // Below the required contribution, the tip is formatted with the shortfall: for example, a
        // need of 500 and a total of 320 gives 180. Otherwise the tactical editor opens.
        if (iTotalContribution < (int)ConstValue.FactionStrategyNeed)
        {
            string contri = string.Format(ViSealedDB<UITextStruct>.GetData(51521).Name, ((int)ConstValue.FactionStrategyNeed - iTotalContribution));
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,contri);
        }
        else
        {
            //编辑录入策略
            if (Comp != null)
            {
                Comp.TactivalEditorMgr.Show();
            }
        }
    }

    public void ResponePlayerFactionTactivalEditorOk()
    {
        //由于EditorOK handle比较耗时 以防下面拿到的是原来的Local数据，再请求一次
        AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);

        if (Comp != null)
        {
            // The edited text is pushed into UIUnionWnd right away, without waiting for the
            // refresh requested above.
            AllWndInstance.Instance.UIUnionWndInstance.SetUnionCopyTactivalEditor(Comp.TactivalEditorMgr.EditorInput.value);
        }

    }

    /// <summary>
    /// 当玩家请求帮派副本ok
    /// </summary>
    public void ResponsePrepareFactionSpaceOk()
    {
        //成功后重新请求数据 不然无法数据会有一定的延时（因为请求在后台，执行可执行请求的时候是用LocalProperty，如果是主动调用请求那么可以必中请求的LocalProperty）
        AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
        // Runs once the refreshed union data arrives. If the local player is the one entering, the
        // formation window is set up for this space and its back action sends a leave-prepare
        // request. Otherwise, the current fighter's name and end time are shown.
        AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndForHasUnion(() =>
        {
            if (GetTheCurrSpaceProperty.EnterPlayerID == Player.LocalPlayerID)
            {
                AllWndInstance.Instance.FormationWndInstance.SetFactionCopySpaceData(FormationType.FORMATION_FACTION_COPY, theFactionSpaceId);
                AllWndInstance.Instance.UIUnionCopyWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
                //设置Fromation中的BackDelegate
                AllWndInstance.Instance.FormationWndInstance.SetBackDelegate(() =>
                {
                    RequestLeaveFactionPrepare();
                });
            }
            else
            {
                if (Comp != null)
                {
                    Comp.LevelItemDetailMgr.showNowIsInFighting(GetTheCurrSpaceProperty.EnterPlayerName.ToString(), GetTheCurrSpaceProperty.EndFightTime);
                }
            }
        });
    }

    public void FactionCopyTimeRefresh()
    {
        AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
        // Refreshes the component's space list after the requested union data has arrived.
        AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndForHasUnion(() =>
        {
            if (Comp != null)
            {
                Comp.FactionSpacesRefreshInTime();
            }
        });
    }

#region RandomPosChangeInBattle

    /// <summary>
    /// 添加一条图片动画控制器
    /// </summary>
    /// <param name="go"></param>
    public void AddRandomPosList(GameObject go)
    {
        // Clears and destroys the earlier entries first, so after this call the list holds only
        // go.
        ClearRandomPosList();

        if (RandomPosChangeInBattle == null)
        {
            RandomPosChangeInBattle = new List<GameObject>();
        }
        RandomPosChangeInBattle.Add(go);   
    }

    public void ClearRandomPosList()
    {
        if (RandomPosChangeInBattle == null)
        {
            return;
        }

        for (int i = 0; i < RandomPosChangeInBattle.Count; i++)
        {
            // Destroys each tracked object immediately. Open and Show call this method to drop
            // leftovers from a previous battle.
            Object.DestroyImmediate(RandomPosChangeInBattle[i]);
        }
        RandomPosChangeInBattle.Clear();
    }

    List<GameObject> RandomPosChangeInBattle;

    /// <summary>
    /// 根据动画控制器预制管理器
    /// </summary>
    public void RandomTrapHandle()
    {
        // The coroutine is started on Main.instance.
        Main.instance.StartCoroutine(delayRandomTrapHandle());
    }

    IEnumerator delayRandomTrapHandle()
    {
        // Yields frame by frame until at least one object is tracked, then the coroutine ends.
        while (RandomPosChangeInBattle == null || RandomPosChangeInBattle.Count == 0)
        {
            yield return null;
        }
    }
    
#endregion

#region CallBack

    /// <summary>
    /// 挑战次数剩余监听
    /// </summary>
    public void ChallengeLeftCountForOneFightEndEventBinde()
    {
        // Ends the handle before attaching it again, so the same handle is reused whenever Open
        // rebinds.
        _challengeLeftCountValueUpdateCallBack.End();
        Player.LocalPlayer.Property.FactionLeftCount.CallbackList.Attach(_challengeLeftCountValueUpdateCallBack, _OnChallengeLeftCountValueUpdateCallBack);
    }
    private void _OnChallengeLeftCountValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // oldObject holds the previous left count. A drop, for example from 3 to 2, means a
        // challenge was used: the level's main controller is hidden and the enemies are reported
        // or settled.
        int oid = (int)oldObject;
        if (Player.LocalPlayer.Property.FactionLeftCount < oid)
        {
            if (LevelMainLogicModule.MainController != null && LevelMainLogicModule.MainController.gameObject != null)
            {
                LevelMainLogicModule.MainController.gameObject.SetActive(false);
            }
            //直接跳转到结算界面，将切换进战斗时已经砸开的三个宝箱设置里
            
            RequesetSetFactionSpaceEnemies();
        }
    }
#endregion
}
