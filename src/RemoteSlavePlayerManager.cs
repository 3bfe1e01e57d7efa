using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemoteSlavePlayerManager : MonoBehaviour
{

    static bool mIsNaving = false;   //玩家点击的导航目标可能是一个动态的对象, 此点仅做表示, 实际移动时应根据动态对象的位置确定移动目标
    /// <summary>
    /// Target recorded by BeingMainPlayerNav. EndMainPlayerNav clears only the flag, so this keeps
    /// the last target until the next navigation starts.
    /// </summary>
    static Vector3 mMainPlayerNavPos = Vector3.zero;

    int mCurMoveIndex = 0;

    /// <summary>
    /// Active units keyed by player ID. AddRemoteSlaveInter always uses the unit's SlaveID as the
    /// key, so keys and SlaveID values match.
    /// </summary>
    static Dictionary<ulong, RemoteSlavePlayerUnit> mLocalActivedRemoteSlavesDict = new Dictionary<ulong, RemoteSlavePlayerUnit>();

    static Dictionary<string, List<RemotePlayerController>> mLocalDiscardCharacterControllerDict = new Dictionary<string, List<RemotePlayerController>>();  //临时缓存废弃的角色控制器

    /// <summary>
    /// Created on demand by EnterMainCity and destroyed and nulled by ExitMainCity. Its component's
    /// OnEnable starts the model-binding coroutine.
    /// </summary>
    public static GameObject ManagerRoot = null;

    public static void EnterMainCity()
    {
        if (ManagerRoot == null)
        {
            // The root is parented under the dispatcher's MainRoot, so it goes away with that
            // hierarchy as well as through ExitMainCity.
            ManagerRoot = new GameObject();
            UnityLayerAndTags.ProcessLogicGameObjectSetting(ManagerRoot, "RemoteSlaveManager");
            ManagerRoot.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        }

        // The component is added or re-enabled here. OnEnable then restarts the binding coroutine,
        // including its initial 2 second delay.
        RemoteSlavePlayerManager mgr = ManagerRoot.GetComponent<RemoteSlavePlayerManager>();
        if (mgr == null)
            mgr = ManagerRoot.AddComponent<RemoteSlavePlayerManager>();
        if (!mgr.enabled)
            mgr.enabled = true;
        if (!ManagerRoot.activeSelf)
            ManagerRoot.SetActive(true);

        // Each call adds one more subscription of each handler, and ExitMainCity removes one, so
        // the two calls are meant to alternate.
        Gesture.onTouchUpE += OnTouchUpHandler;
        Gesture.onMouse1UpE += OnMouse1UpHandler;

        RemoteSlavePlayerDataManager.EnterScene();
    }

    static void OnTouchUpHandler(Vector2 pos)
    {

    }

    static void OnMouse1UpHandler(Vector2 pos)
    {

    }

    /// <summary>
    /// Steps run in order: destroy the root, unsubscribe, then release units before destroying
    /// parked controllers. CleanAllLocalRemoteSlaves moves every bound controller into the discard
    /// cache, and CleanAllDiscardCharacterController then destroys them all. Reversing the two
    /// would leave those controllers undestroyed.
    /// </summary>
    public static void ExitMainCity()
    {
        // 清理此次进入的缓存
        if (ManagerRoot != null)
        {
            UnityEngine.GameObject.Destroy(ManagerRoot);
            ManagerRoot = null;
        }


        Gesture.onTouchUpE -= OnTouchUpHandler;
        Gesture.onMouse1UpE -= OnMouse1UpHandler;

        IsNaving = false;
        CleanAllLocalRemoteSlaves();
        CleanAllDiscardCharacterController();
        RemoteSlavePlayerDataManager.ExitScene();
    }



    /// <summary>
    /// 根据玩家唯一ID确定武魂房化影的存活情况
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static bool HasRemoteSlaveCommand(ulong _id)
    {
        // True only while the player ID is in the active dictionary, whether or not a model has
        // been bound yet.
        return mLocalActivedRemoteSlavesDict.ContainsKey(_id);
    }

    /// <summary>
    /// On a hit, stamps LastGetSyncPosTime with the current real time before returning the unit.
    /// Returns null for unknown IDs.
    /// </summary>
    public static RemoteSlavePlayerUnit GetRemoteSlavePlayerUnit(ulong _id)
    {
        if (mLocalActivedRemoteSlavesDict.ContainsKey(_id) == true)
        {
            mLocalActivedRemoteSlavesDict[_id].LastGetSyncPosTime = Time.realtimeSinceStartup;
            return mLocalActivedRemoteSlavesDict[_id];
        }
        return null;
    }

    /// <summary>
    /// 获取队友的位置
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static Vector3 GetRemoteSlavePosition(ulong _id)
    {
        // Also stamps LastGetSyncPosTime. An unknown ID yields Vector3.zero, which callers cannot
        // tell apart from a unit standing at the origin.
        if (mLocalActivedRemoteSlavesDict.ContainsKey(_id) == true)
        {
            mLocalActivedRemoteSlavesDict[_id].LastGetSyncPosTime = Time.realtimeSinceStartup;
            return mLocalActivedRemoteSlavesDict[_id].SlavePosition;
        }
        return Vector3.zero;
    }

    public static bool IsNaving
    {
        get { return mIsNaving; }
        set
        {
            mIsNaving = value;
        }
    }

    public static Vector3 GetMainPlayerNavPosition()
    {
        return mMainPlayerNavPos;
    }


    /// <summary>
    /// 客户端本地阻塞点击处理, 设置好最终目标点. 应该不用向下移动逻辑层
    /// </summary>
    /// <param name="pos"></param>
    public static void BeingMainPlayerNav(Vector3 pos, iCharacterControllerBaseInterface moveToController)
    {
        // The target and flag are set before the guards below, so they are recorded even when
        // there is no manual trigger base or no controller to move to.
        mMainPlayerNavPos = pos;
        IsNaving = true;
        if (cCharacterManager.Instance.ManualCharacterTriggerBase == null)
            return;

        if (moveToController == null) //不对任何对象移动, 标示并更新地标指引
            return;

        // Points the player's trigger base at the target's trigger base and turns on the
        // auto-pathing effect in the lobby window.
        cCharacterManager.Instance.ManualCharacterTriggerBase.IsNaving = true;
        cCharacterManager.Instance.ManualCharacterTriggerBase.MoveToTriggerBase = moveToController.CharTriggerBase;

        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ShowZiDongXunLuEffect(true);

    }

    public static void EndMainPlayerNav(bool isSyncToOther = false)
    {
        // The static flag is cleared first, so it is reset even when there is no manual character.
        IsNaving = false;
        if (cCharacterManager.Instance.Manual == null)
        { return; }

        if (cCharacterManager.Instance.ManualCharacterTriggerBase != null)
        {
            cCharacterManager.Instance.ManualCharacterTriggerBase.IsNaving = false;
            cCharacterManager.Instance.ManualCharacterTriggerBase.MoveToTriggerBase = null;

            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ShowZiDongXunLuEffect(false);
        }

        // When isSyncToOther is true, the player's current root position is force-synced once
        // navigation stops.
        if (isSyncToOther == false)
            return;

        cCharacterManager.Instance.Manual.ForceSyncLocalPosition(cCharacterManager.Instance.Manual.RootPosition);
    }

    /// <summary>
    /// 强制向武魂房中添加武魂化影
    /// </summary>
    /// <param name="_property"></param>
    public static void OnlyAddRemoteSlaveOneTime(MSpacePlayerProperty _property, RemoteSlavePlayerUnit referenceUnit)
    {
        // Adds nothing outside JiangHu lobby mode.
        if (cGameChiefDispatcher.IsJiangHuLobbyMode == false)
            return;

        // Caps the count by quality level and skips adding while FPS is below the configured
        // threshold. For example, with a limit of 10 and 10 units active, the call returns without
        // adding.
        if (mLocalActivedRemoteSlavesDict.Count >= RemoteSlaveNum || Main.instance.FPS < ConstValue.JiangHuFPS)
        {
            return;
        }


        // A player already present is left alone. Without this check, Dictionary.Add would throw
        // on the duplicate key.
        if (mLocalActivedRemoteSlavesDict.ContainsKey(_property.PlayerID) == false)
        {
            AddRemoteSlaveInter(_property, referenceUnit);
        }
    }

    static void AddRemoteSlaveInter(MSpacePlayerProperty _property, RemoteSlavePlayerUnit referenceUnit)
    {
        // A caller-supplied unit is reused, for example one kept by DelRemoteSlave with
        // isDisardUnit false. Otherwise a unit comes from the shared pool.
        RemoteSlavePlayerUnit remoteSlave = referenceUnit != null ? referenceUnit : RemoteSlavePlayerUnit.GetInstance();
        remoteSlave.SlaveID = _property.PlayerID;
        remoteSlave.PlayerLevel = (uint)_property.PlayerLevel;
        // The position comes from the first swordsman entry of the server property.
        remoteSlave.SlavePosition = new Vector3(_property.SwordsmanList.Element0.Pos.x, _property.SwordsmanList.Element0.Pos.y, _property.SwordsmanList.Element0.Pos.z);
        float tGroundHeight = NavigationCommon.GetGroundHeight(remoteSlave.SlavePosition.x, remoteSlave.SlavePosition.z);
        // If the ground query returns -100, the server's y is kept. Otherwise the unit is snapped
        // to the ground height at its x/z.
        remoteSlave.SlavePosition.y = tGroundHeight == -100f ? remoteSlave.SlavePosition.y : tGroundHeight;
        remoteSlave.PlayerName = _property.Name;
        remoteSlave.SlaveTemplate = _property.ServantTemplateID;
        remoteSlave.AddSlaveTime = Time.realtimeSinceStartup;
        remoteSlave.LastSyncPosTime = Time.realtimeSinceStartup;
        remoteSlave.SyncPosCount = 0;
      
        // A caller-supplied unit stores its current getter value into the backing field; a unit
        // taken from the pool starts at the server position.
        remoteSlave.ModelPosition = referenceUnit != null ? remoteSlave.ModelPosition : remoteSlave.SlavePosition;
        remoteSlave.VipLevel = _property.VipLevel;

        mLocalActivedRemoteSlavesDict.Add(remoteSlave.SlaveID, remoteSlave);

    }

    /// <summary>
    /// Passing false keeps the unit out of the pool, so the caller still owns it and may hand it
    /// back later as referenceUnit.
    /// </summary>
    public static void DelRemoteSlave(ulong _id, bool isDisardUnit = true)
    {
        DelLocalRemoteSlave(_id, isDisardUnit);
    }

    static void CleanAllLocalRemoteSlaves()
    {
        if (mLocalActivedRemoteSlavesDict.Count == 0)
            return;

        // IDs are copied first because DelLocalRemoteSlave removes entries, and changing a
        // Dictionary during foreach throws.
        List<ulong> delIDList = new List<ulong>();

        foreach (KeyValuePair<ulong, RemoteSlavePlayerUnit> pair in mLocalActivedRemoteSlavesDict)
        {
            delIDList.Add(pair.Value.SlaveID);
        }
        foreach (ulong i in delIDList)
        {
            DelLocalRemoteSlave(i, true);
        }

        mLocalActivedRemoteSlavesDict.Clear();
    }

    static void CleanAllDiscardCharacterController()
    {
        if (mLocalDiscardCharacterControllerDict.Count == 0)
            return;

        foreach (KeyValuePair<string, List<RemotePlayerController>> pair in mLocalDiscardCharacterControllerDict)
        {
            if (pair.Value.Count > 0)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    // Each parked controller is destroyed before the whole cache is cleared.
                    pair.Value[i].Destroy();
                }
            }
        }
        mLocalDiscardCharacterControllerDict.Clear();
    }

    /// <summary>
    /// 删除本地武魂化影
    /// </summary>
    /// <param name="_id"></param>
    static void DelLocalRemoteSlave(ulong _id, bool isDisardUnit = true)
    {
        // Unknown IDs are ignored, so repeated deletes are harmless.
        if (mLocalActivedRemoteSlavesDict.ContainsKey(_id) == false)
            return;
        RemoteSlavePlayerUnit remoteSlaveUnit = mLocalActivedRemoteSlavesDict[_id];
        //解绑与取消代理
        if (remoteSlaveUnit.BindSlaveCharacter != null)
        {
            // The controller is unbound and parked under its prefab name for reuse rather than
            // destroyed. The unit's cached transform is cleared through the BindSlaveCharacter
            // setter.
            remoteSlaveUnit.BindSlaveCharacter.UnbindCharacter();
            AddDiscardCharacterControllerToDiscardDict(remoteSlaveUnit.BindSlaveCharacter);
            remoteSlaveUnit.BindSlaveCharacter = null;
        }
        mLocalActivedRemoteSlavesDict.Remove(_id);
        // The unit goes back to the pool only when asked. After Discard, it must not be used by
        // the caller.
        if (isDisardUnit == true)
            RemoteSlavePlayerUnit.Discard(remoteSlaveUnit);
    }
    #region 废弃的Controller
    static void AddDiscardCharacterControllerToDiscardDict(RemotePlayerController _controller)
    {
        // Null controllers are dropped. Others are appended to the list for their PrefabName, and
        // the list is created on first use.
        if (_controller == null)
            return;

        string prefabName = _controller.PrefabName;
        if (mLocalDiscardCharacterControllerDict.ContainsKey(prefabName) == true)
        {
            mLocalDiscardCharacterControllerDict[prefabName].Add(_controller);
        }
        else
        {
            List<RemotePlayerController> tmpList = new List<RemotePlayerController>();
            tmpList.Add(_controller);
            mLocalDiscardCharacterControllerDict.Add(prefabName, tmpList);
        }
    }

    /// <summary>
    /// Pops the most recently parked controller for the prefab, so reuse is last in, first out.
    /// When the list empties, its key is removed, so a present key always has a non-empty list.
    /// Returns null for a null or empty name or an unknown prefab.
    /// </summary>
    static RemotePlayerController GetDiscardCharacterController(string _prefabName)
    {
        if (string.IsNullOrEmpty(_prefabName))
            return null;

        RemotePlayerController result = null;
        if (mLocalDiscardCharacterControllerDict.ContainsKey(_prefabName) == true)
        {
            List<RemotePlayerController> tmpListv = mLocalDiscardCharacterControllerDict[_prefabName];
            if (tmpListv.Count > 0)
            {
                result = tmpListv[tmpListv.Count - 1];
                tmpListv.RemoveAt(tmpListv.Count - 1);
            }
            if (tmpListv.Count == 0)
                mLocalDiscardCharacterControllerDict.Remove(_prefabName);
        }

        return result;
    }
    #endregion

    // 武魂房化影自动处理间隔时间(每帧最多绑定一个化影)
    static float mRemoteSlaveAutoProcessTimeLenght = 0.2f;
    static float RemoteSlaveAutoProcessTimeLenght
    {
        get
        {
            // Maps quality level to an interval: 0.3 for low, 0.2 for middle, 0.1 for high, and 1
            // for any other level.
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    return 0.3f;
                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    return 0.2f;
                case RenderQualityManager.RenderLevel.HIGHEDN:
                    return 0.1f;
                default:
                    return 1f;
            }
        }
        set { mRemoteSlaveAutoProcessTimeLenght = value; }
    }

    /// <summary>
    /// 化影数量, 前端表现可能根据前端角色数目而随时改变.
    /// </summary>
    public static float RemoteSlaveNum
    {
        get
        {
            // The cap read from ConstValue depends on quality level. Low and any unlisted level
            // use the low setting.
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    return ConstValue.JiangHuMiddleNum.Value;
                case RenderQualityManager.RenderLevel.HIGHEDN:
                    return ConstValue.JiangHuHighNum.Value;
                default:
                    return ConstValue.JiangHuLowNum.Value;
            }
        }
    }

    void OnEnable()
    {
        StartCoroutine(RemoteSlaveAutoProcess());
    }

    void OnDisable()
    {
        // Stops the binding loop while the manager is disabled. The next enable starts a fresh
        // loop.
        StopAllCoroutines();
    }

    IEnumerator RemoteSlaveAutoProcess()
    {
        // 2s后开始进行武魂房化影自动处理
        yield return new WaitForSeconds(2f);

        // Ticks every 0.2 seconds for as long as the component stays enabled. Nothing is done
        // while the dictionary is empty or remote slaves are hidden.
        while (true)
        {
            yield return new WaitForSeconds(0.2f);

            if (mLocalActivedRemoteSlavesDict.Count == 0 || !cCharacterManager.DisplayRemoteSlavePlayer)
                continue;
            bool createModel = false;
            #region 循环创建所有化影模型
            foreach (KeyValuePair<ulong, RemoteSlavePlayerUnit> pair in mLocalActivedRemoteSlavesDict)
            {
                RemoteSlavePlayerUnit remoteSlaveUnit = pair.Value;
                // Units that already have a model are skipped. A unit whose character config or DB
                // row is missing stays unbound and is rechecked on every tick.
                if (remoteSlaveUnit.BindSlaveCharacter != null)
                {
                    continue;
                }
                CharacterConfigDefine charConfig = cCharacterManager.Instance.GetCharacterConfig(remoteSlaveUnit.SlaveTemplate);
                HeroStruct dbData = ViSealedDB<HeroStruct>.Data(remoteSlaveUnit.SlaveTemplate);
                if (charConfig == null || dbData == null)
                {
                    continue;
                }
                // A parked controller for the same prefab is preferred over building a new one.
                RemotePlayerController discardController = GetDiscardCharacterController(charConfig.mCharacterPrefabName);
                if (discardController != null)
                {
                    // The DB scale is stored as a percentage. For example, a Scale of 100 gives
                    // 100 × 0.01 = 1.0. The model is placed at ModelPosition, which for an unbound
                    // unit is its stored position.
                    discardController.BindToCharacter(charConfig, remoteSlaveUnit.SlaveID, remoteSlaveUnit.ModelPosition, dbData.Scale * 0.01f, 0, 0, CharacterCamp.Camp_Friend, false, 0, true, false);
                    remoteSlaveUnit.BindSlaveCharacter = discardController;
                    remoteSlaveUnit.BindSlaveCharacter.SetCharacterUUID(remoteSlaveUnit.SlaveID);
                    remoteSlaveUnit.BindSlaveCharacter.CreateHeadName(remoteSlaveUnit.PlayerName, RoleHeadComp.RobotColor, 20, remoteSlaveUnit.TitleID, remoteSlaveUnit.VipLevel);

                    RemoteSlaveAutoProcessTimeLenght = Time.deltaTime;

                    WeaponEffectController.CheckWeaponSuiteEffect(remoteSlaveUnit.BindSlaveCharacter.Root, dbData, remoteSlaveUnit.EquipMasterStarID, remoteSlaveUnit.SuiteRank, false);

                    createModel = true;
                    // Leaving after one bind limits model creation to one per tick and also ends
                    // the foreach before the dictionary could be changed during iteration.
                    break;
                }
                else if (AsynGameObjectPoolManager.Instance.PoolIsReady(charConfig.mCharacterPrefabName, ResType.T_NPC) == true)
                {
                    // A new controller is built only once the async pool reports the NPC prefab
                    // ready. Otherwise the unit waits for a later tick.
                    RemotePlayerController tmpController = new RemotePlayerController();
                    tmpController.InitObject(charConfig.mCharacterPrefabName);
                    tmpController.BindToCharacter(charConfig, remoteSlaveUnit.SlaveID, remoteSlaveUnit.ModelPosition, dbData.Scale * 0.01f, 0, 0, CharacterCamp.Camp_Friend, false, 0, true, false);
                    remoteSlaveUnit.BindSlaveCharacter = tmpController;
                    remoteSlaveUnit.BindSlaveCharacter.SetCharacterUUID(remoteSlaveUnit.SlaveID);
                    remoteSlaveUnit.BindSlaveCharacter.CreateHeadName(remoteSlaveUnit.PlayerName, RoleHeadComp.RobotColor, 20, remoteSlaveUnit.TitleID, remoteSlaveUnit.VipLevel);

                    RemoteSlaveAutoProcessTimeLenght = 0.2f;

                    WeaponEffectController.CheckWeaponSuiteEffect(remoteSlaveUnit.BindSlaveCharacter.Root, dbData, remoteSlaveUnit.EquipMasterStarID, remoteSlaveUnit.SuiteRank, false);

                    createModel = true;
                    break;
                }
            }
            #endregion
            if (!createModel)
            {
                RemoteSlaveAutoProcessTimeLenght = Time.deltaTime;
            }
        }
    }

    void OnDestroy()
    {
        // The navigation flag is static, so it is cleared here to stop it outliving the manager
        // object.
        IsNaving = false;
    }
}

