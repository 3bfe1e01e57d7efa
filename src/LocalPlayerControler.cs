/*
 * Keeps one shared controller between the local player's server-synced property tree and the
 * game's UI, battle and entity systems. Create installs the instance. Start must run once the
 * player entity exists: it stores the entity, attaches handlers to level, title, achievement,
 * space-record and fight-power changes, and caches the leading servant's ID. Many methods are
 * queries that join records under LocalPlayer.Property (servants, bag items, space records,
 * friendships, formation queues) with static template rows read through ViSealedDB. The battle and
 * entity sections turn those records into battle entities and scene characters, and a queue paces
 * NPC creation through UpdateCreateNpc. End releases several callback handles and Close detaches
 * the ping timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class LocalPlayerControler
{

    /// <summary>
    /// Handle that Start passes to Level.CallbackList.Attach together with _OnLevelUpdateCallBack.
    /// Each ViAsynCallback field in this class is paired with one handler in an Attach call, and
    /// End calls End on several of them.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();
    /// <summary>
    /// Handle for the title list's array-update subscription made in Start. Its handler gets the
    /// event kind, the element key and the element's record.
    /// </summary>
    private ViAsynCallback<ViStreamUInt32, ReceiveDataPlayerTitleProperty> _TitleIDListUpdateCallBack = new ViAsynCallback<ViStreamUInt32, ReceiveDataPlayerTitleProperty>();
    /// <summary>
    /// Shared fallback that GetServantProperty returns whenever no owned servant has the requested
    /// runtime ID. The same static instance comes back for every miss, so any change a caller makes
    /// to it is seen by every later miss and by every method built on GetServantProperty.
    /// </summary>
    static ServantInPlayerProperty kDefaultPlayerProperty = new ServantInPlayerProperty();
    private static ReceiveDataServantInPlayerProperty S_DefaultInPlayerProperty;
    #region static
    /// <summary>
    /// Set only by Create. Instance returns null until Create has run, and every instance member
    /// that reaches LocalPlayer goes through this field rather than through this.
    /// </summary>
    private static LocalPlayerControler _instance = null;
    public static LocalPlayerControler Instance
    {
        get
        {
            return LocalPlayerControler._instance;
        }
    }

    /// <summary>
    /// Closes the previous instance first so its ping timer node is detached before the reference
    /// is replaced, then installs a fresh object. The new object has no subscriptions until Start
    /// is called on it.
    /// </summary>
    public static void Create()
    {
        if (_instance != null)
        {
            _instance.Close();
        }

        _instance = new LocalPlayerControler();
    }
    #endregion

    #region 角色
    /// <summary>
    /// 玩家自己
    /// </summary>
    public Player LocalPlayer
    {
        get
        {
            // Reads through the static _instance, not this, so it returns the current singleton's
            // player from any instance. It is null until Start has stored the entity, and most
            // queries below dereference it without a check.
            return _instance._localPlayer;
        }
    }

    /// <summary>
    /// The value (1000, 1000, 1000) is the unset marker. _GetServantEnterSpacePos uses this
    /// override only when none of its coordinates equals 1000 and mSetManualEnterPosSpace equals
    /// the current SpaceID.
    /// </summary>
    ViVector3 mManualEnterPos = new ViVector3(1000, 1000, 1000);
    uint mSetManualEnterPosSpace = 0;
    /// <summary>
    /// 手动进入当前副本点
    /// </summary>
    /// <param name="vec"></param>
    public void SetManualEnterPos(ViVector3 vec, uint setManualEnterPosSpace)
    {
        // The override is tied to one space ID, so a position stored for one space is ignored in
        // any other space even without a call to ResetManualEnterPos.
        mManualEnterPos = vec;
        mSetManualEnterPosSpace = setManualEnterPosSpace;
    }

    /// <summary>
    /// 恢复手动进入当前副本点
    /// </summary>
    public void ResetManualEnterPos()
    {
        // Restores the unset marker and space 0, which turns the override off in
        // _GetServantEnterSpacePos.
        mManualEnterPos = new ViVector3(1000, 1000, 1000);
        mSetManualEnterPosSpace = 0;
    }

    /// <summary>
    /// Returns the running ping statistics as text, last and average time, each integer-divided by
    /// 1000 in PingStat.ToString.
    /// </summary>
    public string PingTime()
    {
        return _pingStat.ToString();
    }
    
    /// <summary>
    /// Seconds between two queued NPC spawns. UpdateCreateNpc reloads its timer with this value
    /// after each spawn.
    /// </summary>
    private const float Period_CreateNPC = 0.1f;
    private Player _localPlayer = null;
    /// <summary>
    /// Cached by Start from _GetLocalServantID. GetLocalServantID and IsPlayer read this cache and
    /// never search again, so it stays 0 until Start has run.
    /// </summary>
    private ulong _LocalServantID = 0;


    #endregion

    #region 属性
    /// <summary>
    /// Total fight power before the latest change. Start seeds it, and
    /// OnReceiveFightPowerUpdateCallBack refreshes it after every change so the popup can compare
    /// the old value with the new one.
    /// </summary>
    private uint oldFightPower = 0;
    #endregion
    #region 服务器属性 成员

    private ViAsynCallback<ViReceiveDataNode, object> _HPCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _SPCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _AvatarCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _WeaponAvatarCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _SpaceProecessCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamUInt32, ReceiveDataTaskProperty> _AchieveNotifyEventUpdateCallBack = new ViAsynCallback<ViStreamUInt32, ReceiveDataTaskProperty>();

    private ViAsynCallback<ViReceiveDataNode, object> _arenaBattleTime = new ViAsynCallback<ViReceiveDataNode, object>();

    #endregion

    #region 创建NPC

    /// <summary>
    /// Pending NPC spawns handled first in, first out. AddCreateNpcList fills it, UpdateCreateNpc
    /// drains one entry per period and ClearNPCList empties it.
    /// </summary>
    private Queue<SpaceNPCProperty> m_listCreateNpcList = new Queue<SpaceNPCProperty>();
    #endregion

    #region CG
    /// <summary>
    /// Chapter ID, starting at -1.
    /// </summary>
    int _currentChapID = -1;
    #endregion

    #region 受伤死亡
    private ViAsynTupleCallback _callbackOnSelfRevive = new ViAsynTupleCallback();
    private ViAsynTupleCallback _callBackOnSelfDie = new ViAsynTupleCallback();

    /// <summary>
    /// Fixed hero template ID. Start checks that it exists in the hero table before it asks the
    /// server for the start time.
    /// </summary>
    private uint _GetPlayerTempleteID()
    {
        return 1001;
    }

    /// <summary>
    /// 角色出生
    /// </summary>
    /// <param name="entity"></param>
    public void Start(Player entity)
    {

        // Starts the entity's battle properties before anything here reads from it.
        entity.StartBattleProperty();
        // Order matters: the player must be stored before _GetLocalServantID runs further down,
        // because that method reads LocalPlayer, which reads _instance._localPlayer.
        _instance._localPlayer = entity;

        // Routes the entity's first-create message to _OnSelfRevie through the revive handle.
        entity.Caller.Attach((uint)MessageID.ACTOR_FIRST_CREATE, _instance._callbackOnSelfRevive, _instance._OnSelfRevie);

        PlayerReceiveProperty prop = entity.Property;

        // From here each Attach pairs a handle field with a handler, and the property tree calls
        // the handler when that node or array changes.
        prop.SpaceRecordList.CallbackList.Attach(_SpaceProecessCallback, _OnSpaceUpdate);
        prop.AchieveTaskPropertyList.UpdateArrayCallbackList.Attach(_AchieveNotifyEventUpdateCallBack, _AchieveNotifyCallBack);
        prop.PlayerTitleList.UpdateArrayCallbackList.Attach(_TitleIDListUpdateCallBack, _OnTitleIDListUpdateCallBack);
        prop.Level.CallbackList.Attach(_levelUpdateCallBack, _OnLevelUpdateCallBack);

        // The current fight power is captured before the handler is attached, so the first change
        // is compared with the value at start rather than with 0.
        oldFightPower = prop.FightPower.Value;
        prop.FightPower.CallbackList.Attach(ReceiveFightPowerUpdateCallBack, OnReceiveFightPowerUpdateCallBack);
        // Caches the runtime ID of the first owned servant whose template exists in the hero
        // table.
        _LocalServantID = _GetLocalServantID();

        ulong servantId = _instance._GetLocalServantID();
        // When the fixed template is missing from the hero table, Start returns before the
        // start-time request, but every subscription above is already in place.
        HeroStruct heroTemplete = ViSealedDB<HeroStruct>.GetData(_GetPlayerTempleteID());
        if (null == heroTemplete)
        {
            return;
        }
        PlayerCellInvoker.PlayerRequestServerStartTime(entity);
    }
    /// <summary>
    /// Runs on every Level change. It reports the role ID, role name, new level and the selected
    /// server's ID and name to the SDK, then opens the team level-up window. The server ID is
    /// turned into text with string.Format before it is passed.
    /// </summary>
    private void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        string serverID = string.Format("{0}", AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID);
        string serverName = AllWndInstance.Instance.LoginWndInstance.selectedServer.serverName;
        SDKManager.Instance.SetRoleDataOnLevelUp(Player.LocalPlayerID.ToString(), (string)Player.LocalPlayer.Property.RoleName, Player.LocalPlayer.Level.ToString(),
            serverID, AllWndInstance.Instance.LoginWndInstance.selectedServer.serverName);
        AllWndInstance.Instance.MainWndInstance.openTeamLevelUpWnd();
    }


    private void _OnTitleIDListUpdateCallBack(uint eventID, ViStreamUInt32 key, ReceiveDataPlayerTitleProperty node)
    {
        // Handles changes to the title list. Adding, updating or replacing an entry shows that
        // title in the tip window and records its ID as the last reward title. DELETE and
        // RESET_VALUE events do nothing.
        if (eventID == (uint)ViReceiveDataEventArrayNodeUpdate.DELETE)
        {
        }
        if (eventID == (uint)ViReceiveDataEventArrayNodeUpdate.ADD ||
            eventID == (uint)ViReceiveDataEventArrayNodeUpdate.UPDATE ||
            eventID == (uint)ViReceiveDataEventArrayNodeUpdate.REPLACE)
        {
            // The title row is looked up from the element's TitleID value before it is shown.
            TitleStruct title = ViSealedDB<TitleStruct>.Data(node.TitleID.Value);
            AllWndInstance.Instance.FateTipWnd.ShowTitle(title);
            AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId = node.TitleID.Value;
        }
        if (eventID == (uint)ViReceiveDataEventArrayNodeUpdate.RESET_VALUE)
        {
        }
    }

    public void Close()
    {
        // Only detaches the ping timer node. The property subscriptions are ended separately in
        // End.
        _pingTimerNode.Detach();
    }

    #endregion
    #region 角色属性

    private ulong _GetLocalServantID()
    {
        // Returns the runtime ID of the first servant, in list order, whose template is found in
        // the hero table, or 0 when none is. LocalPlayer must be set, since the loop reads its
        // property list directly.
        for (int index = 0; index < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++index)
        {
            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node = LocalPlayer.Property.ServantInPlayerPropertyList[index];

            HeroStruct junzhu = ViSealedDB<HeroStruct>.GetData(node.Property.TemplateID.Value);
            if (null != junzhu)
            {
                return node.Property.ID.Value;
            }
        }
        return 0; ;
    }

    /// <summary>
    ///  获取已上阵的武将属性（最强的主角）
    /// </summary>
    /// <param name="TemplateID">武将模板ID</param>
    /// <returns></returns>
    public ReceiveDataServantInPlayerProperty GetServantInPlayerPropertyByTemplateId(int TemplateID)
    {
        // Linear search of the owned servants by template. It returns the record of the first
        // match, or null when the player owns no servant of that template. The int argument is
        // compared with the stored template value.
        foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant in Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if (servant.Property.TemplateID.Value == TemplateID)
            {
                return servant.Property;
            }
        }
        return null;
    }

    public int GetLocalServantLevel()
    {
        // Uses the same selection rule as _GetLocalServantID, the first servant with a known
        // template, and returns that servant's hero level, or 0 when none qualifies.
        for (int index = 0; index < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++index)
        {
            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node = LocalPlayer.Property.ServantInPlayerPropertyList[index];

            HeroStruct junzhu = ViSealedDB<HeroStruct>.GetData(node.Property.TemplateID.Value);
            if (null != junzhu)
            {
                return node.Property.HeroLevel.Value;
            }
        }
        return 0;
    }

    public HeroStruct GetLocalPlayerTemplate()
    {
        // Uses the same selection rule and returns the hero template row itself, or null.
        for (int index = 0; index < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++index)
        {
            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node = LocalPlayer.Property.ServantInPlayerPropertyList[index];

            HeroStruct junzhu = ViSealedDB<HeroStruct>.GetData(node.Property.TemplateID.Value);
            if (null != junzhu)
            {
                return junzhu;
            }
        }
        return null;
    }

    /// <summary>
    /// 结束
    /// </summary>
    public void End()
    {
        // Ends the HP, space, avatar, weapon avatar, achievement and arena time handles, then
        // clears the local play statistics.
        _HPCallback.End();
        _SpaceProecessCallback.End();
        _AvatarCallback.End();
        _WeaponAvatarCallback.End();
        _AchieveNotifyEventUpdateCallBack.End();
        _arenaBattleTime.End();
        LocalPlayStatsDAL.Instance.Clear();

    }
    #endregion

    #region 复活
    private void _OnSelfRevie(uint eventID)
    {

    }
    #endregion
    #region 心跳
    /// <summary>
    /// Timer node that Close detaches.
    /// </summary>
    private ViTimeNode1 _pingTimerNode = new ViTimeNode1();
    /// <summary>
    /// Collects round-trip samples: minimum, maximum, running sum, count, integer average and the
    /// last value. The minimum starts at 100000, so any smaller first sample replaces it, and the
    /// maximum starts at 0.
    /// </summary>
    public class PingStat
    {
        public bool _isPing = false;
        public int _pingDeltaTime = 200;
        public int _pingMaxTime = 0;
        public int _pingMinTime = 100000;
        public int _pingAveTime = 0;
        public int _LastTime = 0;
        public int _pingCount = 0;
        public int _pingTimeSum = 0;

        public long _LastServerTime = 0;
        /// <summary>
        /// Example: samples 300 and then 500 give sum 800, count 2, average 400, minimum 300 and
        /// maximum 500. The average uses integer division, so 300 and 501 give 400. After each
        /// sample the formatted text is pushed to GameApplication.
        /// </summary>
        public void Stat(int time)
        {
            if (time < _pingMinTime)
                _pingMinTime = time;

            if (time > _pingMaxTime)
                _pingMaxTime = time;

            _pingTimeSum += time;
            _pingCount++;
            _pingAveTime = _pingTimeSum / _pingCount;
            _LastTime = time;
            GameApplication.Instance.SetPingStat(this.ToString());
        }

        public string ToString()
        {
            // Integer-divides the last and average values by 1000 before printing. Last 25000 and
            // average 18000 print as "25 / 18 ms".
            return _LastTime / 1000 + " / " + _pingAveTime / 1000 + " ms";
        }
    }
    /// <summary>
    /// One statistics object shared by OnPing, PingTime and GetPingStat, so all three see the same
    /// samples.
    /// </summary>
    private PingStat _pingStat = new PingStat();

    public void OnPing(long pingStartTime, long serverTime)
    {
        // Clears the in-flight flag and stores the server time from the reply before the sample is
        // recorded.
        _pingStat._isPing = false;
        _pingStat._LastServerTime = serverTime;
        DateTime dt = DateTime.Now;
        long lDateNow = dt.Ticks;

        // pingStartTime has to be in DateTime ticks, because it is subtracted from
        // DateTime.Now.Ticks. The difference is cast to int before Stat records it.
        int timeUsed = (int)(lDateNow - pingStartTime);
        _pingStat.Stat(timeUsed);
    }

    public PingStat GetPingStat()
    {
        return _pingStat;
    }
    #endregion


    #region 成就通知
    private void _AchieveNotifyCallBack(uint eventID, ViStreamUInt32 key, ReceiveDataTaskProperty node)
    {
        // Only RESET_VALUE events raise the notification, and only for tasks flagged both
        // completed and received.
        if (eventID == (uint)ViReceiveDataEventArrayNodeUpdate.RESET_VALUE)
        {
            if (node.IsTaskCompleted.Value == 1 && node.IsTaskReceived.Value == 1 )
            {
                // The notification is suppressed while the tasks window, the level chapter window
                // or the main window is open. Otherwise the notify window is opened as a resident
                // window and given the task ID.
                if (AllWndInstance.Instance.TasksWndInstance.IsOpen() ||
                    AllWndInstance.Instance.LevelChapterWndInstance.IsOpen() ||
                    AllWndInstance.Instance.MainWndInstance.IsOpen())
                {
                    return;
                }
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_FUNCTION_NOTIFY);
                AllWndInstance.Instance.UIFuntionNotifyWndInstance.SetData(UIFuntionNotifyWnd.FunctionNotifyType.FUNCTION_ACHIEVEMENT, node.TaskID.Value);
            }
        }
    }
    #endregion

    #region 副本
    
    public void _OnSpaceUpdate(uint eventID, ViReceiveDataNode node, object old)
    {
        // Runs whenever the space record list changes and recomputes the story progress with
        // GetCurSpaceProcess.
        int character = 0;
        int iNode = 0;
        GetCurSpaceProcess(ref character, ref iNode);
    }

    public void OnClickNPCByTemplate(ulong uiNPCID)
    {
        // The cast to uint selects the OnClickNPC(uint) overload, which treats the value as an NPC
        // template ID. Without it the ulong overload would run and treat the value as an entity
        // ID.
        OnClickNPC((uint)uiNPCID);
    }

    public void OnClickNPC(ulong uiNPCID)
    {
        // Looks the entity up by runtime ID and passes its template ID to the template overload.
        // An unknown ID triggers no window.
        GameBattleEntity entity = GameEntityManager.Get(uiNPCID);
        if (entity != null)
        {
            uint uiNPCTemplate = entity.TemplateID;
            OnClickNPC(uiNPCTemplate);
        }

        int iQuestMapIndex = GetCurQuestMapIdx();       
    }

    private void _ShowWin( WndModuleDefine.WNDMODULE win)
    {
        // Most modules are switched to as a child of the main menu. The formation module opens as
        // a resident window, the touch notice opens as a child with text, and any module not
        // listed goes to OpenChild.
        switch (win)
        {
            case WndModuleDefine.WNDMODULE.WND_MATE:
                {
                    AllWndInstance.Instance.MainMenuInstance.SwitchToChild(win);
                    // The role board opens on its info view for the local servant's cached ID.
                    AllWndInstance.Instance.RoleBoardInstance.SetViewType(RoleBoardCompoentType.COMP_Info);
                    AllWndInstance.Instance.RoleBoardInstance.SetData(LocalPlayerControler.Instance.GetLocalServantID());
                }
                break;
            case WndModuleDefine.WNDMODULE.WND_COPY:
                {
                    AllWndInstance.Instance.MainMenuInstance.SwitchToChild(win);
                    AllWndInstance.Instance.CopyInstance.SetCurrentChapter();
                }
                break;
            case WndModuleDefine.WNDMODULE.WND_TouchNotice:
                {
                    AllWndInstance.Instance.MainMenuInstance.OpenChild(win);
                    // The notice body is the name of the UI text row with ID 100, shown with an
                    // empty title.
                    string content =  ViSealedDB<UITextStruct>.Data(100).Name;
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, content);
                }
                break;
            case WndModuleDefine.WNDMODULE.WND_CAVE:
                {
                    AllWndInstance.Instance.MainMenuInstance.SwitchToChild(win);
                }
                break;
         
            case WndModuleDefine.WNDMODULE.WND_PVP:
                {
                    AllWndInstance.Instance.MainMenuInstance.SwitchToChild(win);

                }
                break;
            case WndModuleDefine.WNDMODULE.WND_RANK:
				{
					AllWndInstance.Instance.MainMenuInstance.SwitchToChild(win);

				}
				break;
            case WndModuleDefine.WNDMODULE.WND_FORMATION:
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(win);
                }
                break;
            default:
                AllWndInstance.Instance.MainMenuInstance.OpenChild(win);
                break;

        }
    }


    public void ShowTaskWin(NPCTaskWinData data)
    {
        // Maps an NPC task kind to a module. Bar, Task and Mail all open the touch notice,
        // NameBoard opens the rank module, and Trial reaches the default branch of _ShowWin. Any
        // kind not listed does nothing.
        switch (data)
        {
            case NPCTaskWinData.RoleBoard:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_MATE);
                break;
            case NPCTaskWinData.Bar:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                break;
            case NPCTaskWinData.Copy:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_COPY);
                break;
            case NPCTaskWinData.PVP:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_PVP);
                break;
            case NPCTaskWinData.Cave:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_CAVE);
                break;
            case NPCTaskWinData.Task:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                break;
            case NPCTaskWinData.NameBoard:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_RANK);
                break;
            case NPCTaskWinData.Mail:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                break;
            case NPCTaskWinData.Trial:
                _ShowWin(WndModuleDefine.WNDMODULE.WND_Trial);
                break;

        }
    }

    private void _ShowNPCTaskWin(uint npcTempleteID)
    {
        NPCTaskStruct npcTaskTemplete = new NPCTaskStruct();
        // Looks up the NPC's task record by template and casts its NPCTaskID to NPCTaskWinData, so
        // the table values must match that enum. An NPC with no record opens nothing.
        if (NPCTaskDicManager.Instance().TryGetByNPC((int)npcTempleteID, ref npcTaskTemplete))
        {
            ShowTaskWin((NPCTaskWinData)npcTaskTemplete.NPCTaskID.Value);
            return;
        }
    }

    public void OnClickNPC(uint uiNPCTemplate)
    {
        // Logs the clicked template, then shows that template's task window.
        HayDebug.LogWarning("点击NPC：" + uiNPCTemplate);
        NPCStruct npc = ViSealedDB<NPCStruct>.Data(uiNPCTemplate);

        _ShowNPCTaskWin(uiNPCTemplate);
    }

    #region SecondEvent

    public void OnClickClearSpaceRewardBt()
    {
        // Sends a request to go to space 1, but only when a local player exists.
        if (null != Player.LocalPlayer)
        {
            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, 1);
        }
    }
    #endregion

    public void GetCurSpaceProcess( ref int iCharacter, ref int iSpaceNode )
    {

        // Walks story chapters 1 to 6 and, inside each chapter, its nodes with a non-zero space
        // ID. Each cleared node overwrites the outputs, and the first uncleared node ends the
        // walk, so the outputs name the last node cleared before the first gap. Defaults (chapter
        // 1, node 0) stay when there is no player or nothing is cleared. Example: chapter 1 spaces
        // [A, B, 0, C] with A and B recorded give (1,0), then (1,1), skip the 0, stop at C; the
        // result is (1,1).
        iCharacter = 1;
        iSpaceNode = 0;

        if (LocalPlayer == null)
        {
            return;
        }

        for ( int c = 1; c < 7; c++ )
        {
            StorySpaceStruct pkCharacter = ViSealedDB<StorySpaceStruct>.Data(c);
            if (pkCharacter == null)
            {
                // A missing chapter row ends the walk, and the outputs keep the last cleared node
                // found so far.
                break;
            }

            for (int n = 0; n < StorySpaceStruct.MAX_COMMON_COUNT; n++)
            {

                ViStreamUInt32 SpaceID = new ViStreamUInt32((UInt32)pkCharacter.m_SpaceList[n].m_kSpace);
                if (SpaceID.Value == 0)
                {
                    continue;
                }
                if (!LocalPlayer.Property.SpaceRecordList.Contain(SpaceID))
                {
                    return;
                }
                else
                {
                    iCharacter = c;
                    iSpaceNode = n;
                }
            }

        }


    }


    public bool HasEliteSpace(uint uiCharacter)
    {
        // True when any node of the chapter has an elite space ID above 0, and false for an
        // unknown chapter.
        StorySpaceStruct kCharacer = ViSealedDB<StorySpaceStruct>.Data((int)uiCharacter);
        if (kCharacer == null)
        {
            return false;
        }

        for (int n = 0; n < StorySpaceStruct.MAX_COMMON_COUNT; n++)
        {
            StorySpaceStruct.SpaceNode node = kCharacer.m_SpaceList[n];
            if (node.m_kEliteSpace.Value > 0 )
            {
                return true;
            }

        }
        return false;
    }
    
    /// <summary>
    /// 
    /// </summary>
    /// <param name="uiSpaceID"></param>
    /// <param name="isActivitySpace">是否每日副本</param>
    /// <returns></returns>
    public int GetStars(uint uiSpaceID ,bool isActivitySpace = false)
    {
        // Chooses one of three sources: the activity record list when isActivitySpace is set, the
        // friend's stored stars when the space's fight type is the friend battle, and otherwise
        // the normal record list. It returns 0 when there is no player or no record. The friend
        // branch reads the friend ID and the space ID held in UIRalationComponent instead of
        // uiSpaceID.
        if (LocalPlayer == null)
        {
            return 0;
        }
        SpaceStruct pkSpace = ViSealedDB<SpaceStruct>.Data(uiSpaceID);
        ViStreamUInt32 SpaceID = new ViStreamUInt32(uiSpaceID);
        if (isActivitySpace)
        {
            if (LocalPlayer.Property.ActivitySpaceRecordList.Contain(SpaceID))
            {
                ReceiveDataUInt32Property star = new ReceiveDataUInt32Property();
                // The out argument replaces the object built just above, and its value is the star
                // count.
                LocalPlayer.Property.ActivitySpaceRecordList.TryGetValue(SpaceID, out star);
                return (int)star.Value;
            }
        }
        else if (pkSpace.FightSpaceType.Value == (int)WndModuleDefine.BattleStateEnum.ENUM_BATTLE_FRIEND)
        {
            // GetFriendByid never returns null. A missing friendship comes back as a fresh default
            // object whose star list is then indexed.
            FriendshipProperty friend = Instance.GetFriendByid(UIRalationComponent.id);
            return (int)friend.StoreSpaceStarList[UIRalationComponent.SpaceId];
        }
        else
        {
            if (LocalPlayer.Property.SpaceRecordList.Contain(SpaceID))
            {
                ReceiveDataSpaceProperty space = new ReceiveDataSpaceProperty();
                LocalPlayer.Property.SpaceRecordList.TryGetValue(SpaceID, out space);
                return space.Star.Value;
            }
        }
        return 0;
    }

    public ReceiveDataSpaceProperty GetSpacePropertyBySpaceId(uint uiSpaceID)
    {
        // Returns the player's record for the space, or null when the space was never recorded.
        // LocalPlayer must be set.
        ViStreamUInt32 SpaceID = new ViStreamUInt32(uiSpaceID);
        if (LocalPlayer.Property.SpaceRecordList.Contain(SpaceID))
        {
            ReceiveDataSpaceProperty space = new ReceiveDataSpaceProperty();
            LocalPlayer.Property.SpaceRecordList.TryGetValue(SpaceID, out space);
            return space;
        }
        return null;
    }

    public ReceiveDataEliteSpaceProperty GetEliteSpaceRecordBySpaceId(uint uiSpaceID)
    {
        // Same lookup against the elite record list: the record, or null.
        ViStreamUInt32 SpaceID = new ViStreamUInt32(uiSpaceID);
        if (LocalPlayer.Property.EliteSpaceRecordList.Contain(SpaceID))
        {
            ReceiveDataEliteSpaceProperty space = new ReceiveDataEliteSpaceProperty();
            LocalPlayer.Property.EliteSpaceRecordList.TryGetValue(SpaceID, out space);
            return space;
        }
        return null;
    }
    /// <summary>
    /// 副本是否开启
    /// </summary>
    /// <param name="uiSpaceID"></param>
    /// <returns></returns>
    public bool IsSpaceOpen(uint uiSpaceID, bool ignoreLevelCheck = false)
    {
        // The space is open when there is no unmet level requirement, unless ignoreLevelCheck
        // skips that test, and no unmet prerequisite. Both helpers return 0 when satisfied.
        // Example: with ignoreLevelCheck set, a space needing level 30 is open to a level 10
        // player whose prerequisites are cleared.
        if (LocalPlayer == null)
        {
            return false;
        }
        if (ignoreLevelCheck == false && SpaceReqPlayerLevelPass(uiSpaceID) > 0)
        {
            return false;
        }

        if (SpaceReqPreLevelPass(uiSpaceID) > 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 副本需求的玩家等级
    /// </summary>
    /// <param name="uiSpaceID"></param>
    /// <returns></returns>
    public int SpaceReqPlayerLevelPass(uint uiSpaceID)
    {
        // Returns the required level when the player is below it, and 0 otherwise, so callers can
        // show the number. Example: need 20 with the player at 15 gives 20; with the player at 25
        // it gives 0. A space whose row ID is 0 counts as satisfied.
        SpaceStruct pkSpace = ViSealedDB<SpaceStruct>.Data(uiSpaceID);

        if (pkSpace.ID == 0)
        {
            return 0;
        }

        int level = pkSpace.NeedLevel;
        if (level > 0)
        {
            if (Player.LocalPlayer.Property.Level.Value < level)
            {
                return level;
            }

        }

        return 0;
    }

    /// <summary>
    /// 判断该副本的普通副本和精英副本是否已通过（是否有前置副本）
    /// </summary>
    public uint SpaceReqPreLevelPass(uint uiSpaceID)
    {
        // Returns 0 when both the normal and the super prerequisite spaces are cleared, and
        // otherwise the first uncleared one, normal before super. A space whose row ID is 0
        // returns its own ID, which IsSpaceOpen reads as closed for any non-zero ID.
        uint result = 0;
        SpaceStruct pkSpace = ViSealedDB<SpaceStruct>.Data(uiSpaceID);
        if (pkSpace.ID == 0)
        {
            return uiSpaceID;
        }
        List<uint> preSpaceList = new List<uint>();
        if (pkSpace.NormalPrevSpace.Data.ID > 0)
        {
            preSpaceList.Add((uint)pkSpace.NormalPrevSpace.Data.ID);
        }
        if (pkSpace.SuperPrevSpace.Data.ID > 0)
        {
            preSpaceList.Add((uint)pkSpace.SuperPrevSpace.Data.ID);
        }
        // A prerequisite counts as cleared only when it is recorded and has at least one star. A
        // recorded space with 0 stars still blocks.
        foreach (uint spaceId in preSpaceList)
        {
            ViStreamUInt32 SpaceID = new ViStreamUInt32(spaceId);
            if (!LocalPlayer.Property.SpaceRecordList.Contain(SpaceID))
            {
                result = spaceId;
                break;
            }
            else
            {
                int starnum = this.GetStars(spaceId); // 通过获取星星数量判断
                if (starnum == 0)
                {
                    result = spaceId;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 已完成主线关卡索引
    /// </summary>
    /// <returns></returns>
    public int GetCurQuestMapIdx()
    {
        // Takes the last cleared node from GetCurSpaceProcess and returns the first index in that
        // chapter holding the same space ID, so repeated IDs resolve to the earliest index. It
        // returns -1 when the chapter row is missing or that node's space ID is 0.
        int iCharacter = 0;
        int iNode = 0;
        GetCurSpaceProcess(ref iCharacter, ref iNode);

        int iSpaceID = 0;
        QuestStruct pkQuest = new QuestStruct();
        StorySpaceStruct pCharacter = ViSealedDB<StorySpaceStruct>.Data(iCharacter);
        if (pCharacter == null)
        {
            return -1;
        }
        iSpaceID = pCharacter.m_SpaceList[iNode].m_kSpace.Value;

        for (int lMask = 0; lMask < StorySpaceStruct.MAX_COMMON_COUNT; lMask++)
        {
            if (iSpaceID == 0)
            {
                continue;
            }
            StorySpaceStruct.SpaceNode node = pCharacter.m_SpaceList[lMask];
            if (node.m_kSpace.Value == iSpaceID)
            {
                return lMask;
            }
        }
        return -1;
    }
	#endregion
	#region 职业

	public byte GetOccupation()
    {
		// Returns 0 for every player.
		return 0;
    }

	#endregion
	#region 道具
	public int GetItemCount(uint uiItemTemplate, GameItemType type = GameItemType.GAME_ITEM_TYPE_ITEM)
    {
        // Counts what the player holds of a template, by item type. Plain items are either virtual
        // items read from a player property or bag entries. Mental books and equipment count one
        // per matching entry. A missing player or an unhandled type gives 0.
        int count = 0;
        if (LocalPlayer == null)
        {
            return count;
        }
        if (type == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct pkItem = ViSealedDB<ItemStruct>.Data(uiItemTemplate);
            // Item type 1 marks a virtual item whose amount is stored in a player property, such
            // as gold or stamina, and not in the bag.
            if (pkItem.m_ItemType.Value == 1)
            {
                VirtualItemID kItemType = (VirtualItemID)uiItemTemplate;
                switch (kItemType)
                {
                    case VirtualItemID.GAME_ITEM_ID_GOLD:
                        {
                            count = LocalPlayer.Property.JinBi.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_MONEY:
                        {
                            // YuanBao is cast to int before it is returned.
                            count = (int)LocalPlayer.Property.YuanBao.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_XIANYU:
                        {
                            count = LocalPlayer.Property.XianYu.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_TILI:
                        {
                            count = LocalPlayer.Property.Tili.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_HONOUR:
                        {
                            count = LocalPlayer.Property.Honour.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_EXP:
                        {
                            count = LocalPlayer.Property.Exp.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_CRAFT_SCORE:
                        {
                            count = LocalPlayer.Property.CraftScore.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_ZHENQI:
                        {
                            count = LocalPlayer.Property.ZhenQi.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_POLULAR:
                        {
                            count = LocalPlayer.Property.PopularPoint.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_JINLI:
                        {
                            count = LocalPlayer.Property.JingLi.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_FRIEND:
                        {
                            count = LocalPlayer.Property.FriendPoint.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_WUDAO_VALUE:
                        {
                            count = LocalPlayer.Property.WudaoValue.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_REPUTATION:
                        {
                            count = LocalPlayer.Property.Reputation.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_WORLD_BOSS_SCORE:
                        {
                            count = LocalPlayer.Property.BattleValue.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_FACTION_MONEY:
                        {
                            count = LocalPlayer.Property.FactionMoney.Value;
                        }
                        break;
                    case VirtualItemID.GAME_ITEM_ID_ROUND_FIGHT_MONEY:
                        {
                            count = LocalPlayer.Property.RoundFightMoney.Value;
                        }
                        break;
				    case VirtualItemID.GAME_ITEM_ID_HOT_HERO:
				    case VirtualItemID.GAME_ITEM_ID_HOT_EQUIP:
				    case VirtualItemID.GAME_ITEM_ID_HOT_MENTAL:
					    {
						    // dropType is the offset of the ID from GAME_ITEM_ID_HOT_HERO, so
						    // HOT_HERO looks up key 0 and the other two their distance from it. A
						    // missing drop entry counts as 0.
						    uint dropType = (uint)kItemType - (uint)VirtualItemID.GAME_ITEM_ID_HOT_HERO;
						    ReceiveDataDropItemProperty pProperty = null;
						    Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32(dropType), out pProperty);
						    if (pProperty != null)
						    {
							    count = pProperty.HotAccumulateCount.Value;
						    }
						    else
						    {
							    count = 0;
						    }
					    }
					    break;
                    case VirtualItemID.GAME_ITEM_ID_DESIGNATION:
                        count = LocalPlayer.Property.DesignationValue.Value;
                        break;
                    default:
                        count = 0;
                        break;
                }
            }
            else
            {
                // Bag entries: when the template's m_ItemStack is 0, each entry adds 1; otherwise
                // each entry adds its StackCount. Example: two entries with stacks 5 and 3 give 8.
                foreach (ViReceiveDataArrayNode<ReceiveDataItemProperty> item in LocalPlayer.Property.ItemPropertyList.Array)
                {
                    if (item.Property.TemplateID == uiItemTemplate)
                    {
                        if (pkItem.m_ItemStack == 0)
                        {
                            count += 1;
                        }
                        else
                        {
                            count += (int)item.Property.StackCount;
                        }
                    }
                }
            }
        }
        else if(type == GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            // Mental books are counted one per matching record, with no stack counts.
            foreach( var pair in Player.LocalPlayer.Property.MentalBookPropertyList.Array )
            {
                ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataMentalBookProperty> node = pair.Value;
                ReceiveDataMentalBookProperty prop = node.Property;
                if(prop.TemplateID.Value == uiItemTemplate)
                {
                    count++;
                }
            }
        }
        else if (type == GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            foreach (var pair in Player.LocalPlayer.Property.EquipPropertyList.Array)
            {
                ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataEquipProperty> node = pair.Value;
                ReceiveDataEquipProperty prop = node.Property;
                if (prop.TemplateID.Value == uiItemTemplate)
                {
                    count++;
                }
            }
        }

        return count;
    }
    
    /// <summary>
    /// 通过道具ID 查找道具属性
    /// </summary>
    /// <param name="id">道具运行时的ID</param>
    /// <returns>道具属性</returns>
    public ReceiveDataItemProperty GetItemPropertyByID(ulong id)
    {
        // Linear search of the bag by runtime ID. It returns the first match's record, or null.
        for (int index = 0; index < Player.LocalPlayer.Property.ItemPropertyList.Count; ++index)
        {
            if (Player.LocalPlayer.Property.ItemPropertyList[index].Property.ID.Value == id)
            {
                return Player.LocalPlayer.Property.ItemPropertyList[index].Property;
            }
        }

        return null;
    }
	#endregion
    #region 英雄，武将s
    public int GetLevelOfEnitity(ulong id)
    {
		// These three read through GetServantProperty, so an unknown ID gives the shared default's
		// values instead of failing.
		return GetServantProperty(id).HeroLevel;
    }
    public int GetColorOfEnitity(ulong id)
    {
		return Instance.GetServantProperty(id).HeroRank;

    }
    public int GetStarLevelOfEnitity(ulong id)
    {
		return Instance.GetServantProperty(id).HeroStar;
    }

    public int GetEquipSlotEnhance(byte uiSlot)
    {
		// Returns 0 for every slot.
		return 0;

    }
    public void GetSkillIdByColor(ulong id, int color, ref int skillID)
    {
		// Maps a color rank to an active-skill slot: 1 gives slot 1, 2 gives slot 2, 4 gives slot
		// 3 and 7 gives slot 4. Any other color gives 0. These four ranks are the ones
		// GetServantLearnSkillColors lists.
		HeroStruct heroTemplate = ViSealedDB<HeroStruct>.Data(Instance.GetServantProperty(id).TemplateID);
		List<int> skillLists = new List<int>();
        GetServantSkillLists(id, ref skillLists);
        switch (color)
        {
            case 1:
                {
                    skillID = (int)heroTemplate.ActiveSkillNodeList[1].SpellNode;
                }
                break;
            case 2:
                {
                    skillID = (int)heroTemplate.ActiveSkillNodeList[2].SpellNode;
                }
                break;
            case 4:
                {
                    skillID = (int)heroTemplate.ActiveSkillNodeList[3].SpellNode;
                }
                break;
            case 7:
                {
                    skillID = (int)heroTemplate.ActiveSkillNodeList[4].SpellNode;
                }
                break;
            default:
                {
                    skillID = 0;
                }
                break;
        }
    }

    /// <summary>
    ///  获取任务状态
    /// </summary>
    /// <param name="uiQuestTemplate"></param>
    /// <returns></returns>
    public byte GetQuestState(uint uiQuestTemplate)
    {
        // Returns QUEST_STATE_NULL when there is no player, and 0 otherwise.
        if (LocalPlayer == null)
        {
            return (int)QuestState.QUEST_STATE_NULL;
        }
        return 0;
    }
    #endregion
    public int GetSevantSpellLevel(ulong id, int slot)
    {
		// Learned level of the servant's skill in the given slot. The slot must be inside the
		// property's spell list.
		ServantInPlayerProperty property = Instance.GetServantProperty(id);
        return property.SpellPropertyList[slot];
    }
    public void GetOwnAllSpells(ulong id, ref List<OwnSpells> skills)
    {
		// Adds one entry per slot from 0 to 3, including unlearned slots with level 0, and pairs
		// each slot with the hero template's active skill at the same index. A property with
		// template ID 0 adds nothing.
		ServantInPlayerProperty property = Instance.GetServantProperty(id);
        if (property.TemplateID == 0)
        {
            return;
        }
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);

        for( int sloIdx = 0; sloIdx < GetServantSpellContainerSize(); sloIdx++ )
        {
            OwnSpells ownSpells = new OwnSpells();
            if ( property.SpellPropertyList[sloIdx] <= 0)
            {
                ownSpells.Level = 0;// 未学习
            }
            else
            {
                ownSpells.Level = property.SpellPropertyList[sloIdx];
            }
            ownSpells.SpellId = (uint)heroTemp.ActiveSkillNodeList[sloIdx].SpellNode;
            skills.Add(ownSpells);
        }
    }
    public List<SpellStruct3> GetAllShipSpells()
    {
        // For each friendship with a non-zero IntimateID, takes the skill at the friendship's
        // current talent level and adds that skill's row.
        List<SpellStruct3> SpellList = new List<SpellStruct3>();
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataFriendshipProperty>> dictionaryNode in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
        {
            FriendshipProperty fp = (FriendshipProperty)dictionaryNode.Value.Property;
            if(fp.IntimateID == 0)
            {
                continue;
            }
            FriendshipStruct ft = ViSealedDB<FriendshipStruct>.Data((int)fp.IntimateID);
			int skill = ft.FriendTalentSkillNodeList[fp.TalentLevel].FriendSkill.Data.ID;
			SpellList.Add(ViSealedDB<SpellStruct3>.Data(skill));
        }
        return SpellList;
    }
    public void GetOwnOpenSpells( ulong id, ref List<OwnSpells> skills)
    {
        // Like GetOwnAllSpells, but skips slots whose learned level is 0 or below and slots whose
        // template spell ID is 0.
        ServantInPlayerProperty property = Instance.GetServantProperty(id);
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);

        for ( int i = 0; i < GetServantSpellContainerSize(); i++)
        {
            OwnSpells ownSpells = new OwnSpells();

            if (property.SpellPropertyList[i] <= 0)
            {
                continue;// 未学习
            }

            ownSpells.SpellId = ( uint )heroTemp.ActiveSkillNodeList[ i ].SpellNode;
            ownSpells.Level = property.SpellPropertyList[ i ];
            if ( ownSpells.SpellId != 0 )
            {
                skills.Add( ownSpells );
            }
         
        }
    }

    private void GetServantSkillLevel( ServantInPlayerProperty property, int skillTemplateId,ref int skillLevel)
    {
        // Resolves a skill's level in three tiers. Skill type 1 takes the hero's level. IDs from
        // 400000 to 500000 inclusive are friendship skills. Any other skill takes the learned
        // level of the slot holding it. If nothing matches, skillLevel keeps the caller's value.
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);
        SpellStruct3 spell3 = ViSealedDB<SpellStruct3>.Data(skillTemplateId);

        if ( spell3.SkillType == 1 )
		{
			skillLevel = property.HeroLevel;
			return;
		}
        if( skillTemplateId >= 400000 && skillTemplateId <= 500000 )
        {
            // For friendship skills the caster's controller has to exist. Its Enemy flag decides
            // whether the level comes from the enemy skill manager or from GetFriendSkillLevel.
            iCharacterControllerBaseInterface c = cCharacterManager.Instance.GetCharacterInAllGroup((ulong)property.ID);
            int level = 0;
            if( c.Enemy )
            {
                skillLevel = BattleShipSkillMgr.Instance.GetEnemySkillLevel( skillTemplateId );
                
            }
            else
            {
                skillLevel = Instance.GetFriendSkillLevel( skillTemplateId );
				
            }
            return;
        }
        for (int i = 0; i < GetServantSpellContainerSize(); i++)
        {
            if ( heroTemp.ActiveSkillNodeList[i].SpellNode.Value == skillTemplateId )
            {
                skillLevel = property.SpellPropertyList[i];
                return;
            }
        }       

    }

    public int GetFriendSkillLevel( int skillId )
    {
        // Finds the friendship whose current talent skill equals skillId and returns its intimacy
        // level, or 0 when none matches.
        foreach ( KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataFriendshipProperty>> dictionaryNode in Player.LocalPlayer.Property.FriendshipPropertyList.Array )
        {
            FriendshipProperty fp = (FriendshipProperty)dictionaryNode.Value.Property;
            FriendshipStruct ft = ViSealedDB<FriendshipStruct>.Data((int)fp.IntimateID);
            int needSkillId = ft.FriendTalentSkillNodeList[fp.TalentLevel].FriendSkill.Data.ID;
            if ( skillId == needSkillId )
            {
                return (int)fp.IntimateLevel;
            }
        }

        return 0;
    }

    /// <summary>
    /// 伙伴技能ID 反查 该伙伴.
    /// </summary>
    /// <param name="SkillID"></param>
    /// <returns></returns>
    public FriendshipStruct GetShipIdBySkill(int SkillID)
    {
        // Uses the same matching as GetFriendSkillLevel and returns the friendship template row,
        // or null.
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataFriendshipProperty>> dictionaryNode in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
        {
            FriendshipProperty fp = (FriendshipProperty)dictionaryNode.Value.Property;
            FriendshipStruct ft = ViSealedDB<FriendshipStruct>.Data((int)fp.IntimateID);
            int needSkillId = ft.FriendTalentSkillNodeList[fp.TalentLevel].FriendSkill.Data.ID;
            if (SkillID == needSkillId)
            {
                return ft;
            }
        }

        return null;
    }

    public FriendshipStruct GetShipIdByEnemySkill(int SkillID)
    {
        List<FriendshipStruct> ShipList = ViSealedDB<FriendshipStruct>.Datas;
        foreach (var ship in ShipList)
        {
            // Enemy friendship skill IDs are taken as 10000 above the player-side ones. The ID is
            // reduced by 10000 and every talent level of every friendship row is searched.
            // Example: 410005 is matched against 400005. Returns null when nothing matches.
            int needSkillId = SkillID - 10000;
            for(int i = 0; i < ship.FriendTalentSkillNodeList.Length;i++)
            {
                if(ship.FriendTalentSkillNodeList[i].FriendSkill.Data.ID == needSkillId)
                {
                    return ship;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 剧情关卡的 怪物的技能等级 读表 ，而不是写死
    /// </summary>
    /// <param name="kCaster"></param>
    /// <param name="uiSpellID"></param>
    /// <param name="skillLevel"></param>
    public void GetServantSkillLevel( GameBattleEntity kCaster,int uiSpellID, ref int skillLevel )
    {
        // A servant on the friend side takes its property from the local servant list, and an
        // enemy servant from the scene's enemy properties; both then go through the three-tier
        // lookup. Any other entity uses its entity level.
        if ( kCaster.Info._eType == GameEntityEype.SERVANT )
        {
            if ( kCaster.Info._eFaction == Faction.FRIEND )
            {
                ServantInPlayerProperty property = Instance.GetServantProperty( kCaster.ID );
                LocalPlayerControler.Instance.GetServantSkillLevel( property, uiSpellID, ref skillLevel );
                return;
            }
            else
            {
                ServantInPlayerProperty property = GameWorld.Instance.Scene.GetEnemyPlayerProperty( kCaster.ID );
                LocalPlayerControler.Instance.GetServantSkillLevel( property, uiSpellID, ref skillLevel );
                return;
            }
        }
        else
        {
            skillLevel = kCaster.Info._Level;
        }
    }

    public void GetFriendOwndOpenSpells( ulong id, ref List<OwnSpells> skills )
    {
        // Same slot rule as GetOwnOpenSpells, applied to the scene's friend servant. Each spell ID
        // found is logged as a warning.
        ServantInPlayerProperty property = GameWorld.Instance.Scene.GetFriend();
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data( property.TemplateID );

        for ( int i = 0; i < GetServantSpellContainerSize(); i++ )
        {
            OwnSpells ownSpells = new OwnSpells();

            if ( property.SpellPropertyList[ i ] <= 0 )
            {
                continue;// 未学习
            }

            ownSpells.SpellId = ( uint )heroTemp.ActiveSkillNodeList[ i ].SpellNode;
            HayDebug.LogWarning( "ownSpells.SpellId:" + ownSpells.SpellId );
            ownSpells.Level = property.SpellPropertyList[ i ];
            if ( ownSpells.SpellId != 0 )
            {
                skills.Add( ownSpells );
            }

        }
    }

    public void GetEnemyOwndOpenSpells ( ulong id , ref List<OwnSpells> skills )
    {
        // Same slot rule for an enemy servant that the scene looks up by ID, again logging each
        // spell ID.
        ServantInPlayerProperty property = GameWorld.Instance.Scene.GetEnemyPlayerProperty( id );
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data( property.TemplateID );

        for ( int i = 0; i < GetServantSpellContainerSize() ; i++ )
        {
            OwnSpells ownSpells = new OwnSpells();

            if ( property.SpellPropertyList[ i ] <= 0 )
            {
                continue;// 未学习
            }

            ownSpells.SpellId = ( uint )heroTemp.ActiveSkillNodeList[ i ].SpellNode;
            HayDebug.LogWarning( "ownSpells.SpellId:" + ownSpells.SpellId );
            ownSpells.Level = property.SpellPropertyList[ i ];
            if ( ownSpells.SpellId != 0 )
            {
                skills.Add( ownSpells );
            }

        }
    }

    public bool GetRollSkillIDByHeroTempleteID(uint heroTempleteID, ref SpellStruct3 rollSpell)
    {
        // Returns true and the roll skill row when the hero template's roll skill has an ID above
        // 0. Otherwise rollSpell is left as the caller passed it.
        HeroStruct heroTemplete = ViSealedDB<HeroStruct>.Data(heroTempleteID);
        if (heroTemplete.RollSkill.Data.ID > 0)
        {
            rollSpell = heroTemplete.RollSkill.Data;
            return true;
        }
        return false;
    }

    public static uint GetServantSpellIdBySlot(ulong id, int solt)
    {
        // Returns 0 when the slot is past the end of the template's active skill list.
        ServantInPlayerProperty property = Instance.GetServantProperty(id);
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);
        if ( solt >= heroTemp.ActiveSkillNodeList.Length )
        {
            return 0;
        }

        return ( uint )heroTemp.ActiveSkillNodeList[ solt ].SpellNode;
    }

    public int GetSevantSpellSiteById(ulong id, int uiSpellID)
    {
		// The search starts at index 1, so slot 0 is never reported and a result of 0 also means
		// not found. IsCoinEnoughForSkillUP relies on this by rejecting a slot of 0 or below.
		ServantInPlayerProperty property = Instance.GetServantProperty(id);
		HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);
        for (int i = 1; i < heroTemp.ActiveSkillNodeList.Length; i++)
        {
			SpellStruct3 spell = (SpellStruct3)heroTemp.ActiveSkillNodeList[i].SpellNode;
            if (spell != null && spell.ID == uiSpellID)
            {
                return i;
            }
        }
        return 0;
    }
    public int GetSevantSpellSiteByTemplateId(uint templateId, uint uiSpellID)
    {
        // Same search for a servant given by template. An unowned template yields a fresh default
        // record from GetServantInPlayerProperty.
        ServantInPlayerProperty property = (ServantInPlayerProperty)Instance.GetServantInPlayerProperty(templateId);
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);
        for (int i = 1; i < heroTemp.ActiveSkillNodeList.Length; i++)
        {
            SpellStruct3 spell = (SpellStruct3)heroTemp.ActiveSkillNodeList[i].SpellNode;
            if (spell != null && spell.ID == uiSpellID)
            {
                return i;
            }
        }
        return 0;
    }
    public static void GetServantSkillLists(ulong id, ref List<int> skills)
    {

        // Appends learned skill IDs, level above 0 and template ID not 0, for slots 0 to 3.
        // Entries already in the list are kept.
        ServantInPlayerProperty property = Instance.GetServantProperty(id);
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);

        for (int sloIdx = 0; sloIdx < GetServantSpellContainerSize(); sloIdx++ )
        {
            if (property.SpellPropertyList[sloIdx] <= 0)
            {
                continue;
            }
            uint skillId = (uint)heroTemp.ActiveSkillNodeList[sloIdx].SpellNode;
            if (skillId == 0)
            {
                continue;
            }

            skills.Add((int)skillId);

        }
    }
    public void GetServantLearnSkillColors(ref List<int> colos)
    {
        // The four color ranks at which servant skills are learned, the same values handled in
        // GetSkillIdByColor.
        colos.Add(1);
        colos.Add(2);
        colos.Add(4);
        colos.Add(7);
    }

    public void GetServantSkillsByTemplete(uint template, ref List<uint> skiillIDs)
    {
        // Collects the template's non-zero active skill IDs from index 1 on, leaving slot 0 out.
        // Zero IDs are filtered by _TreGetValidServantSkill.
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(template);
        for (int i = 1; i < heroTemp.ActiveSkillNodeList.Length; i++)
        {
            _TreGetValidServantSkill(heroTemp.ActiveSkillNodeList[i].SpellNode.Data.ID, ref skiillIDs);
        }

    }

    private void _TreGetValidServantSkill(int spellid, ref List<uint> skillIDs)
    {
        if (spellid == 0)
        {
            return;
        }

        skillIDs.Add((uint)spellid);
    }


    // 获取武将技能列表 不包含通用技能
    public static void GetServantSkillListsNotIncludeCommon(ulong id, ref List<int> skills)
    {

        // Same filter as GetServantSkillLists, plus a third test that drops common skills through
        // _IsCommonSpell.
        ServantInPlayerProperty property = Instance.GetServantProperty(id);
        HeroStruct heroTemp = ViSealedDB<HeroStruct>.Data(property.TemplateID);

        for (int sloIdx = 0; sloIdx < GetServantSpellContainerSize(); sloIdx++)
        {

            if (property.SpellPropertyList[sloIdx] <= 0)
            {
                continue;
            }
            uint skillId = (uint)heroTemp.ActiveSkillNodeList[sloIdx].SpellNode;
            if (skillId == 0)
            {
                continue;
            }
            if (_IsCommonSpell(skillId))
            {
                continue;
            }           

            skills.Add((int)skillId);

        }
    }

    public static bool GetServantIsLearn(ulong id, byte solt)
    {
      // True when the slot's learned level is above 0.
      ServantInPlayerProperty property = Instance.GetServantProperty(id);
           if (property.SpellPropertyList[solt] > 0)
            {
                return true;
            }         
            return false;
    }

    /// <summary>
    ///  当前spellid 是否是通用技能
    /// </summary>
    /// <param name="spellid"></param>
    /// <returns></returns>
    private static bool _IsCommonSpell(uint spellid)
    {
        // Looks up the spell row by ID and passes it to the overload below.
        SpellStruct3 spell = ViSealedDB<SpellStruct3>.Data(spellid);
        return _IsCommonSpell(spell);
    }

    private static bool _IsCommonSpell(SpellStruct3 data)
    {
        // A skill counts as common when its type is MAIN_SKILL_TYPE_BASE.
        if (data.SkillType == (int)MainSkillType.MAIN_SKILL_TYPE_BASE)
        {
            return true;
        }
        return false;
    }
    #region 技能
    public static int GetServantSpellContainerSize()
    {
        // Number of skill slots per servant. The per-servant slot loops in this class use it as
        // their bound.
        return 4;
    }
    #endregion
    public static void GetArenaCDTime(out int value)
    {
        // Remaining arena cooldown: the stored battle time minus the current server time. It is
        // set to 0 when no battle time is stored or the result is negative. Example: stored 1000
        // with server time 940 gives 60; with server time 1100 it gives 0.
        long Adjust = (long)ViTimerInstance.ServerTime;
        long arenaBattleTime = (long)Player.LocalPlayer.Property.ArenaBattleTime;
        value = (int)(arenaBattleTime - Adjust);
        if (arenaBattleTime == 0 || value < 0)
        {
            value = 0;
        }

    }
	public static int GetItemCnt(int template)
	{
		int count = 0;
		// Sums the stack counts of every bag entry with this template. It always uses StackCount,
		// unlike GetItemCount, which counts non-stackable entries as 1.
		foreach (ViReceiveDataArrayNode<ReceiveDataItemProperty> item in Player.LocalPlayer.Property.ItemPropertyList.Array)
		{
			if ((int)item.Property.TemplateID == template)
			{
				count += (int)item.Property.StackCount;
			}
		}
		return count;
	}

    public static ulong  GetItemID(uint iItemTemplateID)
    {
        // Runtime ID of the first bag entry with this template, or 0.
        foreach (ViReceiveDataArrayNode<ReceiveDataItemProperty> item in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            if (item.Property.TemplateID == iItemTemplateID)
            {
                return item.Property.ID;
            }
        }
        return 0;
    }

    /// <summary>
    /// 返回背包内道具个数&獲取角色背包中道具的個數..
    /// </summary>
    /// <param name="ID">道具ID.</param>
    public static int GetItemCnt(ulong ID)
    {
        // Stack count of the entry with this runtime ID, or 0 when no entry has it.
        int count = 0;
        foreach (ViReceiveDataArrayNode<ReceiveDataItemProperty> item in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            if (item.Property.ID == ID)
            {
                return (int)item.Property.StackCount;
            }
        }
        return count;
    }
    public int GetMaxSpaceServant()
    {
        int count = 0;
        // Counts every non-zero slot across all of the player's formation queues, so a servant
        // placed in two queues is counted twice.
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> kvPair in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            ReceiveDataServantList servantList = kvPair.Value.Property.Servants;
            for (int index = 0; index < ReceiveDataServantList.Count; ++index)
            {
                if (servantList[index].Value != 0)
                {
                    ++count;
                }
            }
        }

        return count;
    }
    /// <summary>
    /// 副本英雄数量
    /// </summary>
    public int GetALiveSpaceServant()
    {
        // Total occupied slots minus the slots whose servant state, read by GetServantState with
        // the slot's template, equals ACT_IDLE.
        int count = 0;
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> kvPair in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            ReceiveDataServantList servantList = kvPair.Value.Property.Servants;
            for (int index = 0; index < ReceiveDataServantList.Count; ++index)
            {
                if (servantList[index].Value ==0)
                {
                    continue;
                }
                if (GetServantState(servantList[index].Value) == (int)ActionStateEnum.ACT_IDLE)
                {
                    ++count;
                }
            }
        }

        return GetMaxSpaceServant() - count;
    }

	#region 武将
	public ServantInPlayerProperty GetServantProperty(ulong id)
	{
        // Linear search of owned servants by runtime ID, cast to ServantInPlayerProperty. On a
        // miss it returns the shared kDefaultPlayerProperty, so callers never receive null.
        for ( int index = 0; index < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++index )
        {
            if ( Player.LocalPlayer.Property.ServantInPlayerPropertyList[ index ].Property.ID.Value == id )
            {
                return ( ServantInPlayerProperty )Player.LocalPlayer.Property.ServantInPlayerPropertyList[ index ].Property;
            }
        }
		return kDefaultPlayerProperty;
	}
	// 精神攻略 -- 对手们
	public List<RobFightPlayer> GetMentalRobList()
	{
		// Skips entries whose PlayerID is 0 and puts the guide robot at the front. All others keep
		// the order in which the dictionary enumerates them.
		List<RobFightPlayer> list = new List<RobFightPlayer>();
		foreach( var pair in Player.LocalPlayer.Property.MentalRobFightList.Array)
		{
			ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataRobFightPlayer> node = pair.Value;
			RobFightPlayer prop = (RobFightPlayer)node.Property;
			if(prop.PlayerID != 0)
			{
				if((int)ConstValue.MentalGuideRobotID == (uint)prop.PlayerID)
				{
					list.Insert(0, prop);
				}
				else
				{
					list.Add(prop);
				}
			}
		}
		return list;
	}

	// 精神攻略 -- 精神书信息
	public MentalBookProperty GetMentalBookProperty(uint id)
	{
		// Returns the book whose MentalID matches, or a fresh default property when none does.
		foreach( var pair in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
		{
			ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataMentalBookProperty> node = pair.Value;
			MentalBookProperty prop = (MentalBookProperty)node.Property;
			if(prop.MentalID == id)
			{
				return prop;
			}
		}
		return new MentalBookProperty();
	}

    public MentalBookStruct GetMentalBookStruct(uint id)
    {
        // Finds the book by MentalID and returns its template row. A fresh default row comes back
        // when the book is not found.
        foreach (var pair in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataMentalBookProperty> node = pair.Value;
            MentalBookProperty prop = (MentalBookProperty)node.Property;
            if (prop.MentalID == id)
            {
                MentalBookStruct info = ViSealedDB<MentalBookStruct>.Data(prop.TemplateID);
                return info;
            }
        }
        return new MentalBookStruct();
    }


    /// <summary>
    /// 获取可供选择的精神书 MentalBookStruct
    /// </summary>
	public List<MentalBookStruct> GetAvailableMentalList(ReceiveDataServantInPlayerProperty p, bool Switch = false, List<MentalBookProperty> listSource = null, MentalBookStruct targetMental = null)
	{
		// listSource must not be null, since its Count is read at once. First the property types
		// of books in listSource that are equipped on hero p are collected. The result holds
		// unequipped books (EquipHero 0) with a valid template whose property type is not already
		// collected.
		List<MentalBookStruct> listResult = new List<MentalBookStruct>();
		List<int> listExistPropertyType = new List<int>();
		
		for(int index = 0; index < listSource.Count; index++)
		{
			MentalBookProperty book = listSource[index];
			MentalBookStruct bookInfo = ViSealedDB<MentalBookStruct>.Data(book.TemplateID);

			if(book.EquipHero == p.TemplateID && !listExistPropertyType.Contains(bookInfo.PropertyID.Value))
			{
				listExistPropertyType.Add(bookInfo.PropertyID.Value);
			}
		}

		if(Switch)
		{
			for(int index = 0; index < listSource.Count; index++)
			{
                MentalBookProperty book = listSource[index];
                MentalBookStruct bookInfo = ViSealedDB<MentalBookStruct>.Data(book.TemplateID);

                // In switch mode the target book's property type is taken out of the collected
                // set, so books of the same type as the one being replaced become eligible again;
                // targetMental must not be null here. Example: a hero wearing an attack book and a
                // defence book can switch the attack book and see free attack books, while free
                // defence books stay excluded.
                if (listExistPropertyType.Contains(targetMental.PropertyID.Value))
                {
                    listExistPropertyType.Remove(targetMental.PropertyID.Value);
                }

                if (bookInfo.ID != 0 && book.EquipHero == 0 && !listExistPropertyType.Contains(bookInfo.PropertyID.Value))
				{
					listResult.Add(bookInfo);
				}
			}
		}
		else
		{
			for(int index = 0; index < listSource.Count; index++)
			{
				MentalBookProperty book = listSource[index];
				MentalBookStruct bookInfo = ViSealedDB<MentalBookStruct>.Data(book.TemplateID);
				if(bookInfo.ID != 0 && book.EquipHero == 0 && !listExistPropertyType.Contains(bookInfo.PropertyID.Value))
				{
					listResult.Add(bookInfo);
				}
			}
		}

		return listResult;
	}
    #endregion
    #region 缘分
    /// <summary>
    /// 当前英雄是否存在
    /// </summary>
    public bool GetFriendShipSkillByActorId(int nTampleId, ref string strSkillName, ref int nSkillId, ref int nFriendId, ref SkillShipInfo pInfo)
    {
        // Searches friendships for one whose two-hero pair contains nTampleId. The partner's
        // template goes to nFriendId and the skill at the current talent level goes to nSkillId
        // and strSkillName. pInfo, when given, receives the fury parameters. A pair with no talent
        // skills is passed over and the search goes on; false when nothing qualifies.
        bool bExsit = false;
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataFriendshipProperty>> dictionaryNode in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
        {
            FriendshipProperty fp = (FriendshipProperty)dictionaryNode.Value.Property;
            FriendshipStruct ft = ViSealedDB<FriendshipStruct>.Data((int)fp.IntimateID);

            if (nTampleId == ft.FriendHeroNodeList[0].FriendHero.Data.ID)
            {
                nFriendId = ft.FriendHeroNodeList[1].FriendHero.Data.ID;
                bExsit = true;
            }
            else if (nTampleId == ft.FriendHeroNodeList[1].FriendHero.Data.ID)
            {
                nFriendId = ft.FriendHeroNodeList[0].FriendHero.Data.ID;
                bExsit = true;
            }

            // bExsit is not reset between iterations, but a true value always leads to a return or
            // is set back to false below, so later iterations start from false.
            if (bExsit == false)
            {
                continue;
            }
            if (ft.FriendTalentSkillNodeList.Length > 0)
            {
                nSkillId = ft.FriendTalentSkillNodeList[fp.TalentLevel].FriendSkill.Data.ID;
                strSkillName = ft.FriendTalentSkillNodeList[fp.TalentLevel].FriendSkill.Data.Name;

                if (pInfo != null)
                {
                    pInfo.AttackAddValue = ft.SkillFury.AttackAddValue;          // 打敌方怒气
                    pInfo.EmitLeft = ft.SkillFury.EmitLeft;                      // 怒气衰减
                    pInfo.InitValue = ft.SkillFury.InitValue;                    // 初始怒气
                    pInfo.KillAddValue = ft.SkillFury.KillAddValue;              // 杀敌怒气
                    pInfo.MaxValue = ft.SkillFury.MaxValue;                      // 怒气上限
                    pInfo.BeAttackAddValue = ft.SkillFury.BeAttackAddValue;      // 被攻击怒气
                }
                bExsit = true;
            }
            else
            {
                bExsit = false;
            }

            if (bExsit)
            {
                return true;
            }
        }

        return bExsit;
    }

    public List<int> GetOnFightShipSkill()
    {
        // IDs of the friendship skills that the battle skill manager reports as on the field for
        // the player's side.
        List<int> skillId = new List<int>();
        List<SpellStruct3> shipId = BattleShipSkillMgr.Instance.OnFightFriendShip;
        for (int i = 0; i < shipId.Count; i++)
        {
            skillId.Add(shipId[i].ID);
        }
        return skillId;
    }

    public List<int> GetOnFightEnemyShipSkill()
    {
        // The same for the enemy side, from the enemy friendship skill list.
        List<int> skillId = new List<int>();
        List<SpellStruct3> shipId = BattleShipSkillMgr.Instance.GetEnemyOnShipSkill();
        for (int i = 0; i < shipId.Count; i++)
        {
            skillId.Add(shipId[i].ID);
        }
        return skillId;
    }

    /// <summary>
    /// /by id
    /// </summary>
    /// <param name="id">羁绊ID</param>
    /// <returns></returns>
    public FriendshipProperty GetFriendByid(int id)
    {
        // Matches the friendship template's ID, not the record key. On a miss it returns a fresh
        // default property, which GetStars then indexes.
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataFriendshipProperty>> dictionaryNode in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
        {
            FriendshipProperty fp = (FriendshipProperty)dictionaryNode.Value.Property;
			FriendshipStruct ft = ViSealedDB<FriendshipStruct>.Data((int)fp.IntimateID);
            if (ft.ID == id)
            {
                return fp;
            }
        }

        return new FriendshipProperty();
    }
    #endregion
	//是否是英雄
	public bool IsHero(ulong id)
	{
		// True for owned servants and for virtual persons registered with the separate-person
		// manager.
		for ( int index = 0; index < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++index )
		{
			if ( Player.LocalPlayer.Property.ServantInPlayerPropertyList[ index ].Property.ID.Value == id )
			{
				return true;
			}
		}
        if (SeperatePersonMgr.instance.IsVirtualPerson(id))
        {
            return true;
        }
		return false;
	}
	//是否是敌人
	public bool IsEnemy(ulong id)
	{
        // Asks the current scene whether the ID belongs to the enemy side.
        return GameWorld.Instance.Scene.IsEnemy(id);
	}

    public bool GetBattleServantState(uint uiServantTemplate, ref uint uiServantID, ref int index, ref ServantState status)
	{
		// Returns false for every input.
		return false;
	}
    #region 玉佩
    public bool GetDecorationItemFromBagByItemTemplete(uint itemTempleteID, ref ReceiveDataItemProperty item)
    {
        // Returns through the ref argument the first bag record whose template matches, with true;
        // false leaves item unchanged.
        for (int index = 0; index < Player.LocalPlayer.Property.ItemPropertyList.Count; ++index)
        {
			ReceiveDataItemProperty prop = Player.LocalPlayer.Property.ItemPropertyList[index].Property;
            if (itemTempleteID == prop.TemplateID.Value)
            {
                item = prop;
                return true;
            }
        }
        return false;
    }
    public bool IsHaveDecorationInBAG(uint templateId)
    {
        return false;
    }

    private bool _IsPutOnEquip(int itemTemplateId, uint servantTemplateId)
    {
        return false;
    }

    private bool _IsSlotValid(int slotType)
    {
        // Valid slot types run from 0 to 6 inclusive.
        if (slotType < 0 || slotType > 6)
        {
            return false;
        }
        return true;
    }

    private bool _IsTheItem(ReceiveDataItemProperty item, GameUnitRankStruct tempItem, int slotType)
    {
        return true;
    }
    #endregion
    #region 神兵

    public ArtifactProperty GetArtifactProperty(uint id)
    {
        // Builds a property with the given ID and level, magic and star all set to 0.
        ArtifactProperty prop = new ArtifactProperty();
        prop.ID = id;

        prop.Level = 0;
        prop.Magic = 0;
        prop.Star = 0;
        
        return prop;
    }

    //根据动态神兵id,获取神兵静态数据
    public ArtiFactStruct GetArtifactPropertyByTempleteIDAndContainerIndex(uint id,int equipIndex)
    {
        HeroStruct tempItem = ViSealedDB<HeroStruct>.Data(id);

        int artifactTemplateId = 0;
      
        return  ViSealedDB<ArtiFactStruct>.Data(artifactTemplateId);
    }

    public ArtiFactStruct GetWeaponStructByHeroID(ulong id,int index)
    {
        // Chains hero runtime ID to hero template and then to the artifact row lookup.
        uint heroTemplete = GetHeroTempletById( id );
        return GetArtifactPropertyByTempleteIDAndContainerIndex( heroTemplete, index );
    }

    public uint GetHeroTempletById( ulong id )
    {
        // Template of the owned servant with this runtime ID, cast to uint.
        return ( uint )GetServantTempleteID( id );
    }

    public ArtiFactStruct GetWeaponStruct(ulong id, int index)
    {
        return GetWeaponStructByHeroID( id, index );
    }
    public void GetOwnWeaponListByHeroTempleteID(uint heroTempleteID, ref List<ArtifactProperty> weaponList)
    {
        weaponList.Clear();
        HeroStruct heroTemplete = ViSealedDB<HeroStruct>.Data(heroTempleteID);
    }
    public bool IsWeaponCombined(uint id)
    {
        return false;
    }
    /// <summary>
    /// 根据神兵品阶来得到 对应的道具id
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public int GetColorIdOfWeaponColor(int color)
    {
        // Maps weapon color 0, 1 and 2 to item IDs 4, 7 and 11. Any other color falls back to 4.
        int colorItemId = 0;
        switch (color)
        {
            case 0:
                colorItemId = 4; 
                break;
            case 1:
                colorItemId = 7;
                break;
            case 2:
                colorItemId = 11;
                break;
            default:
                colorItemId = 4;
                break;
        }
        return colorItemId;
    }
    /// <summary>
    /// 得到神兵需求等级
    /// 
    /// </summary>
    /// <param name="starLevel">目标星级</param>
    /// <returns></returns>
    public int GetRequiredLevelForWeaponStarUp(int starLevel)
    {
        // Reads the consumption row keyed by the target star level and returns its required
        // artifact level.
        ArtiFactConsumpTionStruct consumpTion = ViSealedDB<ArtiFactConsumpTionStruct>.Data(starLevel);
        return consumpTion.NeedArtiFactLevel;
    }
    public int GetRequiredChipNumForWeaponStarUp(int starLevel, int color)
    {
        // Piece count for one color from the star-up row. It returns 0 when the color index is
        // past the row's entries.
        ArtiFactConsumpTionStruct consumpTion = ViSealedDB<ArtiFactConsumpTionStruct>.Data(starLevel);

        if (color < consumpTion.ArtiFactPiecesRequest.NeedItemNums.Length)
        {
            return consumpTion.ArtiFactPiecesRequest.NeedItemNums[color].Count;
        }
        return 0;

    }
    /// <summary>
    /// 获取神兵精魄升级所需要的碎片数量
    /// </summary>
    /// <param name="magicLevel"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    public int GetRequiredChipNumForWeaponMagicUp(int magicLevel, int color)
    {
        // Same as the star-up count, but from the row's experience request.
        ArtiFactConsumpTionStruct consumpTion = ViSealedDB<ArtiFactConsumpTionStruct>.Data(magicLevel);
        
        if (color < consumpTion.ArtiFactExpRequest.NeedItemNums.Length)
        {
            return consumpTion.ArtiFactExpRequest.NeedItemNums[color].Count;
        }
        return 0;
    }
    /// <summary>
    /// 获取神兵升级所需要的 武将等级
    /// </summary>
    /// <param name="magicLevel"></param>
    /// <returns></returns>
    public int GetRequiredWeaponLevelForWeaponMagicUp(int magicLevel)
    {
        // Reads the consumption row keyed by the magic level and returns its required artifact
        // level.
        ArtiFactConsumpTionStruct consumpTion = ViSealedDB<ArtiFactConsumpTionStruct>.Data(magicLevel);
        return consumpTion.NeedArtiFactLevel;
    }
    public int GetRequireTimeToMagicUp(int color)
    {
        // Turns the per-color percentage constants into whole units with integer division by 100,
        // so 250 becomes 2 and anything under 100 becomes 0. Unknown colors give 0.
        int requireTime = 0;
        switch (color)
        {
            case 0:
                requireTime = ConstValue.ArtiFactBlueJinbiNeedPercent.Value / 100;
                break;
            case 1:
                requireTime = ConstValue.ArtiFactPurpleJinbiNeedPercent.Value / 100;
                break;
            case 2:
                requireTime = ConstValue.ArtiFactYellowJinbiNeedPercent.Value / 100;
                break;
            default:
                requireTime = 0;
                break;
        }

        return requireTime;
    }

    public int GetRequiredChipNumForWeaponCombined(int color)
    {
        int requiredNum = 0;

        // Compose piece counts per color, read from constants. Unknown colors give 0.
        switch (color)
        {
            case 0:
                requiredNum = ConstValue.ArtiFactBlueCompose.Value;
                break;
            case 1:
                requiredNum = ConstValue.ArtiFactPurpleCompose.Value;
                break;
            case 2:
                requiredNum = ConstValue.ArtiFactYellowCompose.Value;
                break;
            default:
                requiredNum = 0;
                break;
        }

        return requiredNum;
    }


    public bool GetBattleServantStateByID(uint uiServantTemplate, ref ulong uiServantID, ref int index, ref ServantState status)
    {	
		
		return false;
    }
    #endregion
    #region 更新紅包底座...王令

    public bool GetBattleList(ref List<ulong> ids, ref List<int> indexList)
    {
        // For every formation queue, appends the runtime ID of each occupied slot's servant, found
        // by its template, together with its position among that queue's occupied slots. The
        // position restarts at 0 for each queue. Always returns true.
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> kvPair in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            
            ReceiveDataServantList servantList = kvPair.Value.Property.Servants;
            int innerIndex = 0;
            for (int index = 0; index < ReceiveDataServantList.Count; ++index)
            {
                if (servantList[index].Value == 0)
                {
                    continue;
                }
                ulong actorId = GetServantIDByTemplateID(servantList[index].Value);
                ids.Add(actorId);
                indexList.Add(innerIndex);
                innerIndex = innerIndex + 1;
            }
        }
        return true;
    }

    /// <summary>
    /// 当前英雄是否存在
    /// </summary>
    /// <param name="uiServantTemplate"></param>
    /// <param name="uiServantID"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool GetBattleServantState(uint uiServantTemplate, ref uint uiServantID, ref int index)
    {
        // Finds the owned servant with this template and returns its runtime ID and its index in
        // the servant list.
        for (int i = 0; i < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++i)
        {
            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant = LocalPlayer.Property.ServantInPlayerPropertyList[i];
            if (servant.Property.TemplateID == uiServantTemplate)
            {
                uiServantID = servant.Property.ID.Value;
                index = i;
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 得到目前英雄状态(死亡/空闲)
    /// </summary>
    /// <returns>-1：英雄不存在 0：死亡 1：空闲 2：战斗中</returns>
    public int GetServantState(uint uiServantTemplate)
    {
        // Returns 0 for every template.
        return 0;
    }

    #endregion

    #region 任务
    /// <summary>
    /// 获取下一个 任务奖励
    /// </summary>
    /// <param name="uiQuestTemplate"></param>
    /// <returns></returns>
    public QuestStruct.QuestReward GetNextQuestReward(uint uiQuestTemplate)
    {
        // Follows the NextQuest chain for at most five quests and returns the reward of the first
        // whose mask has CAN_FINISH. If none of the five has it, the reward of quest row 0 is
        // returned.
        QuestStruct pkQuest = ViSealedDB<QuestStruct>.Data(uiQuestTemplate);
        for (int i = 0; i < 5; ++i )
        {
            if (pkQuest.Mask.HasAny((long)QuestState.QUEST_STATE_CAN_FINISH))
            {
                return pkQuest.Reward;
            }
            pkQuest = (QuestStruct)pkQuest.NextQuest;
        }
         
        return ViSealedDB<QuestStruct>.Data(0).Reward;
    }

    #endregion


    #region 功能开启红点判断
    public bool IsEnableOperateJiuGuan()
    {
        // The tavern can be used when a free draw is available or the hot card is enabled.
        return DrawCardDAL.Instance.IsEnableFreeBuy() || AllWndInstance.Instance.DrawCardWndInstance.IsHotCardEnable();
    }
    public int PlayerLeftPVPBattleCount()
    {
        // Maximum battles plus bought battles minus used battles. Example: 5 + 2 − 6 = 1.
        return ConstValue.ArenaBattleMaxCount.Value + (int)Player.LocalPlayer.Property.ArenaBuyCount - Player.LocalPlayer.Property.ArenaBattleCount.Value;
    }
    
    public bool IsEnableOperatePVP()
    {
        // Needs at least one battle left and no cooldown remaining.
        int nTime = 0;
        GetArenaCDTime(out nTime);
        return PlayerLeftPVPBattleCount() > 0 && nTime <= 0;
    }
    
    public bool IsEnableOperateByArenaForReward()
    {
        // Bit i of the reward mask marks reward i as claimed. The method is true when any
        // unclaimed reward's point threshold is met. Example: mask 0b101 with 120 points against a
        // threshold of 100 for i = 1 gives true, since bit 1 is clear.
        for (int i = 0; i < ConstValue.ArenaPointRewardItemList.Value.Count; i++)
        {
            int nMask = (int)Player.LocalPlayer.Property.ArenaPointRewardMask;
            int rewardBit = 1 << i;
            if ((rewardBit & nMask) == 0 && Player.LocalPlayer.Property.ArenaPoint.Value >= ConstValue.ArenaPointRewardReqLiist.Value[i])
            {
                return true;
                
            }
        }
        return false;
    }

    public bool IsEnableOperateByGuaJiForReward()
    {
		return false;
    }

    public uint remainCareForCount()
    {
        return 0;
    }
    /// <summary>
    /// 要求开启conditonList VIP条件全部满足
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public bool IsEnableOperate(MateCommonInfo info)
    {
		return false;
    }

    public int GetSkillLevelUpZhenqi()
    {
        // Current Zhenqi, the currency that IsCoinEnoughForSkillUP compares against skill costs.
        return Player.LocalPlayer.Property.ZhenQi.Value;
    }

    /// <summary>
    /// 背包是否有可替换的更好神兵
    /// </summary>
    /// <param name="heroId">武将ID</param>
    /// <returns></returns>
    public bool IsHaveArtiFactReplace(uint heroId)
    {
        return false;
    }

    /// <summary>
    /// 背包是否有可替换的更好的神兵，也会检测有没有可穿戴的武器
    /// </summary>
    /// <param name="heroId">武将ID</param>
    /// <param name="equipId">武器ID</param>
    /// <returns></returns>
    public bool IsHaveArtiFactReplace(uint heroId, ulong equipId)
    {
        return false;
    }
    /// <summary>
    /// 是否有能穿戴的武器，可以是仓库里的，也可以是已经穿戴装备的
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public bool IsHaveArtiFactPutOn(uint heroId)
    {
        return false;
    }

    public UIAtlas _GetAtlas(int type)
    {
        // Returns the item atlas whatever type is passed.
        return AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
    }

    public string GetItemRankSpriteName(int rank)
    {
        // Sprite name for a rank, from the color table.
        ColorStruct color = ViSealedDB<ColorStruct>.Data(rank);
        return color.Icon;
    }

    public bool IsCoinEnoughForSkillUP(OwnSpells ownSpell, ulong id)
    {      
		// Skill slot comes from GetSevantSpellSiteById, and a slot of 0 or below means the skill
		// was not found.
		SpellStruct3 spell = ViSealedDB<SpellStruct3>.Data((int)ownSpell.SpellId);
		ServantInPlayerProperty property = Instance.GetServantProperty(id);
        bool isHaveCoin = false;
        int skillSlot = Instance.GetSevantSpellSiteById(id, (int)ownSpell.SpellId); 
        if ( skillSlot <= 0 )
        {
            return false;
        }
        // Cost of the next level: the level table row at the skill's current level, at the skill's
        // slot, read as NeedZhenqi.
        int nextLevelCost =  ViSealedDB<LevelStruct>.Data( ownSpell.Level ).SkillCostNodeList[skillSlot].NeedZhenqi;

        // A skill can only be raised while it is below the hero's level. At or above that level
        // the result is false whatever the Zhenqi.
        if (property.HeroLevel > ownSpell.Level)
        {
            isHaveCoin = Player.LocalPlayer.Property.ZhenQi.Value >= nextLevelCost;
        }

        return isHaveCoin;
    }

    public bool IsChipEnoughForUpGrade(MateCommonInfo info)
    {
        // True when the held fragments meet or exceed the requirement.
        if (info.Frag >= info.Needfrag)
        {
            return true;
        }
        return false;
    }

    public bool IsPlayer(ulong id)
    {
        // Compares with the ID cached in Start and does not search the servant list again.
        return id == GetLocalServantID();
    }


    public bool IsChipEnoughForStarUP(ulong id, bool autoTip = false)
    {
        // Returns true for every input.
        return true;
    }

    /// <summary>
    /// 星级属性表的id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetStarAttributesStructID(ulong id)
    {
        // Star-attribute row ID is template × 1000 + star. Template 12 at star 3 gives 12003.
        int star = GetStarLevelOfEnitity(id);
        int level = star;
        level = GetServantTempleteID(id) * 1000 + level;
        return level;
    }
    public int GetServantTempleteID(ulong id)
    {
        int templeteID = 0;
        // Template of the owned servant with this runtime ID, taken from the shared default when
        // none matches.
        templeteID = (int)Instance.GetServantProperty(id).TemplateID;
        return templeteID;
    }
    /// <summary>
    /// 获取武将品阶属性对应ID
    /// </summary>
    public int GetColorStructIDByEnitityID(ulong id)
    {
        // Color-attribute row ID uses the same scheme, template × 1000 + color rank.
        int color = GetColorOfEnitity(id);
        int level = color;
        level = GetServantTempleteID(id) * 1000 + level;
        return level;
    }

    public bool IsServantQualityNotArrivedMax(MateCommonInfo info)
    {
		// True while the servant's quality is below the maximum the mate window reports.
		if (info.Quality < AllWndInstance.Instance.MateInstance.MaxQuality)
        {
            return true;
        }

        return false;

    }
    //是否已经到顶级
    public bool IsArriveMaxLevel(MateCommonInfo info)
    {
		// At the top when the servant's level has reached the leading servant's level or the
		// quality's level limit, whichever comes first.
		return info.Level >= Instance.GetLocalServantLevel() ||
		       info.Level >= AllWndInstance.Instance.MateInstance.LimitLv(info.Quality);
    }

    /// <summary>
    /// 需要多少钱升级
    /// </summary>
    /// <param name="level"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public long GetRequiredCoinToLevelUpForWeapon(int level, int index)
    {
        // Zhenqi cost from the level table row for the given level, at the given index.
        LevelStruct levelTemp = ViSealedDB<LevelStruct>.Data(level);
        return levelTemp.SkillCostNodeList[index].NeedZhenqi;

    }
    //获取下个角色经验条经验.
    public long NextRoleLevelExp()
    {
        // Team experience needed, read from the level row at the leading servant's level.
        int level = Instance.GetLocalServantLevel();
        LevelStruct levelTemp = ViSealedDB<LevelStruct>.Data(level);
        return levelTemp.TeamExp;
    }

    /// <summary>
    /// 武将经验 经验百分比
    /// </summary>
    public float GetEnitityExpProcessPercent(ulong id)
    {
        // Hero experience divided by the experience needed at the hero's level. A requirement of 0
        // gives 1, through _GetPercent.
        long reqireLevelExp = GetExpRequireToLevelUP(id);
        long localExp = GetServantProperty(id).HeroExp;
        return _GetPercent(localExp, reqireLevelExp);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="numerator">分子</param>
    /// <param name="denominator">分母</param>
    /// <returns></returns>
    private float _GetPercent(long numerator, long denominator)
    {
        // A zero denominator yields 1, meaning full. Otherwise the float ratio, e.g. 30 / 120 =
        // 0.25.
        float flt = 0;
        if (denominator == 0)
        {
            return 1f;
        }
        flt = numerator / ((float)denominator);
        return flt;
    }
    /// <summary>
    /// 武将升级需要经验
    /// </summary>
    public long GetExpRequireToLevelUP(ulong id)
    {
        // Experience needed at the hero's current level, read from the level row's ServantExp.
        int level = GetLevelOfEnitity(id);
        HeroStruct templeteData = ViSealedDB<HeroStruct>.Data(GetServantProperty(id).TemplateID);
        return _GetLevelExpForServant(level);
    }

    /// <summary>
    /// 玩家经验进度 30/100
    /// </summary>
    public float GetRoleExpProcessPercent()
    {
        // Divides in decimal before converting to float, and gives 0 when the level row's TeamExp
        // is not positive. Example: 30 over 100 gives 0.3. The level used is the leading servant's
        // level.
        long localExp = Player.LocalPlayer.Property.Exp.Value;
        int level = Instance.GetLocalServantLevel();
        LevelStruct levelTemp = ViSealedDB<LevelStruct>.Data(level);
        float flt  = 0;
        if ( levelTemp.TeamExp > 0 )
        {
            flt = ( float )(localExp / ( decimal )levelTemp.TeamExp );
        }

        return flt;
    }

    /// <summary>
    /// 当前等级玩家升级到下一级 所需要的经验值
    /// </summary>
    /// <param name="levelStructID"></param>
    /// <returns></returns>
    private long _GetLevelExpForServant(int levelStructID)
    {
        // ServantExp of the level row, or 0 when the row is null.
        LevelStruct levelInfo = ViSealedDB<LevelStruct>.Data(levelStructID);
        if (null == levelInfo)
        {
            return 0;
        }

        return levelInfo.ServantExp;
    }

    /// <summary>
    /// 当前等级玩家升级到下一级 所需要的经验值
    /// </summary>
    /// <param name="levelStructID"></param>
    /// <returns></returns>
    private long _GetLevelExp(int levelStructID)
    {
        // TeamExp of the level row, or 0 when the row is null.
        LevelStruct levelInfo = ViSealedDB<LevelStruct>.Data(levelStructID);
        if (null == levelInfo)
        {
            return 0;
        }

        return levelInfo.TeamExp;
    }

    private int _GetLevelStructIdOfEnitityByID(ulong id,int level)
    {
        // Template × 1000 + level, the same ID scheme as the star and color rows.
        int templeteId = 0;
        templeteId = GetServantTempleteID(id) * 1000 + level;
        return templeteId;
    }
    #endregion // 功能开启红点判断
    #region  测试 外部

    public void PrintServantState()
    {
    }
    #endregion


    public void TestGetWeakestGameUnitID(int iFaction)
    {
        Faction eFaction = (Faction)iFaction;
    }


    #region 伙伴设置
    
    /// <summary>
    /// 根据模板ID获取英雄
    /// </summary>
    /// <param name="uiServantTemaplateID">英雄模板ID</param>
    /// <returns></returns>
    public ReceiveDataServantInPlayerProperty GetServantInPlayerProperty( uint uiServantTemaplateID )
    {
		// Returns the first owned servant with this template. On a miss it logs the template ID
		// and returns a new default object, never null.
		for ( int index = 0; index < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++index )
		{
			ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant = LocalPlayer.Property.ServantInPlayerPropertyList[ index ];
			if ( servant.Property.TemplateID == uiServantTemaplateID )
			{
				return servant.Property;
			}
		}
		HayDebug.LogWarning( " S_DefaultInPlayerProperty;" + uiServantTemaplateID);
		return new ReceiveDataServantInPlayerProperty();
    }

    /// <summary>
    /// 打印单个英雄战斗属性
    /// </summary>
    /// <param name="uiHeroTemplateID"></param>
	private void PrintHeroBattleProperty( uint uiHeroTemplateID )
	{
		// Prints the first owned servant with this template and stops.
		for ( int index = 0; index < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++index )
		{
			ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant = LocalPlayer.Property.ServantInPlayerPropertyList[ index ];
			if ( servant.Property.TemplateID == uiHeroTemplateID )
			{
				PrintHeroBattleProperty(servant.Property);
				return;
			}
		}
	}

    /// <summary>
    /// 打印英雄属性
    /// </summary>
    /// <param name="kProperty"></param>
	public void PrintHeroBattleProperty( ReceiveDataServantInPlayerProperty kProperty)
	{
	}

    /// <summary>
    /// 打印英雄属性
    /// </summary>
    public void PrintHeroBattleProperty()
    {
		// Prints every owned servant in list order.
		for ( int index = 0; index < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++index )
		{
			ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant = LocalPlayer.Property.ServantInPlayerPropertyList[ index ];            
			PrintHeroBattleProperty(servant.Property);
		}
	}
 
    public List<int> SpaceServantList()
    {
        List<int> lst = new List<int>();
        int iSpaceQueueID = GameWorld.Instance.Info.ServantQueueType.Data.ID;
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> queoue in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            if (iSpaceQueueID == (int)queoue.Value.Property.TemplateId)
            {           
                break;
            }
        }
        return lst;
    }

    /// <summary>
    /// Stored positions that GetNowEnterSpacePos chooses between.
    /// </summary>
    private ViVector3Struct m_v3OldControlerPos0;
    private ViVector3Struct m_v3OldControlerPos1;
    private ViVector3Struct m_v3OldControlerPos2;
   
    private ViVector3 GetNowEnterSpacePos( int nPosIndex )
	{
		// Index 1 and 2 select the second and third stored position, and any other index the
		// first.
		ViVector3 vRDS = ( ViVector3 )m_v3OldControlerPos0;
		if ( nPosIndex == 1 )
		{
			vRDS = ( ViVector3 )m_v3OldControlerPos1;
		}
		else if ( nPosIndex == 2 )
		{
			vRDS = ( ViVector3 )m_v3OldControlerPos2;
		} 
		return vRDS;
	}
    public ViVector3 _GetServantEnterSpacePos( int posIndex )
    {
        // Index 0 and any unknown index use the space's entry position, 1 and 2 the servant entry
        // points, and 3 the entry position divided by 100 with Y lowered by 2. Example: entry
        // (500, 300, 800) at index 3 gives (5, 1, 8).
        ViVector3 vRDS = ( ViVector3 )GameWorld.Instance.Info.EnterPosition;

        if ( posIndex == 1 )
        {
            vRDS = ( ViVector3 )GameWorld.Instance.Info.ServantEnterPos1;
        }
        else if ( posIndex == 2 )
        {
            vRDS = ( ViVector3 )GameWorld.Instance.Info.ServantEnterPos2;
        }
        else if ( posIndex == 3 )
        {
            vRDS = new ViVector3(GameWorld.Instance.Info.EnterPosition.X / 100, GameWorld.Instance.Info.EnterPosition.Y / 100 - 2, GameWorld.Instance.Info.EnterPosition.Z / 100);
        }

        // A manual override set for the current space replaces the chosen point, but only when
        // none of its coordinates equals the 1000 marker.
        if (mSetManualEnterPosSpace == GameWorld.Instance.SpaceID)
        {
            if (mManualEnterPos.x != 1000 && mManualEnterPos.y != 1000 && mManualEnterPos.z != 1000)
            {
                vRDS = mManualEnterPos;
            }
        }

        return vRDS;
    }

    /// <summary>
    /// 用集合
    /// </summary>
    /// <returns></returns>
    private void _GetHeroIDsAndTempleteID( ref Dictionary<ulong,uint> dic )
    {
        // Finds the formation queue whose template matches the current space's queue type, then
        // maps runtime ID to template for each owned servant listed in that queue. If no queue
        // matches, a freshly constructed list is searched. The dictionary is written by index, so
        // an existing key is overwritten.
        ReceiveDataServantList servantQueue = new ReceiveDataServantList();

        int iSpaceQueueID = GameWorld.Instance.Info.ServantQueueType.Data.ID;

        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> queoue in LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            if (iSpaceQueueID == (int)queoue.Value.Property.TemplateId)
            {
                servantQueue = queoue.Value.Property.Servants;
                break;
            }
        }

        for (int j = 0; j < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++j)
        {

            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant = LocalPlayer.Property.ServantInPlayerPropertyList[j];
            int i = 0;
            for (; i < ReceiveDataServantList.Count; i++)
            {
                if (servantQueue[i].Value == servant.Property.TemplateID)
                {
                    break;
                }
            }
            if (i == ReceiveDataServantList.Count)
            {
                continue;
            }

            ulong id = servant.Property.ID.Value;
            uint templete = servant.Property.TemplateID.Value;
            dic[id] = templete;
        }

    }
    #endregion
    #region 怪物设置
    /// <summary>
    /// 是否激活上阵武将列表
    /// </summary>
    /// <returns></returns>
    public bool IsActiveBattleRole()
    {
        // 后续包括 复活 
        List<ulong> lst = new List<ulong>();
        // False as soon as any battle pet has no controller, no root object, or a root that is
        // inactive in the hierarchy. True when all pass or the list is empty.
        BattlePetContainer.Instance.TryGetList(ref lst);
        for (int i = 0; i < lst.Count; i++)
        {
            ulong servantID = lst[i];
            iCharacterControllerBaseInterface controller = cCharacterManager.Instance.GetCharacterInAllGroup(servantID);
            if (controller != null)
            {
                if (null == controller.Root)
                {
                    return false;
                }
                else
                {
                    if (!controller.Root.activeInHierarchy)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    public void AddAllBattleRoleHp(int nValue)
    {
        // 后续包括 复活 
        List<ulong> lst = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref lst);
        for (int i = 0; i < lst.Count; i++)
        {
            ulong servantID = lst[i];
            GameBattleEntity pkEntity = GameEntityManager.Get(servantID);
            // Heals each battle pet by nValue percent of its maximum HP, truncated to int.
            // Example: maximum 2000 and nValue 15 give 300. The entity must exist for every listed
            // ID.
            int nHp = (int)(pkEntity.GetHPMax() * (nValue / 100f));
            pkEntity.ModHP(nHp, HitRet.HIT_RET_NULL);
            
        }

    }

    private void _NewTowerBattleStart()
    {
    }

    private void _NewBattleStart()
    {
        // Spawns the friendly side from the formation, adds guest friends for activity and JiangHu
        // spaces, then applies the enemy fate bonus and initializes the drop positions.
        // battleIndex counts the friends spawned so far.
        int battleIndex = 0;
        List<ServantInPlayerProperty> friendServants = new List<ServantInPlayerProperty>();
        Assets.Script.Game.BattleFormationManager.Instance.InitFormationServants(ref friendServants);

        // Activity spaces add the scene's friend servant when its ID is not 0. JiangHu spaces, or
        // arriving from the JiangHu lobby, add the formation window's friend.
        if (GameWorld.Instance.IsActivitySpace())
        {
            if (GameWorld.Instance.Scene.GetFriend().ID != 0)
            {
                ServantInPlayerProperty friend = GameWorld.Instance.Scene.GetFriend();
                friendServants.Add(friend);
            }
        }

        if (GameWorld.Instance.IsJiangHuSpace() || GameWorld.Instance.LastSpaceIsJiangHuLobby())
        {
            if (AllWndInstance.Instance.FormationWndInstance.FriendServantInPlayerProperty.ID != 0)
            {
                friendServants.Add(AllWndInstance.Instance.FormationWndInstance.FriendServantInPlayerProperty);
            }
        }

        CharacterCamp kCampCha = CharacterCamp.Camp_Friend;

        //友方
        for (int i = 0; i < friendServants.Count; ++i)
        {
            // Friend i uses enter position i: 0 the entry point, 1 and 2 the servant points, 3 the
            // scaled entry point, and 4 or more the entry point again.
            ServantInPlayerProperty pFriendServant = friendServants[i];
            HeroStruct pkHeroTemp = ViSealedDB<HeroStruct>.GetData(pFriendServant.TemplateID);

            ViVector3 enterPos = _GetServantEnterSpacePos(i);

            GameBattleEntity pkServantEntity = GameEntityManager.Get((ulong)pFriendServant.ID);
            // CreateFriendServant refreshes an existing entity or registers a new one, using the
            // scene friend's property when the IDs match.
            pkServantEntity = CreateFriendServant((ulong)pFriendServant.ID);

            cCharacterManager.Instance.CreateCharacter(
                    (ulong)pFriendServant.ID, pFriendServant.TemplateID, MathConvert.Convert(enterPos), pkHeroTemp.Scale * 0.01f, 0, 0, kCampCha, 0, true);

            iCharacterControllerBaseInterface pControll = GameWorld.Instance.GetCharacter((ulong)pFriendServant.ID);
            if (pControll != null)
            {
                // HP is set to the maximum right after fates are applied, and the controller's
                // maximum HP is synced to the entity. Tower buffs follow only in tower spaces.
                Assets.Script.Game.BattleFormationManager.Instance.AddFateToServant(pkServantEntity);
                pkServantEntity.SetHP(pkServantEntity.GetHPMax());
                pControll.SetMaxHP(pkServantEntity.GetHPMax());

                if (GameWorld.Instance.IsTowerSpace())
                {
                    Dictionary<uint, CraftHaveBuffer> towerBuffs = Assets.Script.Game.BattleFormationManager.Instance.TowerBuffDic();
                    foreach (KeyValuePair<uint, CraftHaveBuffer> pair in towerBuffs)
                    {
                        Assets.Script.Game.BattleFormationManager.Instance.AddCraftBuffToServant((CraftSpaceBuffer.BuffType)pair.Value.BufferType, (int)pair.Value.BufferValue, pkServantEntity);
                    }
                }

                pControll.SetElement(pkHeroTemp.ElementType);
                pControll.LookAt(MathConvert.Convert(GetLookAtPostion(false)));
                cCharacterManager.Instance.EnterBattlefield((ulong)pFriendServant.ID, MathConvert.Convert(_GetServantEnterSpacePos(i)), 0f, 0, false);
                WeaponEffectController.CheckWeaponSuiteEffect(pControll.Root, pkHeroTemp, PropertyExtend.ConverMagicStarRank(pFriendServant), PropertyExtend.GetSuiteRank(pFriendServant), false);
            }
            // The first friend becomes the manually controlled character.
            if (i == 0)
            {
                cCharacterManager.Instance.SwitchManualToFriend((ulong)pFriendServant.ID);
            }

            // In tower spaces only three friends stay on the field: from the fourth on,
            // battleIndex 3 and above, each is removed right after it enters.
            if (battleIndex > 2 && GameWorld.Instance.IsTowerSpace())
            {
                cCharacterManager.Instance.ExitBattlefield((ulong)pFriendServant.ID);
            }
            battleIndex++;
        }

        // 当前地图 怪物
        List<ServantInPlayerProperty> lstServantInMap = GameWorld.Instance.Scene.GetEnemyList();

        #region 因缘逻辑
        // The enemy fate bonus needs more than one enemy, the constant enabled, and at least one
        // enemy at or above the level read from limit row 37.
        if (lstServantInMap.Count > 1 && ConstValue.EnableEnemyFate.Value)
        {
            LevelLimitStruct nLevelLimited = ViSealedDB<LevelLimitStruct>.Data(37); // x 缘分需求等级
            int nNeedLevel = nLevelLimited.iNeedLevel;
            bool bIsAllowRelation = false;
            for (int i = 0; i < lstServantInMap.Count; i++)
            {
                if (lstServantInMap[i].HeroLevel >= nNeedLevel)
                {
                    bIsAllowRelation = true;
                    break;
                }
            }

            if (bIsAllowRelation)
            {
                // Counts the enemies sharing the first enemy's special type, the first one
                // included, capped at 3. The bonus row ID is type × 1000 + count, so type 5 with
                // two matches gives 5002. Every enemy found by template then gets each positive
                // property bonus and a full HP refill, whether or not it shares the type.
                uint id = lstServantInMap[0].TemplateID;
                HeroStruct hs = ViSealedDB<HeroStruct>.Data(id);
                int nCount = 1;
                for (int i = 1; i < lstServantInMap.Count; ++i)
                {
                    HeroStruct hsed = ViSealedDB<HeroStruct>.Data(lstServantInMap[i].TemplateID);
                    if (hsed.HeroSpecialType == hs.HeroSpecialType)
                    {
                        ++nCount;
                    }
                }

                if (nCount > 3)
                {
                    nCount = 3;
                }

                if (nCount > 1)
                {
                    FtemFateStruct ftemF = ViSealedDB<FtemFateStruct>.Data(hs.HeroSpecialType * 1000 + nCount);
                    for (int i = 0; i < lstServantInMap.Count; ++i)
                    {
                        iCharacterControllerBaseInterface pControll = cCharacterManager.Instance.GetEnemyCharacterByTemplateID(lstServantInMap[i].TemplateID);
                        if (pControll != null)
                        {
                            GameBattleEntity pkEntity = pControll.Entity;
                            for (int j = 0; j < ftemF.OnFtemPropertyNodeList.Length; ++j)
                            {
                                FtemFateStruct.OnFtemPropertyNode node = ftemF.OnFtemPropertyNodeList[j];
                                if (node.PropertyID.Value > 0 && node.PropertyValue > 0)
                                {
                                    pkEntity.ModValue((PropertyIndex)node.PropertyID.Value, node.PropertyValue);
                                }
                            }

                            pkEntity.SetHP(pkEntity.GetHPMax());
                            pControll.SetMaxHP(pkEntity.GetHPMax());
                        }
                    }
                }
            }
        }
        #endregion

        // Drop position data is initialized once all characters are placed.
        UIDropPosDAL.Instance.Init();
    }

    /// <summary>
    /// 创建友方武将 亦或是 敌方 仅适用于 多武将战斗(PVP竞技场)
    /// 跟 _NewBattleStart() 比较相似。可作比较&优化.
    /// </summary>
    /// <param name="kProperty"></param>
    /// <param name="kPos"></param>
    /// <param name="isEnemy"></param>
    public iCharacterControllerBaseInterface CreateServantCharacter(ServantInPlayerProperty kProperty, ViVector3 kPos, bool isEnemy = false)
    {
        // Needs a hero template and an entity that is already registered; it returns null
        // otherwise. It creates an AI character facing AngleToEnemy, enters it into battle, makes
        // it the last locked target, copies maximum and current HP, clears name and title and
        // turns AI on.
        HeroStruct pkHeroTemp = ViSealedDB<HeroStruct>.GetData(kProperty.TemplateID);
        if (pkHeroTemp == null)
        {
            return null;
        }
        ulong uiServantID = (ulong)kProperty.ID;
        GameBattleEntity pkServantEntity = GameEntityManager.Get( uiServantID );
        if (pkServantEntity == null)
        {
            return null;
        }

        CharacterCamp kCampCha = CharacterCamp.Camp_Friend;
        if (isEnemy)
        {
            kCampCha = CharacterCamp.Camp_Enemy;
        }
        float fAngle = AngleToEnemy(kPos, isEnemy);
        cCharacterManager.Instance.CreateAIPlayer(uiServantID, kProperty.TemplateID, MathConvert.Convert(kPos), pkHeroTemp.Scale * 0.01f,fAngle, 0, kCampCha,0, 0, 0, true );

        cCharacterManager.Instance.EnterBattlefield( uiServantID,  MathConvert.Convert( kPos ),0f,0,false );
        cCharacterManager.Instance.SetLastLocked( uiServantID );
        iCharacterControllerBaseInterface pController = GameWorld.Instance.GetCharacter( uiServantID );

		cCharacterManager.Instance.InitShaderQulity(pController);
        if (pController != null)
        {
            pController.SetPosition(MathConvert.Convert(kPos));
            pController.SetMaxHP(pkServantEntity.GetHPMax());
            pController.SetHP(pkServantEntity.HP);
            pController.SetElement(pkHeroTemp.ElementType);
            pController.SetCharacterName(string.Empty);
            // The as-cast equals the controller only when it is a cFriendController, so only
            // friendly characters are turned toward the enemy entry point.
            if ( pController == pController as cFriendController )
            {
                pController.LookAt( MathConvert.Convert( GetLookAtPostion( false ) ) );
            }

            pController.SetTitle(string.Empty);

			pController.AI.ExecAI = true; //现在特技视频 会打断掉AI表现。推荐使用 FSM释放技能
        }
        WeaponEffectController.CheckWeaponSuiteEffect(pController.Root, pkHeroTemp, PropertyExtend.ConverMagicStarRank(kProperty), PropertyExtend.GetSuiteRank(kProperty),false);

        return pController;
    }

    public ViVector3 GetLookAtPostion(bool bSelfIsEnemy)
    {
        // Friends look at the enemy entry point and enemies at the player entry point.
        ViVector3 lookAtPos = GameWorld.Instance.Info.EmenyEnterPos.ToViVector();
        if (bSelfIsEnemy)
        {
            lookAtPos = GameWorld.Instance.Info.EnterPosition.ToViVector();
        }
        return lookAtPos;
    }
    public float AngleToEnemy(ViVector3 kPos, bool bSelfIsEnemy)
    {
        // Returns, in degrees, the angle between the normalized position and the normalized
        // look-at point, from their dot product, with 180 added when the dot is negative. Example:
        // dot 0 gives 90; dot −0.5 gives 120 + 180 = 300.
        ViVector3 lookAtPos = GameWorld.Instance.Info.EmenyEnterPos.ToViVector();
        if (bSelfIsEnemy)
        {
            lookAtPos = GameWorld.Instance.Info.EnterPosition.ToViVector();
        }
        double span_x = lookAtPos.x - kPos.x;
        double span_y = lookAtPos.y - kPos.y;
        double dist = System.Math.Sqrt(span_x * span_x + span_y * span_y);

        double area = lookAtPos.x * kPos.x + lookAtPos.y * kPos.y;
        double radian = System.Math.Acos(span_y / dist);
        double angle = radian * 180 / System.Math.PI;
        float dot = ViVector3.Dot(kPos.normalized, lookAtPos.normalized);
        
        float angle0 = (float)System.Math.Acos(dot) * ViMathDefine.Rad2Deg;

        if (dot < 0)
        {
            angle0 += 180;
        }
        return angle0;
    }
    private float _GetDirection( bool bSelfIsEnemy )
    {
		// Grab spaces and arena spaces read per-side direction constants. Any other space gives 0.
		if ( GameWorld.Instance.IsGrabSpace() )
		{
			if ( bSelfIsEnemy )
			{
				return ( int )ConstValue.SelfDirectionOfGrabSpace;
			}
			return ( int )ConstValue.EnemyDirectionOfGrabSpace;
		}
		else if ( GameWorld.Instance.IsArenaSpace() ) //竞技场
		{
			if ( bSelfIsEnemy )
			{
				return ( int )ConstValue.SelfDirectionOfAneraSpace;
			}
			return ( int )ConstValue.EnemyDirectionOfAneraSpace;
		}
   
		return 0;
    }
    /// <summary>
    /// 获取出战武将列表
    /// </summary>
    /// <param name="kServantList"></param>
    /// <returns></returns>
    public bool GetBattleServant(out List<uint> kServantList)
    {
        // Hands back a new list and returns true.
        kServantList = new List<uint>();
        return true;
    }


    public void SetCharacterDisplay()
    {
    }

    /// <summary>
    /// 角色出生点
    /// </summary>
    public void ResetMainCharacter()
    {
		// Uses the space's entry position when the scene's main-city birth position is zero.
		ViVector3 SpawnPoints = GameWorld.Instance.Scene.MainCityBornPos;
		if ( SpawnPoints == ViVector3.ZERO )
		{
			SpawnPoints = GameWorld.Instance.Info.EnterPosition.ToViVector();
		}
    }
    /// <summary>
    /// 战斗开始
    /// </summary>
    public void BattleStart()
    {

        // Battle start goes through _NewBattleStart.
        _NewBattleStart();
    }
    /// <summary>
    /// 进入战斗开始
    /// </summary>
    public void CreateJiangHuMainCharacter()
    {
        // Spawns only the first formation servant, as the main character. It creates the entity
        // and the character, adds the main-player trigger, tags it with the local player ID,
        // builds the head name with title and VIP level, and gives it manual control. An empty
        // formation returns at once.
        List<ServantInPlayerProperty> List_Roles = new List<ServantInPlayerProperty>();

        Assets.Script.Game.BattleFormationManager.Instance.InitFormationServants(ref List_Roles);

        if (List_Roles.Count <= 0)
        {
            return;
        }

        CharacterCamp kCampCha = CharacterCamp.Camp_Friend;
        ServantInPlayerProperty pFriendServant = List_Roles[0];
        HeroStruct pkHeroTemp = ViSealedDB<HeroStruct>.GetData(pFriendServant.TemplateID);
        ViVector3 vRDS = _GetServantEnterSpacePos(0);

        GameBattleEntity pkServantEntity = GameEntityManager.Get((ulong)pFriendServant.ID);

        pkServantEntity = CreateFriendServant((ulong)pFriendServant.ID);//国战，攻城战,战火燎原：前端上阵人数较多，与后端静态数据上阵人数不匹配，复制必要数据

        Vector3 originalTransform = MathConvert.Convert(vRDS);

        cCharacterManager.Instance.CreateCharacter(
            (ulong)pFriendServant.ID, pFriendServant.TemplateID, MathConvert.Convert(vRDS), pkHeroTemp.Scale * 0.01f, 0, 0, kCampCha, 0, true);

        var pController = GameWorld.Instance.GetCharacter((ulong)pFriendServant.ID);
        pController.AddCharacterTrigger(typeof(MainPlayerTrigger));
        pController.SetCharacterUUID(Player.LocalPlayer.ID);
        int title = (int)Player.LocalPlayer.Property.CurrentTitleID.Value;
        pController.CreateHeadName((string)Player.LocalPlayer.Property.RoleName, RoleHeadComp.SelfColor, 20, title, (int)Player.LocalPlayer.Property.VIPLevel);



        cCharacterManager.Instance.SwitchManualToFriend((ulong)pFriendServant.ID);


        WeaponEffectController.CheckWeaponSuiteEffect(pController.Root, pkHeroTemp, PropertyExtend.ConverMagicStarRank(pFriendServant), PropertyExtend.GetSuiteRank(pFriendServant),true);

    }

    public void EnterBigSpace()
    {
        // For each owned servant with a known template and an existing controller: moves it to the
        // entry position, syncs maximum and current HP from its entity and revives it.
        for (int i = 0; i < LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++i)
        {
            ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servant = LocalPlayer.Property.ServantInPlayerPropertyList[i];
            ulong uiID = servant.Property.ID.Value;
            HeroStruct pkHeroTemp = ViSealedDB<HeroStruct>.GetData(servant.Property.TemplateID.Value);
            if (pkHeroTemp != null)
            {
                ViVector3 vRDS = (ViVector3)GameWorld.Instance.Info.EnterPosition;
                GameBattleEntity pkServantEntity = GameEntityManager.Get(uiID);

                iCharacterControllerBaseInterface pControll = GameWorld.Instance.GetCharacter(uiID);
                if (pControll != null)
                {
                   pControll.SetPosition(MathConvert.Convert(vRDS));
                   pControll.SetMaxHP(pkServantEntity.GetHPMax());
                   pControll.SetHP(pkServantEntity.HP);
                   pControll.Revive_Command();
                }

            }
        }
    }
    #endregion

    #region 实体
    /// <summary>
    /// 创建友方实体
    /// </summary>
    /// <param name="uiServantID"></param>
    /// <returns></returns>
    public GameBattleEntity CreateFriendServant(ulong uiServantID)
    {
        // Builds from the scene friend's property when the ID equals that friend's. Otherwise it
        // uses the owned servant record, or the shared default when the ID is unknown.
        if ((long)uiServantID != GameWorld.Instance.Scene.GetFriend().ID)
        {
            return CreateServantEntity(GetServantProperty(uiServantID), Faction.FRIEND);
        }
        else
        {
            return CreateServantEntity(GameWorld.Instance.Scene.GetFriend(), Faction.FRIEND);
        }
    }

    public GameBattleEntity CreateVirtualEntity(ServantInPlayerProperty kServantProperty, uint templateID, Faction eFaction,float ratiohp, float ratioOther)
    {
        // The entity ID comes from the separate-person manager for the property's ID, and
        // templateID replaces the property's template in the info; level, name and element still
        // come from the property. A new entity gets InitVirtualBattleProperty with the HP and
        // other ratios, while an existing one is reinitialized with InitBattleProperty, which
        // receives no ratios.
        ulong id = SeperatePersonMgr.instance.GetVirtualPersonID((int)kServantProperty.ID);
        HeroStruct pkTemplate = ViSealedDB<HeroStruct>.Data(kServantProperty.TemplateID);
        GameEntityInfo info;
        info = new GameEntityInfo();
        info._TemplateID = templateID;
        info._ID = id;
        info._Level = kServantProperty.HeroLevel;
        info._eType = GameEntityEype.SERVANT;
        info._eFaction = eFaction;
        info._ElementType = (ElementTypeEnum)pkTemplate.ElementType;
        info._Name = pkTemplate.Name;

        if (GameEntityManager.Contain(id))
        {
            GameBattleEntity pBattleEntity = GameEntityManager.Get(id);
            pBattleEntity.InitBattleProperty(kServantProperty.BattleProperty, kServantProperty.BaseBattleProperty);
            pBattleEntity.SetInfo(info);
            return pBattleEntity;
        }
        else
        {
            GameBattleEntity pBattleEntity = new GameBattleEntity(id);
            GameEntityManager.Add(pBattleEntity);

            pBattleEntity.SetInfo(info);

            pBattleEntity.InitVirtualBattleProperty(kServantProperty.BattleProperty, kServantProperty.BaseBattleProperty, ratiohp, ratioOther);
            return pBattleEntity;
        }
    }
    /// <summary>
    /// 创建master实体
    /// </summary>
    /// <param name="kServantProperty"></param>
    /// <param name="eFaction"></param>
    /// <returns></returns>
    public GameBattleEntity CreateServantEntity(ServantInPlayerProperty kServantProperty, Faction eFaction)
    {
        // Reuses the registered entity when the ID is already taken, reinitializing its battle
        // properties before SetInfo. A new entity is registered first, then given its info and
        // properties.
        ulong id = (ulong)kServantProperty.ID;

        HeroStruct pkTemplate = ViSealedDB<HeroStruct>.Data(kServantProperty.TemplateID);
        GameEntityInfo info;
        info = new GameEntityInfo();
        info._TemplateID = kServantProperty.TemplateID;
        info._ID = id;
        info._Level = kServantProperty.HeroLevel;
        info._eType = GameEntityEype.SERVANT;
        info._eFaction = eFaction;
        info._ElementType = (ElementTypeEnum)pkTemplate.ElementType;
        info._Name = pkTemplate.Name;

        if( GameEntityManager.Contain(id) )
        {
            GameBattleEntity pBattleEntity = GameEntityManager.Get( id );
            pBattleEntity.InitBattleProperty( kServantProperty.BattleProperty, kServantProperty.BaseBattleProperty);
            pBattleEntity.SetInfo(info);
            return pBattleEntity;
        }
        else
        {
            GameBattleEntity pBattleEntity = new GameBattleEntity(id);
            GameEntityManager.Add(pBattleEntity);

            pBattleEntity.SetInfo(info);

            pBattleEntity.InitBattleProperty(kServantProperty.BattleProperty, kServantProperty.BaseBattleProperty);
            return pBattleEntity;
        }
    }
    public void AddCreateNpcList(SpaceNPCProperty kProperty)
    {
        // Queues an NPC for UpdateCreateNpc to create later.
        m_listCreateNpcList.Enqueue(kProperty);
    }
    public void ClearNPCList()
    {
        // Empties the queue and zeroes the timer so the next queued NPC spawns on the next update.
        if (m_listCreateNpcList.Count != 0)
        {
            m_listCreateNpcList.Clear();
        }
        Timer_CreateNPC = 0f;
    }
    public bool IsCreateNpcOk()
    {
        // True once every queued NPC has been created.
        if(m_listCreateNpcList == null)
        {
            return true;
        }
        if(m_listCreateNpcList.Count == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Seconds left until the next spawn.
    /// </summary>
    private float Timer_CreateNPC = 0;

    public void UpdateCreateNpc()
    {
        // Called once per frame. The timer counts down by deltaTime, and at 0 the head NPC is
        // created and the timer reloads with Period_CreateNPC. With three queued and the timer at
        // 0, the spawns land at 0, 0.1 and 0.2 seconds. An empty queue holds the timer at 0, so
        // the next arrival spawns at once.
        if (m_listCreateNpcList.Count > 0)
        {
            Timer_CreateNPC -= UnityEngine.Time.deltaTime;
            if (Timer_CreateNPC <= 0f)
            {
                // Peek comes before Dequeue, so the NPC stays in the queue while it is created and
                // IsCreateNpcOk stays false until creation returns.
                CreateNPC(m_listCreateNpcList.Peek());
                m_listCreateNpcList.Dequeue();
                Timer_CreateNPC = Period_CreateNPC;
            }
        }
        else
        {
            Timer_CreateNPC = 0f;
        }
    }

    public void CreateTrapNpc(Vector3 V3Pos, int nNpcTampletID, float fAngle, bool IsShow)
    {

        // Trap entity IDs start at template × 10 + 9, and CreateTrapNpc(ulong, ...) steps by 10
        // past IDs already taken, so the last digit is kept. Example: template 42 starts at 429,
        // then 439 if that one is taken.
        MonsterBasic pkMonster = ViSealedDB<MonsterBasic>.GetData(nNpcTampletID);
        if (pkMonster == null)
        {
            return;
        }

        ulong spawnID = (ulong)nNpcTampletID * 10 + 9;

        GameBattleEntity pkNpcEntity = LocalPlayerControler.Instance.CreateTrapNpc(spawnID, pkMonster);
        if (pkNpcEntity == null)
        {
            return;
        }
        CharacterCamp eCampype = CharacterCamp.Camp_Trap;
        cCharacterManager.Instance.CreateCharacter(
                pkNpcEntity.ID, (uint)pkMonster.ID, V3Pos, 1f, fAngle, (int)pkMonster.BornSkill, eCampype, 0, true);

        iCharacterControllerBaseInterface pControll = GameWorld.Instance.GetCharacter(pkNpcEntity.ID);
        if (pControll != null)
        {
            pControll.ResumeAI();

            // With IsShow false, child objects without a PlayMakerFSM are deactivated, which
            // leaves the FSM children running. Trap controllers are then marked as not targetable.
            if (!IsShow)
            {
                foreach (UnityEngine.Transform child in pControll.Root.transform)
                {
                    if (null == child.GetComponent<PlayMakerFSM>())
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            pControll.AvailableTarget = false;
            pControll.MainControllerState = true;
        }
    }

    public void CreateAllTrapNpc(Vector3 V3Pos, int nNpcTampletID, float fAngle, bool IsShow)
    {

        MonsterBasic pkMonster = ViSealedDB<MonsterBasic>.GetData(nNpcTampletID);
        if (pkMonster == null)
        {
            return;
        }

        // Same flow as CreateTrapNpc, but the ID ends in 8, the camp is all-trap and
        // AvailableTarget is left unchanged.
        ulong spawnID = (ulong)nNpcTampletID * 10 + 8;

        GameBattleEntity pkNpcEntity = LocalPlayerControler.Instance.CreateTrapNpc(spawnID, pkMonster);
        if (pkNpcEntity == null)
        {
            return;
        }
        CharacterCamp eCampype = CharacterCamp.Camp_AllTrap;
        cCharacterManager.Instance.CreateCharacter(
                pkNpcEntity.ID, (uint)pkMonster.ID, V3Pos, 1f, fAngle, (int)pkMonster.BornSkill, eCampype, 0, true);

        iCharacterControllerBaseInterface pControll = GameWorld.Instance.GetCharacter(pkNpcEntity.ID);
        if (pControll != null)
        {
            pControll.ResumeAI();

            if (!IsShow)
            {
                foreach (UnityEngine.Transform child in pControll.Root.transform)
                {
                    if (null == child.GetComponent<PlayMakerFSM>())
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
            pControll.MainControllerState = true;
        }
    }


    /// <summary>
    /// 创建教学关卡或者剧情关卡 NPC
    /// </summary>
    /// <param name="kProperty"></param>
    public void CreateNPC(SpaceNPCProperty kProperty)
    {
        // Monster type picks the camp. All-trap monsters are sent to CreateAllTrapNpc. Neutral,
        // protected, guard-friend, animal and end-guance types get their own camps, and every
        // other type gets the enemy camp. Nothing is created when the entity ID is already
        // registered.
        MonsterBasic pkMonster = ViSealedDB<MonsterBasic>.GetData(kProperty.TemplateID);
        if (pkMonster == null)
        {

            return;
        }

        CharacterCamp eCampype = CharacterCamp.Camp_Enemy;
        if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_TrapAll)
        {
            eCampype = CharacterCamp.Camp_AllTrap;
            CreateAllTrapNpc(MathConvert.Convert( kProperty.Pos),(int) kProperty.TemplateID, pkMonster.Scale * 0.01f, false);
            return;
        }
        GameBattleEntity pkNpcEntity = LocalPlayerControler.Instance.CreateNPC(kProperty.ID, pkMonster);
        if (pkNpcEntity == null)
        {
            return;
        }
        // The template scale × 0.01 goes into the same argument position that the servant spawns
        // use for scale.
        float fAngle = pkMonster.Scale * 0.01f;

        float bornEvent = 0;

        if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_NEUTRAL)
        {
            eCampype = CharacterCamp.Camp_Neutral;
        }
        else if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_PROTECTED)
        {
            eCampype = CharacterCamp.Camp_ProTected;
            // Protected NPCs lower the level's enemy total outside tower spaces. Guard-friend NPCs
            // lower it outside tower and devil spaces and also become CurrentEnemyID.
            if (GameWorld.Instance.GetSpaceType() != (int)WndModuleDefine.BattleStateEnum.ENUM_BATTLE_TOWER)
                LevelConditionManager.mTotalEnemyCount--;
        }
        else if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_GuardFriend)
        {
            LevelMainLogicModule.CurrentEnemyID = kProperty.ID;
            eCampype = CharacterCamp.Camp_GuardFrend;
            if (GameWorld.Instance.GetSpaceType() != (int)WndModuleDefine.BattleStateEnum.ENUM_BATTLE_TOWER && GameWorld.Instance.GetSpaceType() != (int)WndModuleDefine.BattleStateEnum.ENUM_BATTLE_DEVIL)
                LevelConditionManager.mTotalEnemyCount--;
        }
        else if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_ANIMAL)
        {
            eCampype = CharacterCamp.Camp_Enemy;
        }
        else if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_EndGuance)
        {
            eCampype = CharacterCamp.Camp_GuardFrend;
        }

        cCharacterManager.Instance.CreateCharacter(
                kProperty.ID, (uint)pkMonster.ID, MathConvert.Convert(kProperty.Pos), fAngle, bornEvent, (int)pkMonster.BornSkill, eCampype, 0, true);

        iCharacterControllerBaseInterface pControll = GameWorld.Instance.GetCharacter(kProperty.ID);
        if (pControll != null)
        {
            pControll.SetMaxHP(pkNpcEntity.GetHPMax());
            pControll.SetHP(pkNpcEntity.HP);
            pControll.SetCharacterName(pkMonster.Name);
            pControll.SetTitle(pkMonster.Title);
            pControll.SetElement(pkMonster.Element);


            // The current map's space row gives the points that animal and end-guance NPCs turn to
            // face.
            SpaceStruct pkCurSpace = ViSealedDB<SpaceStruct>.Data(cGameChiefDispatcher.MapID);

            

            if (pkMonster.IsAttackFrist != 0)
            {
                UseInputFlagManager.ShowEnemyFire(pControll,pkMonster.IsAttackFrist);
            }

            if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_ANIMAL)
            {
                pControll.LookAt(MathConvert.Convert(pkCurSpace.EnterPosition.ToViVector()));
            }

            if (pkMonster.MonsterType == (int)GameNPCType.NPC_TYPE_EndGuance)
            {
                pControll.LookAt(MathConvert.Convert(pkCurSpace.EmenyEnterPos.ToViVector()));
            }
        }
    }

    /// <summary>
    /// 教学关卡或者 剧情关卡的NPC
    /// </summary>
    /// <param name="uiNPCID">准确说是实体ID</param>
    /// <param name="kNpcInfo"></param>
    public GameBattleEntity CreateTrapNpc(ulong uiNPCID, MonsterBasic kNpcInfo)
    {
		// Steps the ID by 10 until it is free, then registers a new entity. The faction is AllTrap
		// for monster type 9 and Trap otherwise.
		while (GameEntityManager.Contain(uiNPCID))
		{
			uiNPCID += 10;
		}

		GameBattleEntity pkNPC = new GameBattleEntity(uiNPCID);

		GameEntityInfo info;
		info = new GameEntityInfo();
		info._ID = uiNPCID;

		info._TemplateID = (uint)kNpcInfo.ID;
		info._Name = kNpcInfo.Name;
		info._eType = GameEntityEype.NPC;
        if (kNpcInfo.MonsterType == 9)
        {
            info._eFaction = Faction.AllTrap;
        }
        else
        {
            info._eFaction = Faction.Trap;
        }
		
		info._ElementType = (ElementTypeEnum)kNpcInfo.Element;

		pkNPC.SetInfo(info);
		pkNPC.InitEnemyBattleProperty();

		GameEntityManager.Add(pkNPC);
		return pkNPC;
    }

    /// <summary>
    /// 教学关卡或者 剧情关卡的NPC
    /// </summary>
    /// <param name="uiNPCID">准确说是实体ID</param>
    /// <param name="kNpcInfo"></param>
    public GameBattleEntity CreateNPC(ulong uiNPCID, MonsterBasic kNpcInfo)
    {
        // Returns null when the ID is taken. The default faction is ENEMY; protected, guard-friend
        // and end-guance types are FRIEND, and a protected NPC also becomes CurrentEnemyID. Animal
        // and end-guance NPCs are typed as servants.
        if (GameEntityManager.Contain(uiNPCID))
        {
            return null;
        }
			
        GameBattleEntity pkNPC = new GameBattleEntity(uiNPCID);

        GameEntityInfo info;
        info = new GameEntityInfo();
        info._ID = uiNPCID;
        
        info._TemplateID = (uint)kNpcInfo.ID;
        info._Name = kNpcInfo.Name;
        info._eType = GameEntityEype.NPC;
        info._Level = kNpcInfo.Level;
        info._eFaction = Faction.ENEMY;

        if (kNpcInfo.MonsterType == (int)GameNPCType.NPC_TYPE_PROTECTED)
        {
            info._eFaction = Faction.FRIEND;
            LevelMainLogicModule.CurrentEnemyID = info._ID;
        }

        if (kNpcInfo.MonsterType == (int)GameNPCType.NPC_TYPE_GuardFriend)
        {
            info._eFaction = Faction.FRIEND;
        }

        // 嘲讽
        if (kNpcInfo.MonsterType == (int)GameNPCType.NPC_TYPE_ANIMAL || kNpcInfo.MonsterType == (int)GameNPCType.NPC_TYPE_EndGuance)
        {
            info._eType = GameEntityEype.SERVANT;
        }

        if (kNpcInfo.MonsterType == (int)GameNPCType.NPC_TYPE_EndGuance)
        {
            info._eFaction = Faction.FRIEND;
        }

        info._ElementType = (ElementTypeEnum)kNpcInfo.Element;

        pkNPC.SetInfo(info);
        pkNPC.InitEnemyBattleProperty();

        GameEntityManager.Add(pkNPC);
        return pkNPC;
    }

    public GameBattleEntity CreateVirtualNPC(ulong mainID, ReceiveDataServantInPlayerProperty Property, ulong uiNPCID, MonsterBasic kNpcInfo, float radioHP, float radioOther)
    {
        // Returns null when the ID is taken. The main entity must exist: its faction is copied,
        // and it is passed with the property and the HP and other ratios to derive the NPC's
        // battle values.
        if (GameEntityManager.Contain(uiNPCID))
        {
            return null;
        }

        GameBattleEntity pkMainEntity = GameEntityManager.Get(mainID);
        GameBattleEntity pkNPC = new GameBattleEntity(uiNPCID);

        GameEntityInfo info;
        info = new GameEntityInfo();
        info._ID = uiNPCID;

        info._TemplateID = (uint)kNpcInfo.ID;
        info._Name = kNpcInfo.Name;
        info._eType = GameEntityEype.NPC;
        info._Level = kNpcInfo.Level;

        info._eFaction = pkMainEntity.GetFaction();

        info._ElementType = (ElementTypeEnum)kNpcInfo.Element;

        pkNPC.SetInfo(info);
        pkNPC.InitEnemyBattleProperty(pkMainEntity,Property,radioHP,radioOther);

        GameEntityManager.Add(pkNPC);

        return pkNPC;
    }

    #endregion
    #region 怪物


    public ulong GetLocalServantID()
    {
        // Returns the ID cached by Start.
        return _LocalServantID;
    }
    #endregion
    #region 角色属性

    /// <summary>
    /// 获取复活人员
    /// </summary>
    /// <returns></returns>
    public ulong GetServantIDByTemplateID(uint uiServantTemplateID)
    {
		// GetServantInPlayerProperty returns a default object rather than null on a miss, so a
		// miss yields that object's ID instead of reaching return 0.
		ReceiveDataServantInPlayerProperty pkServantProperty = GetServantInPlayerProperty(uiServantTemplateID);
        if (pkServantProperty != null)
        {
			return pkServantProperty.ID.Value;
        }
        return 0;
    }

    /// <summary>
    /// 获取复活人员
    /// </summary>
    /// <returns></returns>
    public GameBattleEntity GetBattleEntityByTemplate(uint uiTemplateID)
    {
        // Entity for the owned servant of this template, found through its runtime ID.
        ulong servantId = GetServantIDByTemplateID(uiTemplateID);

        return GameEntityManager.Get(servantId);
    }

    /// <summary>
    /// 复活
    /// </summary>
    public void Revive()
    {

    }

    /// <summary>
    /// 获取出战武将列表
    /// </summary>
    /// <param name="kList"></param>
    public void GetBattleServantList(out List<uint> kList)
    {
        // Reads the queue keyed by the current space's queue type and lists its non-zero template
        // IDs in slot order. The list is empty when no such queue exists.
        kList = new List<uint>();
        
        uint spaceQueueId = (uint)GameWorld.Instance.Info.ServantQueueType;
        ViStreamUInt32 teamKey = new ViStreamUInt32(spaceQueueId);
        ReceiveDataSpaceServantProperty servantQueue;
        LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(teamKey, out servantQueue);
        if (null == servantQueue)
        {
            return;
        }
        for (int index = 0; index < ReceiveDataServantList.Count; ++index)
        {
            if ((uint)servantQueue.Servants[index] != 0)
            {
                kList.Add((uint)servantQueue.Servants[index]);

            }
        }
    }

    #endregion

    #region 角色命名
    /// <summary>
    /// 随机名称
    /// </summary>
    /// <param name="gender"></param>
    /// <returns></returns>
    public static string GetRandomName(int gender)
    {
        // Makes up to five tries joining a random surname with a male (gender 1) or female given
        // name. It returns the first name the word filter passes, or the last try when all five
        // are filtered. A new System.Random is created on each call.
        System.Random random = new System.Random();
        string name = string.Empty;

        //尝试5次
        for (int i = 0; i < 5; i++)
        {

            string randomFirstName = string.Empty; //姓
            string randomSecondName = string.Empty; //名

            int index = random.Next(0, ViSealedDB<PlayerFirstNameStruct>.Datas.Count);
            randomFirstName = ViSealedDB<PlayerFirstNameStruct>.Datas[index].Name;
            int secondNameIndex = 0;
            if (gender == 1)
            {
                secondNameIndex = random.Next(0, ViSealedDB<PlayerSecondMaleNameStruct>.Datas.Count);
                randomSecondName = ViSealedDB<PlayerSecondMaleNameStruct>.Datas[secondNameIndex].Name;
            }
            else
            {
                secondNameIndex = random.Next(0, ViSealedDB<PlayerSecondFemaleNameStruct>.Datas.Count);
                randomSecondName = ViSealedDB<PlayerSecondFemaleNameStruct>.Datas[secondNameIndex].Name;
            }
            name = randomFirstName + randomSecondName;
            if (!WordFilterInstance.Instance.IsFiltered(name))
            {
                return name;
            }
        }
        return name;
    }
    #endregion

    #region 副本 战斗力
    public bool IsEnemyServant(ulong uiID)
    {
        // True only for registered entities on the enemy faction whose type is SERVANT.
        GameBattleEntity pkEntity = GameEntityManager.Get(uiID);

        if (pkEntity == null)
        {
            return false;
        }

        if (pkEntity.GetFaction() == Faction.ENEMY)
        {
            if (pkEntity.Info._eType == GameEntityEype.SERVANT)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 副本战斗力界面
    /// <summary>
    /// 计算某防守阵型的战力
    /// </summary>
    /// <param name="iBattleQueueID">防守队伍</param>
    /// <returns></returns>
    public int CalculateBattleQueueTotalFight(int iBattleQueueID)
    {
        // Sums the fight power of owned servants whose templates fill the queue's slots. An
        // unknown queue gives 0, and empty slots or unowned templates add nothing.
        int TotalFight = 0;
        ViStreamUInt32 teamKey = new ViStreamUInt32((uint)iBattleQueueID);
        ReceiveDataSpaceServantProperty BattleQueue;
        bool sucess = Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(teamKey, out BattleQueue);
        if (!sucess)
        {
            return 0;
        }

        for (int i = 0; i < ReceiveDataServantList.Count; ++i) //获取上阵英雄战力
        {
            uint heroTemplateId = BattleQueue.Servants[i].Value;
            if (heroTemplateId == 0)
            {
                continue;
            }
            foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> serv in Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
            {
                if (serv.Property.TemplateID.Value == heroTemplateId)
                {
                    TotalFight += (int)serv.Property.FightPower;
                    break;
                }
            }
        }
        return TotalFight;
    }

    public ReceiveDataItemProperty GetItemPropertyByTemplateId(uint itemTemplateId)
    {
        // First bag entry of this template, or null.
        for (int index = 0; index < Player.LocalPlayer.Property.ItemPropertyList.Count; ++index)
        {

            ReceiveDataItemProperty p = Player.LocalPlayer.Property.ItemPropertyList[index].Property;
            if (p.TemplateID == itemTemplateId)
            {
                return p;
            }
        }

        return null;
    }
    #endregion

    #region 战斗力变化流程
    /// <summary>
    /// Handle for the fight-power subscription made in Start.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveFightPowerUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private void OnReceiveFightPowerUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
       
        // The change is shown only in the big space or the JiangHu space, but oldFightPower always
        // moves to the new value, so the next change is compared with the latest one.
        if (GameWorld.Instance.IsInBigSpace() || GameWorld.Instance.IsJiangHuSpace())
        {
            AllWndInstance.Instance.FightPowerUpWnd.CheckTotalFightPowerDirectly((int)oldFightPower, (int)Player.LocalPlayer.Property.FightPower.Value);
        }
        oldFightPower = Player.LocalPlayer.Property.FightPower.Value;
    }
    #endregion
    #region 消耗品

    /// <summary>
    /// Each flag is raised by BuyAsset just before the matching buy request is sent.
    /// </summary>
    public bool buyTili = false;
    public bool buyGold = false;
    public bool buyZhenqi = false;
    public bool buyJinLi = false;
    public void PopBuyAsset(VirtualItemID assetType, ViewController controller = null)
    {
        // With a controller and the item-track window open, a child of the track window is moved
        // under the track window's parent, then the track window is placed under the controller
        // with its child cleared and shown again. If the window is closed, the controller opens it
        // as a child. Without a controller it opens as a resident window.
        if (controller != null)
        {
            if (AllWndInstance.Instance.UIItemTrackWndInstance.IsOpen())
            {
                ViewController viewController = AllWndInstance.Instance.UIItemTrackWndInstance.GetParent();
                if (viewController != null)
                {
                    WndModuleDefine.WNDMODULE childWnd = AllWndInstance.Instance.UIItemTrackWndInstance.Child;
                    if (childWnd != WndModuleDefine.WNDMODULE.WND_None)
                    {
                        ViewController child = cWndManager.GetWndModule(childWnd) as ViewController;
                        child.SetParentWin(viewController);
                        viewController.Child = child.mWndModule;

                        AllWndInstance.Instance.UIItemTrackWndInstance.SetParentWin(controller);
                        controller.Child = AllWndInstance.Instance.UIItemTrackWndInstance.mWndModule;
                        AllWndInstance.Instance.UIItemTrackWndInstance.Child = WndModuleDefine.WNDMODULE.WND_None;

                        AllWndInstance.Instance.UIItemTrackWndInstance.Show();
                    }
                    else
                    {
                        AllWndInstance.Instance.UIItemTrackWndInstance.Show();
                    }

                }
            }
            else
            {
                controller.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        }
        // The asset's virtual ID is passed as a plain item so the track window shows that asset.
        RewardItems item;
        item = new RewardItems();
        item.ItemID = (uint)assetType;
        item.ItemType =(int)GameItemType.GAME_ITEM_TYPE_ITEM;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(item);
    }

    public void BuyAsset(VirtualItemID assetType, int buyCost)
    {
        // For stamina, energy, gold and Zhenqi: when the cost exceeds YuanBao, the gold tip shows
        // VIP level + 1 and the shortfall, and nothing is sent. Otherwise the flag is raised and
        // the buy request sent. Example: cost 50 with 30 YuanBao shows a shortfall of 20. Other
        // asset types do nothing.
        if (assetType == VirtualItemID.GAME_ITEM_ID_TILI)
        {
            if (buyCost > LocalPlayer.Property.YuanBao.Value)
            {
                if (AllWndInstance.Instance.UIItemTrackWndInstance.Comp != null)
                {
                    int needVip = (int)LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.UIItemTrackWndInstance.Comp.SwitchToGoldTip(needVip, buyCost - (int)LocalPlayer.Property.YuanBao.Value);
                }
                return;
            }
            this.buyTili = true;
            PlayerCellInvoker.BuyTili(LocalPlayer);
        }
        else if (assetType == VirtualItemID.GAME_ITEM_ID_JINLI)
        {
            if (buyCost > LocalPlayer.Property.YuanBao.Value)
            {
                if (AllWndInstance.Instance.UIItemTrackWndInstance.Comp != null)
                {
                    int needVip = (int)LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.UIItemTrackWndInstance.Comp.SwitchToGoldTip(needVip, buyCost - (int)LocalPlayer.Property.YuanBao.Value);
                }
                return;
            }
            this.buyJinLi = true;
            PlayerCellInvoker.BuyJingli(LocalPlayer);
        }
        else if (assetType == VirtualItemID.GAME_ITEM_ID_GOLD)
        {
            if (buyCost > LocalPlayer.Property.YuanBao.Value)
            {
                if (AllWndInstance.Instance.UIItemTrackWndInstance.Comp != null)
                {
                    int needVip = (int)LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.UIItemTrackWndInstance.Comp.SwitchToGoldTip(needVip, buyCost - (int)LocalPlayer.Property.YuanBao.Value);
                }
                return;
            }
            this.buyGold = true;
            PlayerCellInvoker.BuyGold(LocalPlayer);
        }
        else if (assetType == VirtualItemID.GAME_ITEM_ID_ZHENQI)
        {
            if (buyCost > LocalPlayer.Property.YuanBao.Value)
            {
                if (AllWndInstance.Instance.UIItemTrackWndInstance.Comp != null)
                {
                    int needVip = (int)LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.UIItemTrackWndInstance.Comp.SwitchToGoldTip(needVip, buyCost - (int)LocalPlayer.Property.YuanBao.Value);
                }
                return;
            }
            this.buyZhenqi = true;
            PlayerCellInvoker.BuyZhenqi(LocalPlayer);
        }
    }
    #endregion
    #region 好友
    public bool IsFriend(ulong friendID)
    {
        // Linear search of friend relations by player ID.
        foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendRelationProperty>> relation in LocalPlayer.Property.FriendRelationPropertyList.Array)
        {
            FriendRelationProperty fp = (FriendRelationProperty)relation.Value.Property;
            if (fp.PlayerID == friendID)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasPvpRewardToCollect()
    {
        List<ArenaTopRewardStruct> arenaTopRewardList = new List<ArenaTopRewardStruct>();
        // Leaves out the first top-reward row, then looks for a row that the best rank qualifies
        // for (rank not above the row ID, lower being better) and that is not in the claimed list
        // yet. Example: best rank 8 qualifies for row 10 but not for row 5.
        for (int index = 1; index < ViSealedDB<ArenaTopRewardStruct>.Datas.Count; index++)
        {
            arenaTopRewardList.Add(ViSealedDB<ArenaTopRewardStruct>.Datas[index]);
        }
        Dictionary<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataUInt8Property>> rw = Player.LocalPlayer.Property.ArenaTopReawardList.Array;

        for (int index = 0; index < arenaTopRewardList.Count; index++)
        {
            ArenaTopRewardStruct ar = arenaTopRewardList[index];
            bool isGet = false;
            bool isSatisfied = Player.LocalPlayer.Property.ArenaBestRank <= ar.ID;
            foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataUInt8Property>> dictionaryNode in rw)
            {
                if (dictionaryNode.Key.Value == ar.ID)
                {
                    isGet = true;
                    break;
                }
            }
            if (isSatisfied && !isGet)
            {
                    return true;          
            }
        }
        return false;
    }
    /// <summary>
    /// 根据已经购买次数获取购买配置
    /// </summary>
    /// <param name="todayCount">已经购买次数</param>
    /// <returns></returns>
    public CostItemStruct BuyCostItemStruct(int todayCount)
    {
        // Uses row todayCount + 1, capped at the last row. Example with 10 rows: 3 purchases use
        // row 4, and 9 or more use row 9.
        CostItemStruct tempItem;
        int length = ViSealedDB<CostItemStruct>.Datas.Count;

        //已经购买许多次 则使用最大购买次数花费
        if (todayCount + 1 > length - 1)
        {
            tempItem = ViSealedDB<CostItemStruct>.Data(length - 1);
        }
        else
        {
            tempItem = ViSealedDB<CostItemStruct>.Data(todayCount + 1);
        }
        return tempItem;
    }
    #endregion

    public static bool IsRobot(UInt64 playerID)
    {
        // IDs up to Int32.MaxValue count as robots.
        return playerID <= Int32.MaxValue;
    }

    public static Vector3 GetNPCPosByType(NPCTypeStruct.NPCType npcType)
    {
        // Takes the first NPC type row of this type and returns its trigger object's position
        // scaled by 0.01. When no trigger row is found, Vector3.zero is returned.
        Vector3 Pos = Vector3.zero;
        uint NPCID = 0;

        foreach (var item in ViSealedDB<NPCTypeStruct>.Datas)
        {
            if (item.NPCTypeID.Value == (int)npcType)
            {
                NPCID = (uint)item.ID;
                break;
            }
        }

        TriggerObjectStruct NPCTrigger = ViSealedDB<TriggerObjectStruct>.GetData((int)NPCID);
        if (NPCTrigger == null)
            return Pos;

        Pos = new Vector3(NPCTrigger.Pos.X * 0.01f, NPCTrigger.Pos.Y * 0.01f, NPCTrigger.Pos.Z * 0.01f);

        return Pos;
    }
}
