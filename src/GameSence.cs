/*
 * Holds the state of the loaded scene: a pixel grid of obstacles, the map and trigger box
 * rectangles, and a battle-progress object chosen by space type, to which most gameplay calls are
 * forwarded. LoadMap starts a two-key workflow, and once the map resource callback completes the
 * remaining key, OnLoadComplete enters the space. EnterSpace then decides which UI window to
 * reopen from the kind of space just left. Level triggers read trigger objects from the sealed
 * database and either act at once or schedule timers, whose IDs are kept so ExitSpace can discard
 * them. Grid queries turn world positions into cells using an offset and per-axis factors, while
 * route smoothing works directly in cell coordinates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class GameSence
{
    // 加载的地图名称
    private string _navMap;

    // 安全区域
    public Rect _BoxArea;

    // 地图有效区域
    public Rect _mapArea;

    // 初始化的寻路参数
    private ViVector3 _navigatorOffset;
    /// <summary>
    /// Cell size per axis: GetNearestUnBlockPos multiplies a cell index by these to get back to
    /// world units, and FomatPos uses them as the inset from the map edge.
    /// </summary>
    private float _navigatorDistanceXScale;
    private float _navigatorDistanceYScale;
    /// <summary>
    /// Factors applied to an offset world position to get a cell index, so they act as the inverse
    /// of the two scales above: with a scale of 2 and a factor of 0.5, world 5.3 maps to cell 2.
    /// </summary>
    private float _navigatorDistanceXScaleR;
    private float _navigatorDistanceYScaleR;

    // 当前寻路数据
    // 障碍数据
    private ViPixelNavigator _navigator = new ViPixelNavigator(10000);

    // 资源读取状态
    private bool _Active;

    // 同步异步任务事件队列
    private ViWorkFlowEvent _workFollowevent = new ViWorkFlowEvent();

    // 延迟触发的计时器
    private List<uint> mUsedTimerIDList = new List<uint>();

    /// <summary>
    /// InitWorkEvent registers both keys as waits. LoadMap completes the navigation key right away
    /// and OnMapResLoadComplete completes the resource key, so the map resources are what a load
    /// actually waits for.
    /// </summary>
    private string _LoadRes = "LoadRes";
    private string _LoadNav = "LoadNav";
    /// <summary>
    /// Kept from LoadMap so GetSenceType can report the fight space type; null until then.
    /// </summary>
    SpaceStruct _Info;
    //当前场景加载的地图
    public List<UnityEngine.Vector3> _TempPath = new List<UnityEngine.Vector3>();
    public List<UnityEngine.Vector3> _TempPathAdj = new List<UnityEngine.Vector3>();

    /// <summary>
    /// Read and written through MainCityBornPos; starts at zero.
    /// </summary>
    private ViVector3 _MainCityPos = ViVector3.ZERO;

    /// <summary>
    /// TriggerAction_BornTriggerCharacter appends every group it is given here, even a group with
    /// no objects. This class removes no entries, so repeated calls add duplicates.
    /// </summary>
    List<int> BornedGroupList = new List<int>();
    public GameSence()
    {
    }

    /// <summary>
    /// Order matters here. InitWorkEvent resets the workflow and registers both waits before the
    /// navigation key is completed, and before the dispatcher is given OnMapResLoadComplete as the
    /// callback that completes the resource key. The progress object is built from spaceInfo's
    /// fight space type after the dispatcher call.
    /// </summary>
    public void LoadMap(string navMap, Rect area, SpaceConfigStruct spaceConfigStruct, SpaceStruct spaceInfo, cGameChiefDispatcher.MainState mainState = cGameChiefDispatcher.MainState.NOTREADY)
    {
        // Lower-cased so the stored name does not depend on the caller's casing.
        _navMap = navMap.ToLower();
        _mapArea = area;
        InitWorkEvent();
        // The navigation key is completed at once, which leaves the map resource callback as the
        // step the load still waits for.
        _workFollowevent.Complete(_LoadNav);
        cGameChiefDispatcher.Instance.EnterSpace(spaceConfigStruct.ID, spaceInfo.FightSpaceType.Value == 0, spaceInfo.ID, OnMapResLoadComplete, spaceInfo.NPCBornStruct.Value, mainState);
        _Info = spaceInfo;
        _kProgress = Create(spaceInfo);
    }
    SpaceBattleProgress _kProgress;

    /// <summary>
    /// Maps the fight space type to a progress subclass. Several types share one class: guide,
    /// battle, elite, hang and store use BattleSpace, and arena, dual and stronghold use
    /// ArenaSpace. A value without a case falls back to the base SpaceBattleProgress, so the result
    /// is never null.
    /// </summary>
    SpaceBattleProgress Create(SpaceStruct spaceInfo)
    {
        switch ((SpaceType)spaceInfo.FightSpaceType.Value)
        {
            case SpaceType.MAIN_SPACE:
                return new MainCitySpace();
            case SpaceType.FACTION_COPY_SPACE:
                return new FactionCopyBattleSpace();

            case SpaceType.GUIDE_SPACE:
            case SpaceType.BATTLE_SPACE:
            case SpaceType.ELITE_SPACE:
            case SpaceType.HANG_SPACE:
            case SpaceType.STORE_SPACE:
                return new BattleSpace();
            case SpaceType.ARENA_SPACE:
                return new ArenaSpace();
            case SpaceType.WU_DAO_HUI_SPACE:
                return new WuDaoHuiSpace();
            case SpaceType.ROUND_FIGHT_SPACE:
                return new RoundSpace();
            case SpaceType.DUAL_SPACE:
                return new ArenaSpace();
            case SpaceType.STRONG_HOLD_SPACE:
                return new ArenaSpace();

            case SpaceType.ROB_SPACE:
                return new GrabSpace();

            case SpaceType.ACTIVITY_SPACE:
                return new BattleActivitySpace();

            case SpaceType.CRAFT_SPACE:
                return new BattleTowerSpace();

            case SpaceType.JIANGHU_M_SPACE:
                return new JiangHuSpaceProgress();

            case SpaceType.FIGHT_NPC_SPACE:
                return new ChallengeNpcSpace();

            case SpaceType.FIGHT_WORLD_SPACE:
                return new ChallengeWorldBossSpace();

            case SpaceType.FIGHT_HERO_SPACE:
                return new ChallengeHeroSpace();

            default:
                return new SpaceBattleProgress();
        }
    }

    public bool Active
    {
        get { return _Active; }
        set { _Active = value; }
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers see later additions and can change it.
    /// </summary>
    public List<int> BornedList
    {
        get
        {
            return BornedGroupList;
        }
    }

    public ViVector3 MainCityBornPos
    {
        get { return _MainCityPos; }
        set { _MainCityPos = value; }
    }

    // 获取区域寻路数据
    public ViPixelNavigator Nav
    {
        get { return _navigator; }
    }

    public Rect Area
    {
        get { return _mapArea; }
    }

    //资源管理

    //初始化工作流
    private void InitWorkEvent()
    {
        // OnLoadComplete is handed to Reset here. The two keys below are the waits that LoadMap,
        // OnMapResLoadComplete and OnNavMapLoadComplete complete.
        _workFollowevent.Reset(OnLoadComplete);

        _workFollowevent.Wait(_LoadRes);
        _workFollowevent.Wait(_LoadNav);
    }


    //资源加载完毕之后进入地图
    private void OnLoadComplete()
    {
        // EnterSpace runs first. The fog flag, skybox and fog colour are then copied into
        // GameWorld's fog info from whatever RenderSettings hold at that point.
        EnterSpace();
        GameWorld.Instance.m_pSenceFogInfo.BIsOpen = RenderSettings.fog;
        GameWorld.Instance.m_pSenceFogInfo.PSkyBox = RenderSettings.skybox;
        GameWorld.Instance.m_pSenceFogInfo.PBackColor = RenderSettings.fogColor;
    }

    //地图资源加载完毕
    public void OnMapResLoadComplete(uint uiMapID)
    {
        _workFollowevent.Complete(_LoadRes);
    }

    void OnNavMapLoadComplete(ViAsynExecer loader)
    {
        _workFollowevent.Complete(_LoadNav);
    }

    //是否障碍
    public bool IsBlock(ViVector3 pos)
    {
        // World position to cell: subtract the grid origin, multiply by the per-axis factor and
        // truncate. Example: with offset 0 and factor 0.5, x = 7.9 gives 3.95, which is cell 3.
        // The int cast truncates toward zero, so a position less than one cell below the origin
        // still maps to cell 0 instead of failing the range check.
        ViVector3 disOffsetPos = pos - _navigatorOffset;
        int x = (int)(disOffsetPos.x * _navigatorDistanceXScaleR);
        int y = (int)(disOffsetPos.y * _navigatorDistanceYScaleR);

        // Anything outside the grid counts as blocked, so the navigator is never indexed out of
        // range.
        if (x >= _navigator.SizeX || y >= _navigator.SizeY || x < 0 || y < 0)
            return true;

        return _navigator.IsBlock(x, y);
    }

    /// <summary>
    /// Same test as IsBlock, but the position is already in cell units, so only truncation is
    /// applied. AdjRoutePos relies on this form.
    /// </summary>
    bool _IsBlockFromLocalPos(ViVector3 pos)
    {
        int x = (int)(pos.x);
        int y = (int)(pos.y);

        if (x >= _navigator.SizeX || y >= _navigator.SizeY || x < 0 || y < 0)
            return true;

        return _navigator.IsBlock(x, y);
    }

    //添加动态障碍模块
    public void AddDynamicBlock(List<int> kPointList)
    {
        Int16 x = 0;
        Int16 y = 0;
        int integer = 0;
        foreach (var v in kPointList)
        {
            integer = v;
            // Each int packs one cell, with x in the high 16 bits and y in the low 16 bits.
            // Example: 196613 = 3 * 65536 + 5 gives x = 3, and 196613 - (3 << 16) gives y = 5.
            x = (Int16)(integer >> 16);
            y = (Int16)(integer - (x << 16));

            _navigator.SetBlock(x, y);
        }

        // BlockEnd is called once after the whole batch, not once per cell.
        _navigator.BlockEnd();
    }

    //删除动态障碍对象
    public void DelDynamicBlock(List<int> kPointList)
    {
        Int16 x = 0;
        Int16 y = 0;
        int integer = 0;
        foreach (var v in kPointList)
        {
            integer = v;
            // Same packing as AddDynamicBlock, high half x and low half y. Here the cells are
            // cleared, and BlockEnd again closes the batch.
            x = (Int16)(integer >> 16);
            y = (Int16)(integer - (x << 16));

            _navigator.DelBlock(x, y);
        }

        _navigator.BlockEnd();
    }

    //NPC重生获取一个不被污染的坐标
    public bool GetNearestUnBlockPos(ViVector3 fromPos, ViVector3 toPos, ref ViVector3 retPos)
    {
        TriggerObjectStruct kPos1 = ViSealedDB<TriggerObjectStruct>.GetData(11);

        TriggerListStruct kList1 = ViSealedDB<TriggerListStruct>.GetData(11);

        return false;
    }



    //是否有效(跳过障碍点)
    public ViVector3 GetNearestUnBlockPos(ViVector3 fromPos, ViVector3 toPos)
    {
        // The result is the centre of the cell that contains toPos, and the cell's block state is
        // not consulted. Example: offset 0, scale 2 and factor 0.5 with toPos.x = 5.3 give cell 2,
        // so x = 2.5 * 2 = 5.0. Only x and y are set on the result.
        ViVector3 retPos = new ViVector3();

        ViVector3 disOffsetPos = toPos - _navigatorOffset;
        int x = (int)(disOffsetPos.x * _navigatorDistanceXScaleR);
        int y = (int)(disOffsetPos.y * _navigatorDistanceYScaleR);

        // 初步预设
        retPos.x = (x + 0.5f) * _navigatorDistanceXScale + _navigatorOffset.x;
        retPos.y = (y + 0.5f) * _navigatorDistanceYScale + _navigatorOffset.y;

        return retPos;
    }

    //////////////////////////////////////////////////////////////////////////
    // GameUtility
    //像素：
    //0--|--1--|--2--|--3--|--4--|--5--|--6--|--7--|--8--|
    //0--1--2--3--4--5--6--7--8--9--|
    //

    ViVector3 AdjRoutePos(ViVector3 pos)
    {
        // Works in cell units. Each axis is nudged one cell away from a blocked neighbour, but
        // only when the opposite neighbour is free; if both sides or neither side is blocked, that
        // coordinate stays. Example: (4,7) with cell (3,7) blocked and (5,7) free moves to (5,7).
        ViVector3 newpos = new ViVector3();
        newpos = pos;
        ViVector3 old_leftPos = pos;
        ViVector3 old_rightPos = pos;
        old_leftPos.x -= 1.0f;
        old_rightPos.x += 1.0f;

        bool bIsBlockLeft = _IsBlockFromLocalPos(old_leftPos);
        bool bIsBlockRight = _IsBlockFromLocalPos(old_rightPos);
        // 这里是根据所在块偏移坐标系
        if (bIsBlockLeft)
        {
            if (!bIsBlockRight)
            {
                newpos = old_rightPos;
            }
        }
        else
        {
            if (bIsBlockRight)
            {
                newpos = old_leftPos;
            }
        }

        // The vertical test starts from the horizontally adjusted point, so the two moves combine;
        // for example, (4,7) can end at (5,8).
        ViVector3 old_upPos = newpos;
        ViVector3 old_downPos = newpos;
        old_upPos.y += 1.0f;
        old_downPos.y -= 1.0f;

        bool bIsBlockUp = _IsBlockFromLocalPos(old_upPos);
        bool bIsBlockDown = _IsBlockFromLocalPos(old_downPos);
        if (bIsBlockUp)
        {
            if (!bIsBlockDown)
            {
                newpos = old_downPos;
            }
        }
        else
        {
            if (bIsBlockDown)
            {
                newpos = old_upPos;
            }
        }

        return newpos;
    }

    /// <summary>
    /// Builds a new list in which each point has passed through AdjRoutePos. The input list is not
    /// modified, and count and order are kept.
    /// </summary>
    public void AdjRoute(List<ViVector3> kKin, out List<ViVector3> kOut)
    {
        kOut = new List<ViVector3>();
        for (int i = 0; i < kKin.Count; ++i)
        {
            kOut.Add(AdjRoutePos(kKin[i]));
        }
    }

    // 转化为外部路点坐标
    public void AdjRouteToWorld(List<ViVector3> kKin, out List<UnityEngine.Vector3> kOut)
    {
        kOut = new List<UnityEngine.Vector3>();
        for (int i = 0; i < kKin.Count; ++i)
        {
            // Each point is adjusted in cell units first and then converted by MathConvert.Convert
            // into a Unity vector.
            kOut.Add(MathConvert.Convert(AdjRoutePos(kKin[i])));
        }
    }

    // 坐标校正
    public void FomatPos(ViVector3 kOldPos, ref ViVector3 kNewPos)
    {
        // x偏移了
        if (kNewPos.x < _mapArea.xMin)
        {
            // The point is pulled back along the segment from kOldPos: x is set one cell inside
            // the edge, and y is interpolated at that x. Example: old (0,0), new (-10,20), xMin -5
            // and scale 1 give x = -4 and y = 20 * (-4 / -10) = 8.
            float fUpdateX = _mapArea.xMin + this._navigatorDistanceXScale;
            kNewPos.y = (kNewPos.y - kOldPos.y) * (fUpdateX - kOldPos.x) / (kNewPos.x - kOldPos.x) + kOldPos.y;
            kNewPos.x = fUpdateX;
        }
        else if (kNewPos.x > _mapArea.xMax)
        {
            // Same interpolation against the right edge of the map area.
            float fUpdateX = _mapArea.xMax - this._navigatorDistanceYScale;
            kNewPos.y = (kNewPos.y - kOldPos.y) * (fUpdateX - kOldPos.x) / (kNewPos.x - kOldPos.x) + kOldPos.y;
            kNewPos.x = fUpdateX;
        }
        // y值修正
        // y偏移了
        if (kNewPos.y < _mapArea.yMin)
        {
            // The y correction runs after x, on the already corrected point, so a point past a
            // corner ends up clamped on both axes.
            float fUpdateY = _mapArea.yMin + this._navigatorDistanceXScale;
            kNewPos.x = (kNewPos.x - kOldPos.x) * (fUpdateY - kOldPos.y) / (kNewPos.y - kOldPos.y) + kOldPos.x;
            kNewPos.y = fUpdateY;
        }
        else if (kNewPos.y > _mapArea.yMax)
        {
            float fUpdateY = _mapArea.yMax - this._navigatorDistanceYScale;
            kNewPos.x = (kNewPos.x - kOldPos.x) * (fUpdateY - kOldPos.y) / (kNewPos.y - kOldPos.y) + kOldPos.x;
            kNewPos.y = fUpdateY;
        }
    }

    //是否以内
    public bool IsIn(ViVector3 pos)
    {
        // Inclusive on all four edges of _mapArea, and only x and y are tested.
        bool bIsIn = ((pos.x >= _mapArea.xMin) && (pos.x <= _mapArea.xMax) && (pos.y >= _mapArea.yMin) && (pos.y <= _mapArea.yMax));

        return bIsIn;
    }

    //是否正在加载资源
    public bool IsLoading()
    {
        // Depends only on the workflow's Count, so it reflects the waits that InitWorkEvent
        // registered.
        return (0 != _workFollowevent.Count);
    }

    /// <summary>
    /// 获取水晶攻击范围内的随机点
    /// </summary>
    /// <returns></returns>
    public ViVector3 GetTargetPos(ViVector3 kTargetPos, float fAttackRangeInf, float fAttackRangeSup)
    {
        // Tries up to 15 random points in the ring around the target, keeping the first one that
        // is inside the map and not blocked on the ground layer. Note that it tests x and y here.
        for (int i = 0; i < 15; ++i)
        {
            ViVector3 kTry = ViRandom.Value(kTargetPos, fAttackRangeInf, fAttackRangeSup);
            if (GameWorld.Instance.Scene.IsIn(kTry) && !NavigationCommon.IsBlockNavLayerGround(kTry.x, kTry.y))
            {
                return kTry;
            }
        }

        // After 15 failures a fresh random point is returned without any check, so the result can
        // be blocked or outside the map.
        return ViRandom.Value(kTargetPos, fAttackRangeInf, fAttackRangeSup);
    }

    /// <summary>
    /// Radians to degrees with a truncated pi, so a yaw of 3.1415926 gives 180.
    /// </summary>
    private double GetAngleTemp(double yaw)
    {
        return 180 * yaw / 3.1415926;
    }

    /// <summary>
    /// Places the point on the line from the target toward kSelfPos. It uses fAttackRangeMax, or
    /// fAttackRangeMin when fDistanceToTarget is already below the minimum. Example: self (10,0),
    /// target (0,0), distance 10 and range 2 to 5 give yaw 0 and the point (5,0).
    /// </summary>
    public ViVector3 GetTargetPos(ViVector3 kSelfPos, ViVector3 kTargetPos, float fAttackRangeMin, float fAttackRangeMax, float fDistanceToTarget)
    {
        // A vertical line has no finite slope for Atan, so nearly equal x values fall back to a
        // random ring point.
        if (Math.Abs(kSelfPos.x - kTargetPos.x) < 0.0001)
        {
            return GetTargetPos(kTargetPos, fAttackRangeMin, fAttackRangeMax);
        }

        ViVector3 kTry = new ViVector3();
        // Atan only returns angles between -90 and 90 degrees. The branch below therefore flips
        // the offset when the self position lies to the left of the target.
        double yaw = Math.Atan((double)((kSelfPos.y - kTargetPos.y) / (kSelfPos.x - kTargetPos.x)));
        float fRand = fAttackRangeMax;

        if (fDistanceToTarget < fAttackRangeMin)
        {
            fRand = fAttackRangeMin;
        }

        if (kSelfPos.x > kTargetPos.x)
        {
            kTry.x = (float)(kTargetPos.x + fRand * Math.Cos(yaw));
            kTry.y = (float)(kTargetPos.y + fRand * Math.Sin(yaw));
        }
        else
        {
            kTry.x = (float)(kTargetPos.x - fRand * Math.Cos(yaw));
            kTry.y = (float)(kTargetPos.y - fRand * Math.Sin(yaw));
        }

        // Only the ground-layer block is checked here, not IsIn. A blocked point falls back to the
        // random ring search.
        bool bIsBlockNavLayerGround = NavigationCommon.IsBlockNavLayerGround(kTry.x, kTry.y);
        if (bIsBlockNavLayerGround)
        {
            return GetTargetPos(kTargetPos, fAttackRangeMin, fAttackRangeMax);
        }
        return kTry;
    }

    /// <summary>
    /// _kProgress is null until LoadMap has run, so this and the other forwarding calls below need
    /// a loaded map.
    /// </summary>
    public void AddNpc(SpaceNPCProperty kProperty)
    {
        _kProgress.AddNpc(kProperty);
    }

    //敌人
    public void AddEnemy(ServantInPlayerProperty kPropertty)
    {
        _kProgress.AddEnemy(kPropertty);
    }

    //战斗技能
    public void AddOnFightShipSkill(int shipSkillID)
    {
        _kProgress.AddOnFightShipSkill(shipSkillID);
    }

    //友方
    public void AddFriend(ServantInPlayerProperty kPropertty)
    {
        _kProgress.AddFriend(kPropertty);
    }

    public ServantInPlayerProperty GetFriend()
    {
        return _kProgress.GetFriend();
    }

    /// <summary>
    /// 敌方玩家请求对手属性
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public ServantInPlayerProperty GetEnemyPlayerProperty(ulong heroID)
    {
        return _kProgress.GetEnimyProperty(heroID);
    }

    /// <summary>
    /// 除自己外副本队伍中的其他都是敌方
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public bool IsEnemy(ulong heroID)
    {
        return _kProgress.IsEnemy(heroID);
    }

    /// <summary>
    /// Casts the progress to BattleActivitySpace, which Create builds for ACTIVITY_SPACE. In any
    /// other space the cast throws.
    /// </summary>
    public ServantInPlayerProperty GetBoss()
    {
        BattleActivitySpace space = ((BattleActivitySpace)_kProgress);
        return space.GetEnemy();
    }

    public List<ServantInPlayerProperty> GetEnemyList()
    {
        return _kProgress.GetEnemyList();
    }

    //杀死NPC
    public void KillNpc(ulong uiID)
    {
        // The tip entry for the same ID is removed after the progress handles the kill.
        _kProgress.KillNPC(uiID);
        MonsterTipDAL.Instance.Remove(uiID);
    }

    //进入场景
    public void EnterSpace()
    {
        // The progress enters and the camera is reset before any window decisions are made.
        _kProgress.EnterSpace();
        cMainCameraManager.Instance.ResetCamera();
        // Story, arena and grab spaces only switch on the UI camera and end the entry movie. The
        // two lobby branches below choose which window to reopen.
        if (GameWorld.Instance.IsStorySpace() || GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsGrabSpace())
        {
            UIFrameCheck.OpenUICamera();

            if (Player.LocalPlayer != null)
            {
                Player.LocalPlayer.EndCaveEnterMovie();
            }
        }
        else if (GameWorld.Instance.IsInBigSpace())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN);
            // A pending level-up return target wins over everything else. It is parsed with
            // Convert.ToInt32, so a non-numeric value throws. A positive ID other than 22 jumps to
            // that system; otherwise the level-up window is destroyed.
            if (AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd != string.Empty)
            {
                AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule = WndModuleDefine.WNDMODULE.WND_None;
                int iBackToWnd = Convert.ToInt32(AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd);
                if (iBackToWnd > 0 && iBackToWnd != 22)
                {
                    AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(iBackToWnd, AllWndInstance.Instance.MainWndInstance, true);
                }
                else
                {
                    cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP);
                }

                AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd = string.Empty;
                // This return also skips LocalPlayStatsDAL.EnterSpace at the end of the method.
                return;
            }

            WndModuleDefine.WNDMODULE autoPopChild = WndModuleDefine.WNDMODULE.WND_None;
            // _OpenSystem runs before TrackWndModule is cleared, because its WND_SERVANT case
            // reads the tracked module to decide whether to go through the chapter window.
            if (AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule != WndModuleDefine.WNDMODULE.WND_None)
            {
                autoPopChild = AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule;
                _OpenSystem(autoPopChild, out autoPopChild);
                AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule = WndModuleDefine.WNDMODULE.WND_None;
                if (autoPopChild == WndModuleDefine.WNDMODULE.WND_SERVANT)
                {
                    if (AllWndInstance.Instance.UIServantWndInstance.trackServantTemplateId > 0)
                        AllWndInstance.Instance.UIServantWndInstance.SetData(AllWndInstance.Instance.UIServantWndInstance.trackServantTemplateId);
                }
            }
            else
            {
                // With nothing tracked, the window is chosen from the kind of space just left.
                _TryProcessSuccess(out autoPopChild);
            }
        }
        else if (GameWorld.Instance.IsJiangHuSpace())
        {
            // JiangHu lobby version of the same flow. BeginBlock(2.0f) is called on the lobby
            // first, and any positive return ID jumps, with no exception for 22.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN);
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(2.0f);
            if (AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd != string.Empty)
            {
                AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule = WndModuleDefine.WNDMODULE.WND_None;
                int iBackToWnd = Convert.ToInt32(AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd);
                if (iBackToWnd > 0)
                {
                    AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(iBackToWnd, AllWndInstance.Instance.JiangHuLobbyMainWndInstance, true);
                }
                else
                {
                    cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP);
                }

                AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd = string.Empty;
                // As in the big-space branch, returning here skips the stats call at the end.
                return;
            }

            WndModuleDefine.WNDMODULE subSystem = WndModuleDefine.WNDMODULE.WND_None;
            if (AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule != WndModuleDefine.WNDMODULE.WND_None)
            {
                subSystem = AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule;
                _OpenSystem(subSystem, out subSystem);
                AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule = WndModuleDefine.WNDMODULE.WND_None;
                if (subSystem == WndModuleDefine.WNDMODULE.WND_SERVANT)
                {
                    if (AllWndInstance.Instance.UIServantWndInstance.trackServantTemplateId > 0)
                        AllWndInstance.Instance.UIServantWndInstance.SetData(AllWndInstance.Instance.UIServantWndInstance.trackServantTemplateId);
                }
            }
            else
            {
                _TryProcessSuccess(out subSystem);
            }
        }

        // Reached for story, arena, grab and other spaces, and for both lobby branches when no
        // level-up return was pending.
        LocalPlayStatsDAL.Instance.EnterSpace();
    }

    /// <summary>
    /// Opens a module under the main window, or under the JiangHu lobby when in that space. The out
    /// value is always the input module unchanged, even when WND_RALATIONSHIP returns early.
    /// </summary>
    void _OpenSystem(WndModuleDefine.WNDMODULE autoPopChild, out WndModuleDefine.WNDMODULE type)
    {
        type = autoPopChild;
        ViewController viewController = AllWndInstance.Instance.MainWndInstance;
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            viewController = AllWndInstance.Instance.JiangHuLobbyMainWndInstance;
        }

        switch (autoPopChild)
        {
            case WndModuleDefine.WNDMODULE.WND_PVP:
                viewController.SwitchToChild(autoPopChild);
                break;

            case WndModuleDefine.WNDMODULE.WND_LevelChapter:
                viewController.SwitchToChild(autoPopChild);
                break;
            case WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE:
                viewController.SwitchToChild(autoPopChild);
                break;
            // Rival selection sits inside the mental window, so the parent is opened first and
            // then its child.
            case WndModuleDefine.WNDMODULE.WND_SelectRivalWND:
                viewController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MENTAL);
                AllWndInstance.Instance.MentalWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SelectRivalWND);
                AllWndInstance.Instance.SelectRivalWndInstance.SetData();
                break;
            case WndModuleDefine.WNDMODULE.WND_SERVANT:
                {
                    // Taken only while TrackWndModule still holds WND_SERVANT. A servant window
                    // whose parent is LevelChapter is reopened inside the chapter window, and the
                    // parent marker is cleared so this happens once.
                    if (AllWndInstance.Instance.UIItemTrackWndInstance.TrackWndModule == WndModuleDefine.WNDMODULE.WND_SERVANT)
                    {
                        if (AllWndInstance.Instance.UIServantWndInstance.parentMoudleName == WndModuleDefine.WNDMODULE.WND_LevelChapter)
                        {
                            AllWndInstance.Instance.UIServantWndInstance.parentMoudleName = WndModuleDefine.WNDMODULE.WND_None;
                            viewController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelChapter);
                            AllWndInstance.Instance.LevelChapterWndInstance.SwitchToChild(autoPopChild);
                            break;
                        }
                    }
                    viewController.SwitchToChild(autoPopChild);
                    break;
                }

            case WndModuleDefine.WNDMODULE.WND_ACTIVITY:
                {
                    viewController.SwitchToChild(autoPopChild);
                    // The activity type comes from the formation window's space when the previous
                    // space was an activity; otherwise ACTIVITY_TYPE_NONE is used.
                    if (GameWorld.Instance.LastSpaceIsActivity())
                    {
                        AllWndInstance.Instance.ActivityWndWndInstance.SetData((ActivitySpace.ActivitySpaceType)AllWndInstance.Instance.FormationWndInstance.space.ActivityType.Value);
                    }
                    else
                    {
                        AllWndInstance.Instance.ActivityWndWndInstance.SetData(ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE);
                    }
                    break;
                }
            case WndModuleDefine.WNDMODULE.WND_RALATIONSHIP:
                // If the function is not open, nothing is switched and the method returns.
                if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_RALATIONSHIP, true))
                {
                    return;
                }
                viewController.SwitchToChild(autoPopChild);
                AllWndInstance.Instance.RalationShipInstance.SetData(1001);
                if (GameWorld.Instance.LastSpaceIsStoryGrab())
                {
                    UIRalationComponent.RalationTypeEnter = true;
                    AllWndInstance.Instance.RalationShipInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelInfo);
                    AllWndInstance.Instance.LevelInfoWndInstance.SetData(GameWorld.Instance.LastSpaceID);
                }
                break;

            case WndModuleDefine.WNDMODULE.WND_MENTAL:
                {
                    viewController.SwitchToChild(autoPopChild);
                    AllWndInstance.Instance.MentalWndInstance.SetData(0);
                    break;
                }

            // Opens the servant window for the template ID kept by the magic window. It then opens
            // the magic child with that servant's property from the local player.
            case WndModuleDefine.WNDMODULE.WND_SERVANT_MAGIC:
                viewController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT);
                AllWndInstance.Instance.UIServantWndInstance.SetData((int)AllWndInstance.Instance.UIServantMagicWndInstance.servantTemplateID);
                AllWndInstance.Instance.UIServantWndInstance.SwitchToChild(autoPopChild);
                ReceiveDataServantInPlayerProperty savantProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)AllWndInstance.Instance.UIServantMagicWndInstance.servantTemplateID);
                AllWndInstance.Instance.UIServantMagicWndInstance.SetData(savantProperty);
                break;

            default:
                viewController.SwitchToChild(autoPopChild);
                break;
        }
    }

    /// <summary>
    /// Chooses a window from the type of the previous space, and the first matching check wins. It
    /// returns false and leaves WND_None when nothing matches. The faction copy case opens the
    /// union window and defers the switch to its copy child to a callback. That case leaves
    /// autoPopChild as WND_None.
    /// </summary>
    bool _TryProcessSuccess(out WndModuleDefine.WNDMODULE autoPopChild)
    {
        bool ret = true;
        autoPopChild = WndModuleDefine.WNDMODULE.WND_None;

        if (GameWorld.Instance.LastSpaceIsWuDaoHui())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_WUDAOHUI, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsDual() && GameWorld.Instance.IsInBigSpace())
        {
            // Dual only counts while in the big space; otherwise the later checks are tried.
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_Friend, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsArena())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_PVP, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsStory() || GameWorld.Instance.LastSpaceIsEliteSpace())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_LevelChapter, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsTower())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE, out autoPopChild);
        }
        else if (GameWorld.Instance.LastIsGrab())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_SelectRivalWND, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsActivity())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_ACTIVITY, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsStoryGrab())
        {
            _OpenSystem(WndModuleDefine.WNDMODULE.WND_RALATIONSHIP, out autoPopChild);
        }
        else if (GameWorld.Instance.LastSpaceIsFactionCopy())
        {
            AllWndInstance.Instance.UIUnionWndInstance.UseMainPanelEnter();
            AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndForHasUnion(() =>
            {
                AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UNION_COPY);
            }
            );
        }
        else
        {
            ret = false;
        }

        return ret;
    }

    //退出场景
    public void ExitSpace()
    {
        // Timers scheduled by the trigger methods are discarded and the list is emptied before the
        // progress object exits.
        if (mUsedTimerIDList.Count > 0)
        {
            for (int i = 0; i < mUsedTimerIDList.Count; i++)
            {
                TimeDispatcher.Instance.Discard(mUsedTimerIDList[i]);
            }
            mUsedTimerIDList.Clear();
        }
        _kProgress.ExitSpace();
    }

    public void ReachBattleArea()
    {
        _kProgress.ReachBattleArea();
    }

    public void MoveToBattleArea()
    {
        _kProgress.MoveToBattleArea();
    }

    public bool ShouldChoosePosInBattleArea(ViVector3 kHostPos, ViVector3 kTargetPos)
    {
        return _kProgress.ShouldChoosePosInBattleArea(kHostPos, kTargetPos);
    }

    public void SetTrigerID(int trigerID)
    {
        // Guarded because _kProgress exists only after LoadMap.
        if (_kProgress != null)
            _kProgress.TrigerID = trigerID;
    }

    /// <summary>
    /// 在摄影角色出生点上创建一个陷阱
    /// </summary>
    /// <param name="V3Pos">出生点</param>
    /// <param name="nNpcTampletID">该陷阱的npctampletid</param>
    /// <param name="fAngle">该陷阱的出生方向</param>
    /// <param name="bIsShow">该陷阱是否显示出来，true显示 false隐藏</param>
    public void CreateLocalTrapNpc(UnityEngine.Vector3 V3Pos, int nNpcTampletID, float fAngle = 1f, bool bIsShow = false)
    {
        LocalPlayerControler.Instance.CreateTrapNpc(V3Pos, nNpcTampletID, fAngle, bIsShow);
    }

    // 触发器逻辑
    public void RunTriger(int trigerID)
    {
        // The trigger list holds comma-separated object IDs, and int.Parse throws on an empty or
        // non-numeric entry. Objects are handled in list order.
        SetTrigerID(trigerID);
        //触发器分数据处理
        TriggerListStruct kList = ViSealedDB<TriggerListStruct>.GetData(trigerID);
        if (kList == null)
        {
            return;
        }

        var kCon = kList.kTriggerList.Split(',');
        foreach (var v in kCon)
        {
            int iD = int.Parse(v);
            var data = ViSealedDB<TriggerObjectStruct>.GetData(iD);
            if (data == null)
            {
                continue;
            }
            else if (data.Type == 2)
            {
                // The first type-2 object sets the box area and the enemy group, then ends the
                // loop, so objects listed after it are skipped.
                Debuginfo.Log("触发精英寻路");
                // Trigger positions and scales are multiplied by 0.01 before use.
                EnemyAutoFlushAgent.SetBoxArea(new UnityEngine.Vector3(data.Pos.X * 0.01f, data.Pos.Y * 0.01f, data.Pos.Z * 0.01f), new UnityEngine.Vector3(data.Scale.X * 0.01f, data.Scale.Y * 0.01f, data.Scale.Z * 0.01f));
                ManualAutoPlayModuleManager.SetEnemyGroup(0, 0, new UnityEngine.Vector3(data.Pos.X * 0.01f, data.Pos.Y * 0.01f, data.Pos.Z * 0.01f), 0f);
                break;
            }
            else if (data.Type == 1)
            {
                //创建阵营怪和中立怪
                SpaceNPCProperty kNpcProperty = _kProgress.GetNpsByID((ulong)data.ID);
                // Only a property with a non-zero ID is created and recorded.
                if (kNpcProperty.ID > 0uL)
                {
                    // The data's Z goes into the ViVector3's y and its Y into z. Example: Pos
                    // (1200, 50, 3400) becomes (12, 34, 0.5).
                    kNpcProperty.Pos = new ViVector3(data.Pos.X * 0.01f, data.Pos.Z * 0.01f, data.Pos.Y * 0.01f);
                    LocalPlayerControler.Instance.CreateNPC(kNpcProperty);
                    _kProgress.AddCreateNpc(kNpcProperty);
                }
            }
        }
    }

    /// <summary>
    /// 获取场景类型
    /// </summary>
    /// <returns></returns>
    public int GetSenceType()
    {
        // Returns 0 before LoadMap has stored _Info.
        if (_Info != null)
            return _Info.FightSpaceType.Value;
        return 0;
    }

    /// <summary>
    /// 获取英雄位置
    /// </summary>
    /// <returns></returns>
    public UnityEngine.Vector3 GetPosByHeroId(ulong ulHeroId)
    {
        // Every link in the chain is checked. Vector3.zero is returned when any link is missing,
        // and callers cannot tell that apart from a real origin position.
        if (GetBattleProgress() == null || GetBattleProgress().m_pBattleFormation == null
            || GetBattleProgress().m_pBattleFormation.GetFormation() == null
            || GetBattleProgress().m_pBattleFormation.GetFormation().GetFormationInfo() == null)
        {
            return UnityEngine.Vector3.zero;
        }
        return GetBattleProgress().m_pBattleFormation.GetFormation().GetFormationInfo().GetCurPosbyHeroId(ulHeroId);
    }

    /// <summary>
    /// 转换动态位置
    /// </summary>
    /// <returns></returns>
    public void ResetDnyPosByCurPos()
    {
        if (GetBattleProgress() == null || GetBattleProgress().m_pBattleFormation == null
            || GetBattleProgress().m_pBattleFormation.GetFormation() == null
            || GetBattleProgress().m_pBattleFormation.GetFormation().GetFormationInfo() == null)
        {
            return;
        }
        GetBattleProgress().m_pBattleFormation.GetFormation().GetFormationInfo().ResetDnyPosByCurPos();
    }

    /// <summary>
    /// 获取副本进度
    /// </summary>
    /// <returns></returns>
    public SpaceBattleProgress GetBattleProgress()
    {
        // Null until LoadMap has created the progress.
        if (_kProgress == null)
            return null;
        return _kProgress;
    }

    #region Update

    //逻辑帧更新
    public void Update()
    {
        // Does nothing until LoadMap has created a progress. Waypoints, NPC creation, characters
        // and then the progress are updated in that order, and the NPC creation step is skipped
        // once the level is settled.
        if (_kProgress == null)
            return;
        WayPointManager.Instance.Update();
        if (LevelConditionManager.IsSettle == false)
            LocalPlayerControler.Instance.UpdateCreateNpc();

        cCharacterManager.Instance.Update();

        _kProgress.Update();
    }

    //激活寻路触发器
    /**
     * 触发器行为
     * 1 = 出生
     * 2 = 开始寻路,遇怪攻击
     * 3 = 传送
     **/
    public void TriggerAction_ActiveNavTrigger(int triggerGroupFullID)
    {
        // Only the first type-2 object in the group is handled. The loop breaks after it, whether
        // it runs now or is scheduled.
        List<TriggerObjectStruct> kTriggerObjectList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(triggerGroupFullID);
        if (kTriggerObjectList == null)
        {
            return;
        }

        if (kTriggerObjectList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < kTriggerObjectList.Count; i++)
        {
            TriggerObjectStruct kTOS = kTriggerObjectList[i];
            if (kTOS == null)
            {
                continue;
            }
            else if (kTOS.Type == 2)
            {
                //记录当前场景触发器ID
                SetTrigerID(triggerGroupFullID);
                //执行所有寻路触发器对象
                if (kTOS.Delay <= 0)
                {
                    // The immediate form passes the group and object IDs to SetBoxArea, which
                    // RunTriger does not.
                    EnemyAutoFlushAgent.SetBoxArea(new UnityEngine.Vector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Y * 0.01f, kTOS.Pos.Z * 0.01f), new UnityEngine.Vector3(kTOS.Scale.X * 0.01f, kTOS.Scale.Y * 0.01f, kTOS.Scale.Z * 0.01f), triggerGroupFullID, kTOS.ID);
                    ManualAutoPlayModuleManager.SetEnemyGroup(0, 0, new UnityEngine.Vector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Y * 0.01f, kTOS.Pos.Z * 0.01f), 0f);
                    UnityEngine.Vector3 p = new UnityEngine.Vector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Y * 0.01f, kTOS.Pos.Z * 0.01f);
                    Debuginfo.Log("TriggerManager|CreateBox" + triggerGroupFullID.ToString() + "|(" + p.ToString() + ")-(");
                }
                else
                {
                    // Delay is divided by 100 before it is passed to the timer, so 250 becomes
                    // 2.5. The timer ID is kept so ExitSpace can discard it, and the handler
                    // removes the ID again when it fires.
                    DelayLevelTriggerEventObject eventData = TimerEventCreater.Timer<DelayLevelTriggerEventObject>();
                    eventData.triggerID = triggerGroupFullID;
                    eventData.tos = kTOS;
                    mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(new TimeDispatcher.TimerEvent(DelayActiveNavTriggerHandler), eventData, kTOS.Delay / 100f));
                }
                break;
            }
        }
    }

    //激活传送触发器
    public void TriggerAction_ActiveJumpTrigger(int triggerGroupFullID)
    {
        // Same shape as the navigation trigger, but it handles the first type-3 object and starts
        // the master check instead of setting an enemy group.
        List<TriggerObjectStruct> kTriggerObjectList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(triggerGroupFullID);
        if (kTriggerObjectList == null)
        {
            return;
        }

        if (kTriggerObjectList.Count == 0)
        {
            return;
        }

        Debuginfo.Log("激活传送触发器");
        for (int i = 0; i < kTriggerObjectList.Count; i++)
        {
            TriggerObjectStruct kTOS = kTriggerObjectList[i];
            if (kTOS == null)
            {
                continue;
            }
            else if (kTOS.Type == 3)
            {
                Debuginfo.Log("触发传送触发器");
                //记录当前场景触发器ID
                SetTrigerID(triggerGroupFullID);
                //执行所有传送触发器对象
                if (kTOS.Delay <= 0)
                {
                    EnemyAutoFlushAgent.SetBoxArea(new UnityEngine.Vector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Y * 0.01f, kTOS.Pos.Z * 0.01f), new UnityEngine.Vector3(kTOS.Scale.X * 0.01f, kTOS.Scale.Y * 0.01f, kTOS.Scale.Z * 0.01f), triggerGroupFullID, kTOS.ID);
                    ManualAutoPlayModuleManager.StartMasterCheck(0, 0, new UnityEngine.Vector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Y * 0.01f, kTOS.Pos.Z * 0.01f), 0f);
                    UnityEngine.Vector3 p = new UnityEngine.Vector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Y * 0.01f, kTOS.Pos.Z * 0.01f);
                    Debuginfo.Log("TriggerManager|CreateBox" + triggerGroupFullID.ToString() + "|(" + p.ToString() + ")-(");
                }
                else
                {
                    DelayLevelTriggerEventObject eventData = TimerEventCreater.Timer<DelayLevelTriggerEventObject>();
                    eventData.triggerID = triggerGroupFullID;
                    eventData.tos = kTOS;
                    // The delayed form goes to DelayActiveJumpTriggerHandler. That handler starts
                    // the master check, as the immediate form does.
                    mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(new TimeDispatcher.TimerEvent(DelayActiveJumpTriggerHandler), eventData, kTOS.Delay / 100f));
                }
                break;
            }
        }
    }

    //测试路线生成
    private void _TryDrawPath()
    {
    }

    //延迟触发寻路操作
    public void DelayActiveNavTriggerHandler(float time, TimerEventObject _delayTriggerEvent)
    {
        // Removing its own ID first stops ExitSpace from discarding a timer that has already
        // fired. This relies on UniqueID matching the ID returned by the timer call.
        mUsedTimerIDList.Remove(_delayTriggerEvent.UniqueID);
        // An event of another type returns before Discard, so that object is not handed back to
        // TimerEventCreater.
        DelayLevelTriggerEventObject npcBronEvent = _delayTriggerEvent as DelayLevelTriggerEventObject;
        if (npcBronEvent == null)
        {
            return;
        }

        //执行所有寻路触发器对象
        if (npcBronEvent.tos != null)
        {
            // Same box area and enemy group as the immediate path, rebuilt from the stored trigger
            // object.
            EnemyAutoFlushAgent.SetBoxArea(new UnityEngine.Vector3(npcBronEvent.tos.Pos.X * 0.01f, npcBronEvent.tos.Pos.Y * 0.01f, npcBronEvent.tos.Pos.Z * 0.01f), new UnityEngine.Vector3(npcBronEvent.tos.Scale.X * 0.01f, npcBronEvent.tos.Scale.Y * 0.01f, npcBronEvent.tos.Scale.Z * 0.01f), npcBronEvent.triggerID, npcBronEvent.tos.ID);
            ManualAutoPlayModuleManager.SetEnemyGroup(0, 0, new UnityEngine.Vector3(npcBronEvent.tos.Pos.X * 0.01f, npcBronEvent.tos.Pos.Y * 0.01f, npcBronEvent.tos.Pos.Z * 0.01f), 0f);
        }

        //释放计时器
        TimerEventCreater.Discard<DelayLevelTriggerEventObject>(npcBronEvent);
    }

    /// <summary>
    /// Delayed form of the jump trigger's immediate branch, with the same timer bookkeeping as
    /// DelayActiveNavTriggerHandler.
    /// </summary>
    public void DelayActiveJumpTriggerHandler(float time, TimerEventObject _delayTriggerEvent)
    {
        mUsedTimerIDList.Remove(_delayTriggerEvent.UniqueID);
        DelayLevelTriggerEventObject npcBronEvent = _delayTriggerEvent as DelayLevelTriggerEventObject;
        if (npcBronEvent == null)
        {
            return;
        }

        //执行所有寻路触发器对象
        if (npcBronEvent.tos != null)
        {
            EnemyAutoFlushAgent.SetBoxArea(new UnityEngine.Vector3(npcBronEvent.tos.Pos.X * 0.01f, npcBronEvent.tos.Pos.Y * 0.01f, npcBronEvent.tos.Pos.Z * 0.01f), new UnityEngine.Vector3(npcBronEvent.tos.Scale.X * 0.01f, npcBronEvent.tos.Scale.Y * 0.01f, npcBronEvent.tos.Scale.Z * 0.01f), npcBronEvent.triggerID, npcBronEvent.tos.ID);
            ManualAutoPlayModuleManager.StartMasterCheck(0, 0, new UnityEngine.Vector3(npcBronEvent.tos.Pos.X * 0.01f, npcBronEvent.tos.Pos.Y * 0.01f, npcBronEvent.tos.Pos.Z * 0.01f), 0f);
        }

        //释放计时器
        TimerEventCreater.Discard<DelayLevelTriggerEventObject>(npcBronEvent);
    }

    //延迟触发生成NPC
    public void DelayBornTriggerCharacterHandler(float time, TimerEventObject _delayTriggerEvent)
    {
        mUsedTimerIDList.Remove(_delayTriggerEvent.UniqueID);
        DelayLevelTriggerEventObject npcBronEvent = _delayTriggerEvent as DelayLevelTriggerEventObject;
        if (npcBronEvent == null)
        {
            return;
        }

        //执行所有Npc创建对象
        if (npcBronEvent.tos != null)
        {
            // Creates the NPC at once with CreateNPC, using the same 0.01 scale and Y/Z swap as
            // the trigger methods.
            SpaceNPCProperty kNpcProperty = _kProgress.GetNpsByID((ulong)npcBronEvent.tos.ID);
            if (kNpcProperty.ID > 0uL)
            {
                kNpcProperty.Pos = new ViVector3(npcBronEvent.tos.Pos.X * 0.01f, npcBronEvent.tos.Pos.Z * 0.01f, npcBronEvent.tos.Pos.Y * 0.01f);
                LocalPlayerControler.Instance.CreateNPC(kNpcProperty);
                _kProgress.AddCreateNpc(kNpcProperty);
            }
        }

        //释放计时器
        TimerEventCreater.Discard<DelayLevelTriggerEventObject>(npcBronEvent);
    }

    /// <summary>
    /// 玩家死亡复活重新问线创建敌方角色
    /// </summary>
    public void FactionCopyRebirth()
    {
        _kProgress.AddInListSpaceNPC();
    }

    //触发Npc创建行为
    public void TriggerAction_BornTriggerCharacter(int triggerGroupFullID)
    {
        // Records a stat and adds the group to BornedGroupList before the list is checked, so a
        // missing or empty group is still counted as born.
        StatManager.RecordMainStatData("BornMonster", cGameChiefDispatcher.MapID.ToString(), triggerGroupFullID.ToString());
        List<TriggerObjectStruct> kTriggerObjectList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(triggerGroupFullID);
        BornedGroupList.Add(triggerGroupFullID);
        if (kTriggerObjectList == null)
        {
            return;
        }

        if (kTriggerObjectList.Count == 0)
        {
            return;
        }

        // Unlike the navigation and jump triggers, every type-1 object is processed, because this
        // loop has no break.
        for (int i = 0; i < kTriggerObjectList.Count; i++)
        {
            TriggerObjectStruct kTOS = kTriggerObjectList[i];
            if (kTOS == null)
            {
                continue;
            }
            else if (kTOS.Type == 1)
            {
                SetTrigerID(triggerGroupFullID);
                //执行所有Npc创建对象
                if (kTOS.Delay <= 0)
                {
                    SpaceNPCProperty kNpcProperty = _kProgress.GetNpsByID((ulong)kTOS.ID);
                    if (kNpcProperty.ID > 0uL)
                    {
                        kNpcProperty.Pos = new ViVector3(kTOS.Pos.X * 0.01f, kTOS.Pos.Z * 0.01f, kTOS.Pos.Y * 0.01f);
                        // Immediate objects go through AddCreateNpcList, while RunTriger and the
                        // delayed handler call CreateNPC directly. Update calls UpdateCreateNpc
                        // while the level is not settled.
                        LocalPlayerControler.Instance.AddCreateNpcList(kNpcProperty);
                        _kProgress.AddCreateNpc(kNpcProperty);
                    }
                }
                else
                {
                    DelayLevelTriggerEventObject eventData = TimerEventCreater.Timer<DelayLevelTriggerEventObject>();
                    eventData.triggerID = triggerGroupFullID;
                    eventData.tos = kTOS;
                    mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(new TimeDispatcher.TimerEvent(DelayBornTriggerCharacterHandler), eventData, kTOS.Delay / 100f));
                }
            }
        }
    }

    public void SetBoxArea(UnityEngine.Vector3 pos, UnityEngine.Vector3 size)
    {
        // Builds the rectangle from a centre and a full size, using x and y only. Example: pos
        // (10,20) with size (4,6) gives x from 8 to 12 and y from 17 to 23.
        _BoxArea = Rect.MinMaxRect(pos.x - size.x / 2.0f, pos.y - size.y / 2.0f, pos.x + size.x / 2.0f, pos.y + size.y / 2.0f);
    }

    public bool IsInBoxeArea(UnityEngine.Vector3 pos)
    {
        // Edges are inclusive, and only x and y are tested, matching SetBoxArea.
        return ((pos.x >= _BoxArea.xMin) && (pos.x <= _BoxArea.xMax) && (pos.y >= _BoxArea.yMin) && (pos.y <= _BoxArea.yMax));
    }

    #endregion
}