/// <summary>
/// 武魂房化影数据单元
/// </summary>
public class RemoteSlavePlayerUnit : iSimpleManagedObjectInterface
{
    /// <summary>
    /// SlaveID and SlavePosition start at the same defaults that Reset restores.
    /// </summary>
    public ulong SlaveID = cCharacterManager.ErrorUniqueCharacterID;
    public Vector3 SlavePosition = CharacterConfigDefine.FriendSYBYPosition;
    public uint SlaveTemplate; //化影武魂
    //武魂房服务器数据缓存
    public MSpacePlayerProperty PlayerProperty;

    /// <summary>
    /// BeginMove sets this flag and StopMove clears it. While it is set, MoveUpdate walks the unit
    /// toward SlavePosition.
    /// </summary>
    public bool IsDataMoving = false;   //服务器数据结算移动(优先级最高), 向m_SlavePosition移动
    public List<Vector3> MovePath = new List<Vector3>();
    public int MoveIndex = 0;

    RemotePlayerController mBindSlaveCharacter = null;

    /// <summary>
    /// Cached when BindSlaveCharacter is assigned, and only if the controller's Root exists at that
    /// moment.
    /// </summary>
    Transform mBindCharacterTrans = null; //角色变换引用传递, 提高运行效率

    /// <summary>
    /// Backing value used while no model transform is cached.
    /// </summary>
    Vector3 mModelPosition = CharacterConfigDefine.FriendSYBYPosition;   //只逻辑控制hero位置.---另一个抽象化位置使用时可能取值错误!

