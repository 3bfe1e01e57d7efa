/*
 * Keeps client-side records of other players' servants in the JiangHu space, keyed by player ID,
 * and decides which ones to show, move or ask the server about. Server updates enter the master
 * dictionary through AddSlavePlayerDataToAllDicAndSyncPos and SyncPositionToAllDic. A unit whose
 * model lags its target joins the run dictionary, and OtherPlayerUpdate steps it each frame. Every
 * half second MainPlayerUpdate deletes models that are out of camera view and sends visible units
 * either to model creation or into a request queue, which RequestDataUpdate sends as one batch. A
 * single instance lives between EnterScene and ExitScene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 江湖 远程侍从数据管理器 
/// </summary>
public class RemoteSlavePlayerDataManager : MonoBehaviour
{
    /// <summary>
    /// Numbered 0 to 3. LimitSlavePlayerByVipCount is compared as a plain int against 1 (SIMPLE)
    /// and 2 (COMPLEX), and is set to 3 (END) when a VIP pass finishes, so reordering these members
    /// changes that state machine.
    /// </summary>
    public enum CheckVipType
    {
        CHECK_VIP_TYPE_START,
        CHECK_VIP_TYPE_SIMPLE,
        CHECK_VIP_TYPE_COMPLEX,
        CHECK_VIP_TYPE_END
    }
    
    /// <summary>
    /// Set by EnterScene and cleared by ExitScene and OnDestroy. The public setter lets other code
    /// overwrite it directly.
    /// </summary>
    private static RemoteSlavePlayerDataManager mInstance;
    public static RemoteSlavePlayerDataManager Instance { get { return mInstance; } set { mInstance = value; } }

    private Transform mCacheManualTrans;
    private Transform mCacheCameraTrans;
    /// <summary>
    /// Offset and size in the x/z plane, relative to the main player. GetCheckRect shifts it, so a
    /// player at x 100, z 50 gives a rect spanning x 90 to 112 and z 30 to 55.
    /// </summary>
    public Rect mCheckRect = new Rect(-10, -20, 22, 25);//玩家位置偏移值和view range 
    //缓存所有并存的远程侍从数据字典  不设置上限
    private Dictionary<ulong, RemoteSlavePlayerUnit> mAllLocalRemoteSlavesDataDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();
    //缓存本轮运行的远程侍从数据
    private Dictionary<ulong, RemoteSlavePlayerUnit> mAllRunRemoteSlavesDataDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();
    //缓存已经请求的远程侍从数据
    private Dictionary<ulong, RemoteSlavePlayerUnit> mAllHasRequestRemoteSlavesDataDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();

    //缓存需要请求的远程侍从数据
    private Dictionary<ulong, RemoteSlavePlayerUnit> mAllNeedRequestRemoteSlavesDataDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();
    /// <summary>
    /// Mirrors mAllNeedRequestRemoteSlavesDataDic in insertion order. The dictionary provides the
    /// duplicate check and the list provides the send order, and RequestDataUpdate clears both
    /// together.
    /// </summary>
    private List<RemoteSlavePlayerUnit> mAllNeedRequestRemoteSlavesDataList = new List<RemoteSlavePlayerUnit>();
    //缓存当前需要制作侍从数据
    private List<RemoteSlavePlayerUnit> createUnitPrefabList = new List<RemoteSlavePlayerUnit>();
    //缓存当前批需要进行移除的对象
    private List<RemoteSlavePlayerUnit> removeUnitList = new List<RemoteSlavePlayerUnit>();

    //缓存上一次检查的帧数
    private float mLastOtherPlayerMoveCheckTime;
    private float mOtherPlayerMoveCheckTimeInternal = 0.5f;

    /// <summary>
    /// MainPlayerUpdate runs its scan at most once per mMainPlayerMoveCheckTimeInternal seconds of
    /// Time.time, measured from this stamp.
    /// </summary>
    private float mLastMainPlayerMoveCheckTime = 0;
    private float mMainPlayerMoveCheckTimeInternal = 0.5f;

    /// <summary>
    /// Distance in world units below which CheckDataMove treats the model as already at its target
    /// and starts no move.
    /// </summary>
    private float mMoveMinDistance = 0.5f;

    /// <summary>
    /// State read by RequestDataUpdate and LimitRemoteSlaveToShowByVip. A value of 2 runs the
    /// VIP-limited pass on the next MainPlayerUpdate scan, after which it becomes 3. A value of 1
    /// becomes 3 once the need-request list is empty, and Reset returns it to 0.
    /// </summary>
    public int LimitSlavePlayerByVipCount =    0;

    /// <summary>
    /// Keyed by the local player's ID, so it holds at most one entry. UnitLastClickUpdate ticks
    /// that entry every frame.
    /// </summary>
    private Dictionary<ulong, LocalEntityPositionSyncUnit> mAllNeedMutilClickCheckDic = new Dictionary<ulong, LocalEntityPositionSyncUnit>();

    /// <summary>
    /// Raised when a unit is queued for a request and lowered when RequestDataUpdate sends the
    /// batch.
    /// </summary>
    private bool mIsNeedRequest = false;

    /// <summary>
    /// 往远程修正数据 并直接generate出去
    /// </summary>
    /// <param name="_property"></param>
    /// <param name="info"></param>
    public void AddSlavePlayerDataToAllDicAndSyncPos(MSpaceSwordsmanInfo _property, MSpacePlayerProperty info, bool isShowVip = false)
    {
        // An existing record keeps its ModelPosition and only gets a new target, so CheckDataMove
        // can animate from where the model is now toward SlavePosition. Profile fields are
        // refreshed only when the property carries a non-empty name, and VipLevel only when
        // isShowVip is set.
        if (mAllLocalRemoteSlavesDataDic.ContainsKey(_property.PlayerID))
        {
            RemoteSlavePlayerUnit unit = mAllLocalRemoteSlavesDataDic[_property.PlayerID];
            unit.SlavePosition = new Vector3(_property.Pos.x, _property.Pos.y, _property.Pos.z);
            // When GetGroundHeight returns -100 the server's y is kept. Any other result snaps the
            // target onto the sampled ground height.
            float groundHeight = NavigationCommon.GetGroundHeight(unit.SlavePosition.x, unit.SlavePosition.z);
            unit.SlavePosition.y = groundHeight == -100 ? unit.SlavePosition.y : groundHeight;
            if (!string.IsNullOrEmpty(info.Name))
            {
                unit.SlaveTemplate = info.ServantTemplateID;
                unit.PlayerName = info.Name;
                unit.PlayerLevel = (uint)info.PlayerLevel;
                unit.TitleID = info.TitleID;
                unit.EquipMasterStarID = info.EquipStarMaster;
                unit.SuiteRank = info.SuitRank;
                if (isShowVip)
                {
                    unit.VipLevel = info.VipLevel;
                }
                unit.PlayerProperty = info;
            }

            if (isShowVip)
            {
                mAllLocalRemoteSlavesDataDic[_property.PlayerID].VipLevel = info.VipLevel;
            }
            
            // Starts a move only if the target is at least mMoveMinDistance away from the model.
            // For example, a model at (0,0,0) with a target at (0.3,0,0.3) is about 0.42 away and
            // stays put.
            CheckDataMove(unit);
        }
        else
        {
            // A new record comes from the RemoteSlavePlayerUnit pool and is placed directly at its
            // target, with ModelPosition equal to SlavePosition, so it is not added to the run
            // dictionary. PlayerLevel and PlayerProperty are not filled in on this path.
            RemoteSlavePlayerUnit unit = RemoteSlavePlayerUnit.GetInstance();
            unit.SlaveID = _property.PlayerID;

            //设置缓冲位置
            unit.SlavePosition = new Vector3(_property.Pos.x, _property.Pos.y, _property.Pos.z);
            float groundHeight = NavigationCommon.GetGroundHeight(unit.SlavePosition.x, unit.SlavePosition.z);
            unit.SlavePosition.y = groundHeight == -100 ? unit.SlavePosition.y : groundHeight;

            //设置移动位置
            unit.SlaveTemplate = info.ServantTemplateID;
            unit.ModelPosition = unit.SlavePosition;
            unit.IsDataMoving = false;
            if (!string.IsNullOrEmpty(info.Name))
            {
                unit.SlaveTemplate = info.ServantTemplateID;
                unit.PlayerName = info.Name;
            }

            unit.TitleID = info.TitleID;
            unit.EquipMasterStarID = info.EquipStarMaster;
            unit.SuiteRank = info.SuitRank;
            if (isShowVip)
            {
                unit.VipLevel = info.VipLevel;
            }
            // Add throws if the ID is already present, which the ContainsKey branch above rules
            // out.
            mAllLocalRemoteSlavesDataDic.Add(unit.SlaveID, unit);
        }
    }

    /// <summary>
    /// Returns null when the ID has no record.
    /// </summary>
    public RemoteSlavePlayerUnit GetPlayerUnit(ulong playerID)
    {
        if (mAllLocalRemoteSlavesDataDic.ContainsKey(playerID))
        {
            return mAllLocalRemoteSlavesDataDic[playerID];
        }
        return null;
    }

    /// <summary>
    /// Compares the model's current position with the latest target. A move that starts is
    /// registered in the run dictionary, so OtherPlayerUpdate steps it each frame.
    /// </summary>
    private void CheckDataMove(RemoteSlavePlayerUnit data)
    {
        if (Vector3.Distance(data.ModelPosition, data.SlavePosition) < mMoveMinDistance)
        {
            return;
        }

        data.BeginMove();
        AddRunSlavePlayerData(data.SlaveID);
    }

    /// <summary>
    /// 移除出整个远程数据管理 不作保留
    /// </summary>
    /// <param name="id"></param>
    public void RemoveSlavePlayerDataFromAllDic(ulong id)
    {
        // The unit is fetched before any removal so it can still be handed back to the pool after
        // all four dictionaries drop it.
        RemoteSlavePlayerUnit unit = mAllLocalRemoteSlavesDataDic.ContainsKey(id) ? mAllLocalRemoteSlavesDataDic[id] : null;

        if (mAllLocalRemoteSlavesDataDic.ContainsKey(id))
        {
            mAllLocalRemoteSlavesDataDic.Remove(id);
        }
        if (mAllRunRemoteSlavesDataDic.ContainsKey(id))
        {
            mAllRunRemoteSlavesDataDic.Remove(id);
        }
        if (mAllHasRequestRemoteSlavesDataDic.ContainsKey(id))
        {
            mAllHasRequestRemoteSlavesDataDic.Remove(id);
        }
        // The need-request list is left as is. RequestDataUpdate skips any list entry whose ID is
        // no longer in the need-request dictionary.
        if (mAllNeedRequestRemoteSlavesDataDic.ContainsKey(id))
        {
            mAllNeedRequestRemoteSlavesDataDic.Remove(id);
        }

        if (unit != null)
        {
            // Discard runs last, once none of the four dictionaries here refers to the unit.
            RemoteSlavePlayerUnit.Discard(unit);
        }
    }

    #region 添加or删除局部移动的操作

    /// <summary>
    /// Only IDs already in the master dictionary can run; unknown IDs are logged and ignored. An ID
    /// that is already running is a no-op, so repeated calls never add it twice.
    /// </summary>
    public void AddRunSlavePlayerData(ulong id)
    {
        if (!mAllLocalRemoteSlavesDataDic.ContainsKey(id))
        {
            HayDebug.LogError("[you try run a SlavesData,but it not exist in mAllLocalRemoteSlavesDataDic]");
            return;
        }

        if (mAllRunRemoteSlavesDataDic.ContainsKey(mAllLocalRemoteSlavesDataDic[id].SlaveID))
        {
            return;
        }

        mAllRunRemoteSlavesDataDic.Add(mAllLocalRemoteSlavesDataDic[id].SlaveID, mAllLocalRemoteSlavesDataDic[id]);
    }

    /// <summary>
    /// Logs and returns when the ID is not running. OtherPlayerUpdate calls this only for units it
    /// has just found in the run dictionary.
    /// </summary>
    public void RemoveRunSlavePlayerData(ulong id)
    {
        if (!mAllRunRemoteSlavesDataDic.ContainsKey(id))
        {
            HayDebug.LogError("[you try run a SlavesData,but it not exist in mCurRunRemoteSlavesDataDic]");
            return;
        }
        mAllRunRemoteSlavesDataDic.Remove(id);
    }

    #endregion

    #region MonoBehaviours 函数

    /// <summary>
    /// The singleton is cleared before Reset, so Instance already reads null while Reset discards
    /// pooled units. The Destroy call in ExitScene ends up here.
    /// </summary>
    void OnDestroy()
    {
        mInstance = null;
        Reset();
    }

    private void Reset()
    {
        mCacheManualTrans = null;
        mCacheCameraTrans = null;

        // Only units in the has-request dictionary are handed to Discard; the other collections
        // are simply cleared.
        foreach (RemoteSlavePlayerUnit unit in mAllHasRequestRemoteSlavesDataDic.Values)
        {
            RemoteSlavePlayerUnit.Discard(unit);
        }

        mAllHasRequestRemoteSlavesDataDic.Clear();
        mAllLocalRemoteSlavesDataDic.Clear();
        mAllNeedRequestRemoteSlavesDataDic.Clear();
        mAllNeedRequestRemoteSlavesDataList.Clear();
        mAllNeedMutilClickCheckDic.Clear();

        mAllRunRemoteSlavesDataDic.Clear();

        // Back to 0, a value that neither RequestDataUpdate nor LimitRemoteSlaveToShowByVip acts
        // on.
        LimitSlavePlayerByVipCount = 0;
    }

    /// <summary>
    ///  切换到江湖场景时调用EnterScene
    /// </summary>
    public static void EnterScene()
    {
        // Outside the JiangHu space no manager is created. A second call while an instance exists
        // does nothing.
        if (!GameWorld.Instance.IsJiangHuSpace())
        {
            return;
        }

        if (mInstance == null)
        {
            GameObject go = new GameObject();
            UnityLayerAndTags.ProcessLogicGameObjectSetting(go, "RemoteSlaveDataManager");
            // Parenting under MainRoot means that destroying that root also destroys this
            // manager's object.
            go.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
            mInstance = go.AddComponent<RemoteSlavePlayerDataManager>();
        }
    }

    /// <summary>
    /// 切换到非江湖场景时调用ExitScene
    /// 销毁实例的步骤
    /// </summary>
    public static void ExitScene()
    {
        if (mInstance == null)
        {
            return;
        }
        // Destroy takes effect at the end of the frame, when OnDestroy runs Reset. The field is
        // nulled now so Instance reads null immediately.
        Destroy(mInstance.gameObject);
        mInstance = null;
    }

    /// <summary>
    /// Each frame runs the visibility scan and create-or-queue step first, then the movement steps,
    /// then sends the queued batch. Units queued by this frame's scan are therefore requested in
    /// the same frame.
    /// </summary>
    void Update()
    {
        MainPlayerUpdate();
        OtherPlayerUpdate();
        RequestDataUpdate();
        UnitLastClickUpdate();
    }

    #endregion

    #region 更新同步远程数据逻辑

    /// <summary>
    /// Only updates the target of an existing record, and unknown IDs are ignored. Unlike
    /// AddSlavePlayerDataToAllDicAndSyncPos, this method starts no move.
    /// </summary>
    public void SyncPositionToAllDic(ulong id, Vector3 pos)
    {
        if (mAllLocalRemoteSlavesDataDic.ContainsKey(id))
        {
            float groundHeight = NavigationCommon.GetGroundHeight(pos.x, pos.z);
            // The ground height is sampled at the new x/z. A -100 no-hit value keeps the given y,
            // as in AddSlavePlayerDataToAllDicAndSyncPos.
            pos.y = groundHeight == -100 ? pos.y : groundHeight;
            mAllLocalRemoteSlavesDataDic[id].SlavePosition = pos;
        }
    }

    /// <summary>
    /// A unit whose data has already been requested and whose template is non-zero goes to model
    /// creation, with a one-servant property built from its cached fields. Any other unit is queued
    /// for a request once, guarded by the need-request dictionary.
    /// </summary>
    private void AddRemoteSlaveToCreateModelOrRequest(RemoteSlavePlayerUnit unit)
    {
        if (!GameWorld.Instance.IsJiangHuSpace()) { return; }

        if (mAllHasRequestRemoteSlavesDataDic.ContainsKey(unit.SlaveID) && unit.SlaveTemplate != 0)
        {
            MSpacePlayerProperty info = new MSpacePlayerProperty();
            info.Name = unit.PlayerName;
            info.PlayerID = unit.SlaveID;
            info.PlayerLevel = (int)unit.PlayerLevel;
            info.ServantTemplateID = unit.SlaveTemplate;
            info.VipLevel = unit.VipLevel;

            info.SwordsmanList = new MSpaceSwordsmanPropertyList();
            info.SwordsmanList.Element0 = new MSpaceSwordsmanProperty();
            info.SwordsmanList.Element0.ID = unit.SlaveID;
            info.SwordsmanList.Element0.Level = (ushort)unit.PlayerLevel;
            info.SwordsmanList.Element0.Pos = new ViVector3(unit.SlavePosition.x, unit.SlavePosition.y, unit.SlavePosition.z);
            info.SwordsmanList.Element0.TemplateID = unit.SlaveTemplate;
            
            // The master record is passed when present, otherwise null.
            RemoteSlavePlayerManager.OnlyAddRemoteSlaveOneTime(info, mAllLocalRemoteSlavesDataDic.ContainsKey(unit.SlaveID) ? mAllLocalRemoteSlavesDataDic[unit.SlaveID] : null);
        }
        else if (!mAllNeedRequestRemoteSlavesDataDic.ContainsKey(unit.SlaveID))
        {
            // A unit already requested but still on template 0 lands here again. RequestDataUpdate
            // then drops it because its ID is in the has-request dictionary, so each ID is
            // requested at most once until Reset.
            mAllNeedRequestRemoteSlavesDataList.Add(unit);
            mAllNeedRequestRemoteSlavesDataDic.Add(unit.SlaveID, unit);

            mIsNeedRequest = true;
        }
    }

    /// <summary>
    /// 主角数据的位置size框 移动数据
    /// </summary>
    public void MainPlayerUpdate()
    {
        if (!GameWorld.Instance.IsJiangHuSpace()) { return; }
		
        if (cCharacterManager.Instance.Manual == null || cCharacterManager.Instance.Manual.Root == null)
        {
            return;
        }

        // The manual's transform is cached once and reused by GetCheckRect and the gizmos until
        // Reset clears it.
        if (mCacheManualTrans == null)
        {
            mCacheManualTrans = cCharacterManager.Instance.Manual.Root.transform;
        }

        // With the 0.5 s interval, a scan at Time.time 10.0 blocks further scans until 10.5.
        if (Time.time < mLastMainPlayerMoveCheckTime + mMainPlayerMoveCheckTimeInternal)
        {
            return;
        }

        mLastMainPlayerMoveCheckTime = Time.time;

        Rect checkRect = GetCheckRect();

#region 判断模型数量是否够，VIP的判断
        // When the VIP-limited pass runs, it has already handled the chosen units, so the full
        // scan below is skipped for this tick.
        if (LimitRemoteSlaveToShowByVip())
        {
            return;
        }
#endregion

        // A unit out of camera view loses its model through DelRemoteSlave, after BeginMove is
        // called if it is still moving with a live bound character. A visible unit goes to
        // creation or to the request queue.
        foreach (RemoteSlavePlayerUnit unit in mAllLocalRemoteSlavesDataDic.Values)
        {
            if (unit == null)
            {
                continue;
            }

            //判断是否在视野里
            if (!MissionManager.IsVisibleByMainCamera(unit.ModelPosition + Vector3.up))
            {
                //添加到移除列表等待移除
                if (unit.IsDataMoving && unit.BindSlaveCharacter != null && unit.BindSlaveCharacter.Root != null)
                {
                    unit.BeginMove();
                }

                RemoteSlavePlayerManager.DelRemoteSlave(unit.SlaveID, false);
                continue;
            }

            AddRemoteSlaveToCreateModelOrRequest(unit);
        }
    }

    /// <summary>
    /// 对model内部分数据移动
    /// </summary>
    public void OtherPlayerUpdate()
    {
        if (!GameWorld.Instance.IsJiangHuSpace()) { return; }

        if (mAllRunRemoteSlavesDataDic.Count == 0)
        {
            return;
        }

        // Finished units are collected first and removed after the loop, because removing from a
        // Dictionary while enumerating its Values throws InvalidOperationException.
        removeUnitList.Clear();

        foreach (RemoteSlavePlayerUnit unit in mAllRunRemoteSlavesDataDic.Values)
        {
            // Each MoveUpdate advances the unit one step; a unit whose IsDataMoving turns false is
            // done and leaves the run dictionary.
            unit.MoveUpdate();
            if (!unit.IsDataMoving)
            {
                removeUnitList.Add(unit);
            }
        }
        
        for (int i = 0; i < removeUnitList.Count; i++)
        {
            RemoteSlavePlayerUnit unit = removeUnitList[i];
            RemoveRunSlavePlayerData(unit.SlaveID);
        }
    }

    /// <summary>
    /// 检测是否需要请求远程数据
    /// </summary>
    private void RequestDataUpdate()
    {
        if (!GameWorld.Instance.IsJiangHuSpace()) { return; }

        //只允许请求一次
        if (mAllNeedRequestRemoteSlavesDataList.Count == 0)
        {
            // State 1 moves to 3 on any frame where the need-request list is empty, before the
            // request flag is checked.
            if (LimitSlavePlayerByVipCount == 1)
            {
                LimitSlavePlayerByVipCount = 3;
            }
        }

        if (!mIsNeedRequest)
        {
            return;
        }

        if (mAllNeedRequestRemoteSlavesDataList.Count == 0)
        {
            return;
        }

        // The flag drops before sending, and a later AddRemoteSlaveToCreateModelOrRequest call
        // raises it again.
        mIsNeedRequest = false;

        List<ulong> playerIDList = new List<ulong>();
        for (int i = 0; i < mAllNeedRequestRemoteSlavesDataList.Count; i++)
        {
            RemoteSlavePlayerUnit unit = mAllNeedRequestRemoteSlavesDataList[i];
            // Skips entries that were already requested, and entries removed from the need-request
            // dictionary after they were queued.
            if (mAllHasRequestRemoteSlavesDataDic.ContainsKey(unit.SlaveID))
            {
                continue;
            }

            if (!mAllNeedRequestRemoteSlavesDataDic.ContainsKey(unit.SlaveID))
            {
                continue;
            }

            playerIDList.Add(unit.SlaveID);
            // Recording the ID here is what later lets AddRemoteSlaveToCreateModelOrRequest take
            // the creation branch once the template is known.
            mAllHasRequestRemoteSlavesDataDic.Add(unit.SlaveID, unit);

        }

        if (playerIDList.Count != 0)
        {
            HayDebug.Log("Request data");
            // One server request carries all the new IDs of this batch. Nothing is sent when every
            // entry was skipped.
            PlayerCellInvoker.OnRequestMSpacePInfo(Player.LocalPlayer, playerIDList);
        }
        
        // Both collections are cleared even for skipped entries, so the queue starts empty next
        // frame.
        mAllNeedRequestRemoteSlavesDataList.Clear();
        mAllNeedRequestRemoteSlavesDataDic.Clear();
    }

    private void UnitLastClickUpdate()
    {
        if (mAllNeedMutilClickCheckDic.Count == 0)
        {
            return;
        }

        foreach (var unit in mAllNeedMutilClickCheckDic.Values)
        {
            unit.LastSyncLocalPositionCheckUpdate();
        }
    }

    public void AddNeedMutilClickDic(LocalEntityPositionSyncUnit unit)
    {
        // The key is always the local player's ID, so only the first unit added is kept. Later
        // units are ignored until Reset clears the dictionary.
        if (mAllNeedMutilClickCheckDic.ContainsKey(Player.LocalPlayerID))
        {
            return;
        }

        mAllNeedMutilClickCheckDic.Add(Player.LocalPlayerID, unit);
    }

    #endregion

    #region debug 绘制逻辑
    /// <summary>
    /// Unity calls this in the editor while the object is selected. It draws the check rect as a
    /// red box half a unit above the player, coloured cubes at its four corners, and a gray cube at
    /// each unit's ModelPosition.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        if (mCacheManualTrans == null)
        {
            return;
        }

        Rect checkRect = GetCheckRect(true);

        Gizmos.color = new Color(1, 0, 0, 0.5f);
        Gizmos.DrawWireCube(new Vector3(checkRect.center.x, mCacheManualTrans.position.y + 0.5f, checkRect.center.y), new Vector3(checkRect.size.x, 1, checkRect.size.y));

        Gizmos.color = Color.green;
        Gizmos.DrawCube(new Vector3(checkRect.xMin, mCacheManualTrans.position.y + 0.5f, checkRect.yMin), Vector3.one);
        Gizmos.color = Color.black;
        Gizmos.DrawCube(new Vector3(checkRect.xMin, mCacheManualTrans.position.y + 0.5f, checkRect.yMax), Vector3.one);
        Gizmos.color = Color.blue;
        Gizmos.DrawCube(new Vector3(checkRect.xMax, mCacheManualTrans.position.y + 0.5f, checkRect.yMin), Vector3.one);
        Gizmos.color = Color.yellow;
        Gizmos.DrawCube(new Vector3(checkRect.xMax, mCacheManualTrans.position.y + 0.5f, checkRect.yMax), Vector3.one);


        foreach (RemoteSlavePlayerUnit unit in mAllLocalRemoteSlavesDataDic.Values)
        {
            if (unit == null)
            {
                continue;
            }

            Gizmos.color = Color.gray;
            Gizmos.DrawCube(unit.ModelPosition, Vector3.one);
        }
    }
    #endregion 

    #region 私有函数

    /// <summary>
    /// Returns an empty Rect before the manual's transform is cached. Otherwise it returns
    /// mCheckRect with x shifted by the player's x and y shifted by the player's z, since the Rect
    /// lies on the ground plane.
    /// </summary>
    private Rect GetCheckRect(bool isDrawGizmos = false)
    {
        if (mCacheManualTrans == null)
        {
            return new Rect();
        }

        Rect result = new Rect(mCheckRect);
        result.x += mCacheManualTrans.position.x;
        result.y += mCacheManualTrans.position.z;

        return result;
    }

    #endregion

    #region 外部可以主动调用的函数

    public void HandleReconnect()
    {
        // Asks the server to enter the space with the configured JiangHu space ID; the local
        // records are left untouched.
        PlayerCellInvoker.OnRequestEnterMSpace(Player.LocalPlayer, (uint)ConstValue.JiangHuSpaceID.Value);
    }

    /// <summary>
    /// Deletes every model and resets all records, then sends the init request.
    /// NofityServerEnterScene resets once more before sending.
    /// </summary>
    public void CheckEnterAgain()
    {
        //先去除之前的模型
        ClearAllRemoteSlaveModel();
        NofityServerEnterScene();
    }

    private void ClearAllRemoteSlaveModel()
    {
        // DelRemoteSlave runs for each master record before Reset clears the dictionary, since the
        // IDs are gone afterwards.
        foreach (var item in mAllLocalRemoteSlavesDataDic.Values)
        {
            RemoteSlavePlayerManager.DelRemoteSlave(item.SlaveID, false);
        }
        Reset();
    }


    /// <summary>
    /// 切换场景逻辑
    /// 进入，超时，断线，都要再调用
    /// </summary>
    public static void NofityServerEnterScene()
    {
        // Without a live manager nothing is sent.
        if (Instance == null)
        {
            return;
        }
        // All local records are dropped first, so data arriving after the init request starts from
        // an empty state.
        Instance.Reset();
        //调用服务器接口
        MSpacePlayerProperty info = new MSpacePlayerProperty();
        info.FightPower = (int)Player.LocalPlayer.Property.FightPower;
        info.Name = Player.LocalPlayer.Property.RoleName;
        info.PlayerID = Player.LocalPlayer.ID;
        info.PlayerLevel = (int)Player.LocalPlayer.Property.Level;
        info.ServantTemplateID = (uint)Player.LocalPlayer.Property.FollowServantId;
        info.TitleID = (int)Player.LocalPlayer.Property.CurrentTitleID.Value;
        info.VipLevel = (int)Player.LocalPlayer.Property.VIPLevel;
        info.SwordsmanList = new MSpaceSwordsmanPropertyList();
        
        // Only the servant whose TemplateID equals FollowServantId fills Element0, and the loop
        // stops at the first match. With no match, SwordsmanList is sent without Element0 set.
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count; i++)
        {
            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node = Player.LocalPlayer.Property.ServantInPlayerPropertyList[i];
            if (node.Property.TemplateID == Player.LocalPlayer.Property.FollowServantId)
            {
                info.EquipStarMaster = PropertyExtend.ConverMagicStarRank((ServantInPlayerProperty)node.Property);
                info.SuitRank = node.Property.GetSuiteRank();

                info.SwordsmanList.Element0 = new MSpaceSwordsmanProperty();
                info.SwordsmanList.Element0.ID = node.Property.ID.Value;
                info.SwordsmanList.Element0.Level = (ushort)node.Property.HeroLevel;
                // The servant's position is sent as zero.
                info.SwordsmanList.Element0.Pos = new ViVector3(0, 0, 0);
                info.SwordsmanList.Element0.TemplateID = (uint)node.Property.TemplateID;
                info.SwordsmanList.Element0.Rank = (ushort)node.Property.HeroRank;
                info.SwordsmanList.Element0.Star = (ushort)node.Property.HeroStar;

                break;
            }
        }
        
        PlayerCellInvoker.OnRequestMSpaceInit(Player.LocalPlayer, info);
    }

    /// <summary>
    /// Runs only in state 2. Visible units are split into three groups by VIP level relative to the
    /// local player, then merged into dic up to RemoteSlaveNum. Returns true only when that merge
    /// ran, which tells MainPlayerUpdate to skip its full scan.
    /// </summary>
    private bool LimitRemoteSlaveToShowByVip()
    {
        bool result = false;
        if (LimitSlavePlayerByVipCount == 2)
        {
            Dictionary<ulong, RemoteSlavePlayerUnit> dic = new Dictionary<ulong, RemoteSlavePlayerUnit>();

            Dictionary<ulong, RemoteSlavePlayerUnit> simpleDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();
            Dictionary<ulong, RemoteSlavePlayerUnit> bigerDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();
            Dictionary<ulong, RemoteSlavePlayerUnit> lowDic = new Dictionary<ulong, RemoteSlavePlayerUnit>();

            int visibleCount = 0;
            int myVipLevel = (int)Player.LocalPlayer.Property.VIPLevel;
            foreach (RemoteSlavePlayerUnit unit in mAllLocalRemoteSlavesDataDic.Values)
            {
                if (unit == null)
                {
                    continue;
                }

                //判断是否在视野里-----------------
                if (!MissionManager.IsVisibleByMainCamera(unit.ModelPosition + Vector3.up))
                {
                    continue;
                }

                //划分成3组VIP模型--------------------
                visibleCount++;
                // For a local VIP of 3 or less, VIP 1 to 5 go to simpleDic, VIP 0 to bigerDic, and
                // every other level to lowDic.
                if (myVipLevel <= 3)
                {
                    if (unit.VipLevel >= 1 && unit.VipLevel <= 5)
                    {
                        // The count is checked before the insert, so simpleDic can reach 11
                        // entries.
                        if (simpleDic.Count <= 10)
                        {
                            simpleDic[unit.SlaveID] = unit;
                        }
                    }
                    else if (unit.VipLevel == 0)
                    {
                        bigerDic[unit.SlaveID] = unit;
                    }
                    else
                    {
                        lowDic[unit.SlaveID] = unit;
                    }
                }
                else
                {
                    // Example with local VIP 6: levels 3 to 6 go to simpleDic, 7 and 8 go to
                    // bigerDic, and everything else goes to lowDic.
                    if (unit.VipLevel == myVipLevel || unit.VipLevel == myVipLevel - 1 
                        || unit.VipLevel == myVipLevel - 2 || unit.VipLevel == myVipLevel - 3)
                    {
                        simpleDic[unit.SlaveID] = unit;
                    }
                    else if (unit.VipLevel == myVipLevel + 1 || unit.VipLevel == myVipLevel + 2)
                    {
                        bigerDic[unit.SlaveID] = unit;
                    }
                    else
                    {
                        lowDic[unit.SlaveID] = unit;
                    }
                }
                //----------------------
            }

            // If the visible count fits the limit, no selection is made. The state moves to 3 and
            // false is returned, so MainPlayerUpdate scans every unit as usual.
            if (visibleCount <= RemoteSlavePlayerManager.RemoteSlaveNum)
            {
                //如果屏幕中的侍从数量没有超过限制  直接不用处理
                LimitSlavePlayerByVipCount = (int)CheckVipType.CHECK_VIP_TYPE_END;
                return result;
            }

            // In this branch the three groups are merged in order until dic holds
            // RemoteSlavePlayerManager.RemoteSlaveNum units.
            if (myVipLevel <= 3)
            {//1、（0，1，2，3）四个级别较选纯侍从
                // Every group is checked against the same running dic.Count. A full simpleDic of
                // 11 under a limit of 10 therefore leaves no room for bigerDic or lowDic.
                foreach (var unit in simpleDic.Values)
                {
                    if (unit == null)
                    {
                        continue;
                    }

                    if (dic.Count < (int)RemoteSlavePlayerManager.RemoteSlaveNum)
                    {
                        dic[unit.SlaveID] = unit;
                    }
                }

                foreach (var unit in bigerDic.Values)
                {
                    if (unit == null)
                    {
                        continue;
                    }
                    if (dic.Count < (int)RemoteSlavePlayerManager.RemoteSlaveNum)
                    {
                        dic[unit.SlaveID] = unit;
                    }
                }

                foreach (var unit in lowDic.Values)
                {
                    if (unit == null)
                    {
                        continue;
                    }
                    if (dic.Count < (int)RemoteSlavePlayerManager.RemoteSlaveNum)
                    {
                        dic[unit.SlaveID] = unit;
                    }
                }
            }
            else
            {//2、（4，5，6...10）比较随机选择
                // With RemoteSlaveNum 10: simple = (int)(10 * 0.6f) = 6 and bigerNum = 4. Up to
                // simple and bigerNum units are taken from the first two groups, and lowDic fills
                // any remaining room up to RemoteSlaveNum.
                int simple = (int)((float)RemoteSlavePlayerManager.RemoteSlaveNum * 0.6f);//当前侍从模型比重 60%
                int bigerNum = (int)RemoteSlavePlayerManager.RemoteSlaveNum - simple;
                int checkedBigger = 0, checkedLower = 0;

                foreach (var unit in simpleDic.Values)
                {
                    if (unit == null)
                    {
                        continue;
                    }

                    // checkedBigger counts picks from simpleDic and checkedLower counts picks from
                    // bigerDic. With 2 units in simpleDic and 7 in bigerDic under a limit of 10,
                    // dic gets 2 plus 4 and lowDic supplies the last 4.
                    if (checkedBigger < simple)
                    {
                        checkedBigger++;
                        dic[unit.SlaveID] = unit;
                    }
                }

                foreach (var unit in bigerDic.Values)
                {
                    if (unit == null)
                    {
                        continue;
                    }
                    if (checkedLower < bigerNum)
                    {
                        checkedLower++;
                        dic[unit.SlaveID] = unit;
                    }
                }
                foreach (var unit in lowDic.Values)
                {
                    if (unit == null)
                    {
                        continue;
                    }
                    if (dic.Count < (int)RemoteSlavePlayerManager.RemoteSlaveNum)
                    {
                        dic[unit.SlaveID] = unit;
                    }
                }
            }

            // Units left out of dic get neither a deletion nor a create-or-request call in this
            // pass.
            foreach (RemoteSlavePlayerUnit unit in dic.Values)
            {
                if (unit == null)
                {
                    continue;
                }

                //判断是否在视野里
                if (!MissionManager.IsVisibleByMainCamera(unit.ModelPosition + Vector3.up))
                {
                    //添加到移除列表等待移除
                    if (unit.IsDataMoving && unit.BindSlaveCharacter != null && unit.BindSlaveCharacter.Root != null)
                    {
                        unit.BeginMove();
                    }

                    RemoteSlavePlayerManager.DelRemoteSlave(unit.SlaveID, false);
                    continue;
                }

                AddRemoteSlaveToCreateModelOrRequest(unit);
            }
            result = true;
            // The pass runs once; the state then stays 3 until something sets it to 2 again.
            LimitSlavePlayerByVipCount = (int)CheckVipType.CHECK_VIP_TYPE_END;
        }

        return result;
    }
    #endregion
}