    /// <summary>
    /// Distance threshold used both to treat a waypoint as reached and to treat the destination as
    /// reached.
    /// </summary>
    float mMoveMinDistance = 0.5f;

    public uint PlayerLevel = 0;
    public string PlayerName = string.Empty;

    /// <summary>
    /// 0待机,1移动
    /// </summary>
    public short SlaveAction = 0;
    public int TitleID;
    public int EquipMasterStarID;
    public int SuiteRank;
    public float AddSlaveTime = 0f;
    public int SyncPosCount = 0;
    public float LastSyncPosTime = 0f;
    public float LastGetSyncPosTime = 0f;
    public int VipLevel;


    /// <summary>
    /// Reads the live model transform when one is cached. Otherwise it reads the stored value. The
    /// setter always writes the stored value, even while a model is bound.
    /// </summary>
    public Vector3 ModelPosition
    {
        get
        {
            if (mBindCharacterTrans != null)
                return mBindCharacterTrans.position;
            return mModelPosition;
        }
        set { mModelPosition = value; }
    }

    public RemotePlayerController BindSlaveCharacter
    {
        get { return mBindSlaveCharacter; }
        // The transform is captured once, at assignment. Assigning null also clears it.
        set
        {
            mBindSlaveCharacter = value;
            if (mBindSlaveCharacter != null && mBindSlaveCharacter.Root != null)
            {
                mBindCharacterTrans = mBindSlaveCharacter.Root.transform;
            }
            else
                mBindCharacterTrans = null;
        }
    }

    /// <summary>
    /// 开始移动
    /// </summary>
    public void BeginMove()
    {
        // The flag must be set before CalcMovePath, which returns early when it is false.
        IsDataMoving = true;
        CalcMovePath();
        MoveIndex = 0;
    }

    public void MoveUpdate()
    {
        // While a model is bound, the stored position follows the model.
        if (BindSlaveCharacter != null && BindSlaveCharacter.Root != null)
            mModelPosition = mBindCharacterTrans.position;

        // Movement stops when the unit is within 0.5 of the target, when the path is used up, or
        // when there is no manual character. An empty path therefore stops the unit on the first
        // update.
        if (Vector3.Distance(mModelPosition, SlavePosition) < mMoveMinDistance || MoveIndex >= MovePath.Count || cCharacterManager.Instance.Manual == null)
        {//已经靠近终点，结束移动
            StopMove();
            return;
        }

        // 化影移动
        if (BindSlaveCharacter == null || BindSlaveCharacter.Root == null)
        {
            Vector3 movePos = MovePath[MoveIndex];
            float moveSpeed = cCharacterManager.Instance.Manual.ConfigSpeed;
            if (Vector3.Distance(mModelPosition, movePos) < mMoveMinDistance)
            {
                MoveIndex++;
                return;
            }
            Vector3 moveDirection = (movePos - mModelPosition).normalized;
            mModelPosition += moveDirection * Time.deltaTime * moveSpeed;
        }
    }

    public void StopMove()
    {
        IsDataMoving = false;
        // Snaps the stored position to the server position. A bound unit still reports its model's
        // transform through ModelPosition.
        mModelPosition = SlavePosition;
    }

    public void CalcMovePath()
    {
        if (!IsDataMoving)
            return;
        MovePath.Clear();

        // The start point is dropped onto the navigation ground height before MovePath is refilled
        // by reference.
        mModelPosition.y = NavigationCommon.GetNavGroundHeight(mModelPosition.x, mModelPosition.z);

        NavigationCommon.CalcPath(mModelPosition, SlavePosition, ref MovePath);
    }

    /// <summary>
    /// Restores identity, timing and binding fields before the unit returns to the pool. Assigning
    /// BindSlaveCharacter null also drops the cached transform.
    /// </summary>
    public override void Reset()
    {
        SlaveID = cCharacterManager.ErrorUniqueCharacterID;
        SlavePosition = CharacterConfigDefine.FriendSYBYPosition;
        SlaveTemplate = 0;
        BindSlaveCharacter = null;

        PlayerName = string.Empty;
        PlayerLevel = 0;
        SlaveAction = 0;
        AddSlaveTime = 0f;
        SyncPosCount = 0;
        LastSyncPosTime = 0f;
        LastGetSyncPosTime = 0f;

    }

    #region 对象池
    /// <summary>
    /// Units come from SimpleObjectPoolManager. Discard returns them there, and DelLocalRemoteSlave
    /// calls it after removing the unit from the active dictionary.
    /// </summary>
    public static RemoteSlavePlayerUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<RemoteSlavePlayerUnit>(16, 16, 0);
    }

    public static void Discard(RemoteSlavePlayerUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<RemoteSlavePlayerUnit>(_obj);
    }
    #endregion
}

#region Swordsmen Position Seperating Policy


/// <summary>
/// Plain holder for an array of character controllers, with no behaviour of its own.
/// </summary>
public class SeperateItem
{
    public iCharacterControllerBaseInterface[] _characterList;


}


#endregion
