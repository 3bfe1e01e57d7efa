/*
 * Runs one pooled buff instance, which is a prefab driven by four PlayMaker FSMs that are found by
 * name, linked to each other and fed parameters from the buff's config. InitObject loads the
 * config and prefab, wires the FSMs and stores a per-template snapshot of their starting variables
 * in a static dictionary. LoadBuffControllerContextToCharacter binds a character, and Start
 * restores that snapshot, pushes runtime parameters and sends the start event. StopBuff or the
 * lifetime timer sends the finish event and defers Stop by one timer tick; Stop undoes
 * character-side effects and hands the instance back to the character's hit receiver. While the
 * buff runs, FSM actions call the public API to play actions, spawn effects, tint or slow the
 * character and query areas, and most of those calls return early once the buff has stopped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Buff主要的控制参数，（Buff的ID，需要承载的外界Component，控制实例等）
/// </summary>
public class BuffControllerContext : iManagedObjectInterface
{    
    /// <summary>
    /// 默认技能执行时间
    /// </summary>
	private static readonly float mDefaultSkillAliveTime = 1.0f;

    /// <summary>
    /// 特效类型缓存池
    /// </summary>
	public static readonly ResType BuffControllerResType = ResType.T_Inner_BuffController;

    /// <summary>
    /// 特效类型缓存池
    /// </summary>
    public static readonly ResType SkillEffectObjectType = ResType.T_SkillEffect;

    /// <summary>
    /// Fsm组件的名称集合
    /// </summary>
    public static readonly string mFsmMainControllerName               = "MainController";
    /// <summary>
    /// GetBuffController compares these four names with PlayMakerFSM.FsmName. An FSM whose name
    /// matches none of them is ignored, and a name that no FSM carries leaves its reference null.
    /// </summary>
    public static readonly string mFsmActionControllerName             = "ActionController";
    public static readonly string mFsmCharacterPositionControllerName  = "CharacterPositionController";
    public static readonly string mFsmSpecialEventHandlerName          = "SpecialEventHandler";

    // PlayMaker中各Fsm之间互相引用的变量名
    public static readonly string mFsmVar_MainController_Fsm_Name              = "MainController_Fsm";
    /// <summary>
    /// InitComponentInnerLink writes these variable names into each FSM so that every FSM holds
    /// references to the other three. A renamed FSM variable in the prefab simply stops receiving
    /// its reference.
    /// </summary>
    public static readonly string mFsmVar_ActionController_Fsm_Name            = "ActionController_Fsm";
    public static readonly string mFsmVar_CharacterPositionController_Fsm_Name = "CharacterPositionController_Fsm";
    public static readonly string mFsmVar_SpecialEventHandler_Fsm_Name         = "SpecialEventHandler_Fsm";

    /// <summary>
    /// 技能控制器数值备份字典，用于重新初始化
    /// </summary>
    private static Dictionary<string, BuffControllerDataBackup> mBuffControllerContextDataBackupDict = new Dictionary<string, BuffControllerDataBackup>();
    
    #region Prefabs member

    /// <summary>
    /// Buff配置模版的名称
    /// </summary>
    public string mBuffTemplateIDString = string.Empty;

    /// <summary>
    /// Buff配置模版的ID
    /// </summary>
    public int mBuffTemplateID = -2147483648;

    /// <summary>
    /// Buff配置模版的内容描述
    /// </summary>
    public BuffControllerContextConfigData mBuffControllerContextConfigDataRef = null;

    /// <summary>
    /// Buff控制器的Prefab的名称
    /// </summary>
    public string mBuffControllerPrefabName = string.Empty;

    /// <summary>
    /// Buff是否绑定到角色，作为角色的子一起移动在场景里面
    /// </summary>
    public bool mIsBundingCharacter = false;

    /// <summary>
    /// Buff主控制器Object
    /// </summary>
    public GameObject mBuffPrimaryController = null;

    /// <summary>
    /// Buff主fsm
    /// </summary>
    public PlayMakerFSM mFsmMainControllerRef = null;

    /// <summary>
    /// Buff行为fsm
    /// </summary>
    public PlayMakerFSM mFsmActionControllerRef = null;

    /// <summary>
    /// Buff位移fsm
    /// </summary>
    public PlayMakerFSM mFsmCharacterPositionControllerRef = null;

    /// <summary>
    /// 特殊事件处理Fsm
    /// </summary>
    public PlayMakerFSM mFsmSpecialEventHandlerRef = null;

    #endregion

    #region Instance Maintains member

    /// <summary>
    /// Buff唯一ID（主要用于外界注册一些事件回调）
    /// </summary>
    public int mUniqueBuffControllerContextID = -2147483648;

    /// <summary>
    /// Buff执行者的角色的唯一标识符
    /// </summary>
    public ulong mBufferID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// Buff执行者的角色阵营
    /// </summary>
    public CharacterCamp mCamp = CharacterCamp.Camp_Unkown;

    /// <summary>
    /// Buff执行者的引用
    /// </summary>
    public iCharacterControllerBaseInterface mBufferRef = null;

    /// <summary>
    /// 执行者角色的接受伤害Agent脚本
    /// </summary>
    public CharacterHitedReceiverAgent HitedReceiverAgentRef = null;

    /// <summary>
    /// 执行者角色的技能执行Agent脚本
    /// </summary>
    public SkillExecModuleAgent mSkillExecModuleAgentRef = null;

    /// <summary>
    /// Buff绑定的技能实例的技能ID
    /// </summary>
    public int OwnerSkillUniqueID = int.MinValue;

    /// <summary>
    /// 当前Buff是否正在运行
    /// </summary>
    private bool mBuffIsRunning = false;

    /// <summary>
    /// Buff开始延迟一帧开始的定时器ID
    /// </summary>
    private uint BuffStartExecTimerID = 0;

    /// <summary>
    /// 退出的类型
    /// </summary>
    private BuffControllerContextConfigData.BuffExitType mExitType = BuffControllerContextConfigData.BuffExitType.NORMALEXIT;

    /// <summary>
    /// 绑定的技能执行器在Buff结束后，回传给技能实例脚本的消息ID
    /// </summary>
    private int SkillBindBuffExitMessage = int.MinValue;

    /// <summary>
    /// Buff的动态添加的特效LIST，用于识别Buff退出后进行销毁
    /// </summary>
    private Dictionary<uint, EffectInstanceController> mDynamicEffectObjectDict = new Dictionary<uint, EffectInstanceController>();

    /// <summary>
    /// Buff结束后必须释放的特效对象
    /// </summary>
    private List<GameObject> mDiscardEffectObjectList = new List<GameObject>();

    /// <summary>
    /// Buff结束后必须释放的特效对象
    /// </summary>
    private List<uint> AutoDestoryDiscardEffectWithBuffObjectList = new List<uint>();

    /// <summary>
    /// 因为Buff伤害的Character的攻击目标列表
    /// </summary>
    private List<HitedAgent> RoundAttackTargetList;

    /// <summary>
    /// 因为Buff生效的Character的攻击目标列表，服务端Siege的子兵
    /// </summary>
    private List<ulong> mBuffFriendTargetIDList;

    /// <summary>
    /// Buff使用的定时器列表
    /// </summary>
    private List<uint> mUsedTimerIDList = new List<uint>();

    /// <summary>
    /// Buff停止定时器
    /// </summary>
    private TimerEventObject _AutoFinishedEvent = null;

    /// <summary>
    /// Buff是否是第一个action指令
    /// </summary>
    private bool IsBuffIsFirstActionFlag = true;

    /// <summary>
    /// Buff是否接管角色的Component执行权
    /// </summary>
    private bool mIsHasBufferControl = false;

    /// <summary>
    /// Buff释放角色控制的标识符
    /// </summary>
    private bool mManualReleaseBuffControl = false;

    #endregion

    #region Buff Character Change value

    // 是否冻结了Buffer
    private bool mFreezeBuffColorEffectFlag = false;
    // 是否缓慢化了Buffer
    private bool mSlowBuffColorEffectFlag = false;
    // 是否中毒化了Buffer
    private bool mPoisonColorEffectFlag = false;
    // 是否使用了Buffer速度操作
    private bool mIsSetSpeedFactor = false;
    // Buff包含的动作脚本已经完成了，真正的ForceFinished操作
    private TimerEventObject _PauseAnimationTimeEvent = null;
    /// <summary>
    /// ResumeCharacterAnimationOnExit reads this flag and resumes the character's action only while
    /// it is true. LoadBuffControllerContextToCharacter clears it for each new run.
    /// </summary>
    private bool mPauseCharacter = false;

    #endregion

    #region 运作方法（内部执行）

    /// <summary>
    /// 初始化BuffControllerContext
    /// </summary>
    public override void InitObject(string BuffTemplateID, iManagedObjectInterface cloneRef)
    {
        // A null cloneRef means this is the first instance for the template, so the config is
        // fetched from the manager. Otherwise the template fields are copied from the given
        // instance, and both instances then share the same config object reference.
        if (cloneRef == null)
        {
            // 获得Buff控制配置数据
            mBuffControllerContextConfigDataRef = BuffControllerContextManager.Instance.GetBuffControllerContextConfigData(BuffTemplateID);
            // A missing config returns before base.InitObject and before registration in the
            // look-back dictionary. The instance is left with no prefab, so a later Start takes
            // its null-prefab branch.
            if(mBuffControllerContextConfigDataRef == null)
            {
                // Load Error.
                return;
            }

            // 设置Buff静态参数
            mBuffTemplateIDString = BuffTemplateID;
            // The integer template ID comes from the config record, not from parsing
            // BuffTemplateID. The string form is kept separately because it is the key of the
            // static backup dictionary.
            mBuffTemplateID = mBuffControllerContextConfigDataRef.BuffTemplateID;
            mBuffControllerPrefabName = mBuffControllerContextConfigDataRef.BuffControllerName;
        }
        else 
        {
            // cloneRef must be a BuffControllerContext here. The as-cast yields null for any other
            // type, and the following field reads would then throw.
            BuffControllerContext savedBuffControllerContext = cloneRef as BuffControllerContext;

            mBuffTemplateID = savedBuffControllerContext.mBuffTemplateID;
            mBuffTemplateIDString = savedBuffControllerContext.mBuffTemplateIDString;
            mBuffControllerContextConfigDataRef = savedBuffControllerContext.mBuffControllerContextConfigDataRef;
            mBuffControllerPrefabName = savedBuffControllerContext.mBuffControllerPrefabName;
        }

        // Both branches converge here. An empty prefab name from the config or from the clone
        // stops initialisation before anything is taken from the pool.
        if(mBuffControllerPrefabName == string.Empty)
        {
            // Load Error.
            return;
        }

        // 加载Buff控制器模型到缓存池，并初始化Fsm数据
        mBuffPrimaryController = GameObjectPoolManager.Instance.GetObject(mBuffControllerPrefabName, BuffControllerResType);
        // A pool miss leaves mBuffPrimaryController null. Nothing further is set up, and Start
        // will later refuse to run this instance.
        if(mBuffPrimaryController == null)
        {
            // Load Error.
            return;
        }

        // This makes sure the binding agent exists on the pooled prefab. Destroy later looks the
        // agent up again and calls Unbind on it before returning the object to the pool.
        BindContextActionInterfaceAgent bindContextActionInterfaceAgent = mBuffPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
        if(bindContextActionInterfaceAgent == null)
        {
            mBuffPrimaryController.AddComponent<BindContextActionInterfaceAgent>();
        }
        // The controller is parented under the manager's helper object while it lives. Destroy
        // detaches it before handing it back to GameObjectPoolManager.
        mBuffPrimaryController.transform.parent = BuffControllerContextManager.mBuffControllerContextManagerHelperRef.transform;

        // 获得Buff的FSM控制器
        GetBuffController();

        // 初始化Buff的FSM控制器的辅助数据
        InitBuffControllerHelper();

        // 初始化Buff的FSM数据之间的交互引用关系
        InitComponentInnerLink();

        // 初始用户自定义Buff参数
        InitUserDefineData();

        // 备份Buff的静态数据
        BackupBuffControllerInitData();

        // The preceding calls depend on their order. GetBuffController must fill the four FSM
        // references before InitComponentInnerLink and InitUserDefineData write into them. The
        // backup runs after the user-defined values are pushed, so the snapshot already contains
        // them. Registration with the manager comes last, after base initialisation.
        base.InitObject(BuffTemplateID, cloneRef);

        // 将实例对象加入到回收集合中，手动管理
        BuffControllerContextManager.Instance.AddInLookBackDict(this);
    }

    /// <summary>
    /// 将BuffControllerContext绑定到角色上（描述BuffControlCharacee.Buffer.Char）
    /// </summary>
    public void LoadBuffControllerContextToCharacter(iCharacterControllerBaseInterface _character) 
    {
        // A null character leaves every previous binding field untouched, so a reused instance
        // would keep pointing at its last character.
        if(_character == null)
        {
            // Error
            return;
        }
        // Every per-run field is reset here so that a pooled instance starts clean.
        // OwnerSkillUniqueID goes back to int.MinValue, which the code treats as "no owning
        // skill". A caller that wants skill binding must therefore assign it after this call and
        // before Start.
        mBufferRef                   = _character;
        mBufferID                    = _character.ID;
        HitedReceiverAgentRef        = _character.HitedReceiverAgent;
        mSkillExecModuleAgentRef     = _character.SkillExecModule;
        mCamp                        = _character.Camp;
        mPauseCharacter              = false;
        OwnerSkillUniqueID           = int.MinValue;
        mExitType                    = BuffControllerContextConfigData.BuffExitType.NORMALEXIT;
        SkillBindBuffExitMessage     = int.MinValue;
        mFreezeBuffColorEffectFlag   = false;
        mSlowBuffColorEffectFlag     = false;
        mPoisonColorEffectFlag       = false;
        mIsSetSpeedFactor            = false;
        IsBuffIsFirstActionFlag      = true;
    }

    /// <summary>
    /// 对接表现层响应(优先角色特效相关)
    /// </summary>
    public void StartUIEffect() 
    {
        // Only the BOSSMAINUIEFFECT UI type touches the character; other UI types do nothing.
        // Config must be loaded and mBufferRef bound before this is called.
        if(Config.UIEffect == BuffControllerContextConfigData.UIEffectType.BOSSMAINUIEFFECT)
        {
            mBufferRef.ActivedBuff = true;
        }
    }

    /// <summary>
    /// 对接表现层响应(优先角色特效)
    /// </summary>
    public void StopUIEffect() 
    {
        // This mirrors StartUIEffect. Stop calls it first, so the character's ActivedBuff flag is
        // cleared before the controller is deactivated.
        if(Config.UIEffect == BuffControllerContextConfigData.UIEffectType.BOSSMAINUIEFFECT)
        {
            mBufferRef.ActivedBuff = false;
        }
    }

    /// <summary>
    /// 参数化buff界面【强化版】
    /// </summary>
    public void SetUIEffectParameter(int _value, int _max)
    {
        // The value and the max are forwarded to the character only for BOSSMAINUIEFFECT. The
        // warning logs run on every call, even when nothing is forwarded.
        HayDebug.LogWarning("SetUIEffectParameter:" + _value + ",_max:" + _max + "Config:" + Config.UIEffect);
        if(Config.UIEffect == BuffControllerContextConfigData.UIEffectType.BOSSMAINUIEFFECT)
        {
            HayDebug.LogWarning("Config:" + Config.UIEffect);
            mBufferRef.SetUIEffectParameter(_value, _max);
        }
    }
    
    /// <summary>
    /// 参数化buff界面【强化版】
    /// </summary>
    public void SetUIEffectParameter(string _message) 
    {

    }

    /// <summary>
    /// 启动Buff控制器
    /// </summary>
    public void Start(bool _hasControl = false, bool _isRestart = false) 
    {
        // A buff whose prefab failed to load cannot run. If its config requires character control,
        // the character's command agent is told through BuffHasError so that it does not wait on
        // the buff.
        if (mBuffPrimaryController == null)
        {
            // Error
            if (BufferControl) { mBufferRef.CommandInterfaceAgent.BuffHasError(); }
            return;
        }

        // 执行数据还原
        ResetBackupDataToBuffController();

        // 将实例对象加入到实例管理中
        BuffControllerContextManager.Instance.AddInInstanceDict(this);

        // Fsm布置参数
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buffer_Root_GameObject, mBufferRef.mCharacterRootGameObjectRef);
        // These writes come after ResetBackupDataToBuffController, which restores the snapshot
        // taken at init. Because they follow it, the restored defaults cannot overwrite the root
        // object, the string character ID, the unique ID or the template ID for this run.
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buffer_CharacterID_string, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(mBufferID));
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_UniqueID_int, UniqueID);
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_TemplateID_int, mBuffControllerContextConfigDataRef.BuffTemplateID);

        // 如果Buff绑定到技能，绑定到技能实例
        if(SkillBinding)
        {
            // The buff registers its UniqueID with the owning skill, which lets the skill later
            // call OwnedSkillFinished. This uses whatever OwnerSkillUniqueID holds at this point,
            // so it must already be set.
            BindingToSkill(OwnerSkillUniqueID);
        }

        // 初始放置
        if (mBuffPrimaryController.activeSelf != true)
        {
            // The controller was deactivated by ShutdownMainController at the end of the last run,
            // so it is re-enabled before the start event is sent.
            mBuffPrimaryController.SetActive(true);
        }

        //
        // [绑定角色控制]
        // 如果Buff需要绑定角色[且mHasControl为true]，则初始绑定角色的组件控制并创建控制实例
        // 角色的现有动作直接结束播放动作，并将角色控制Component直接移交给Buff
        // 更新Buff此时对角色的拥有控制状态
        //

        mIsHasBufferControl = (BufferControl && _hasControl);

        // 如果当前存在创建者的BufferControl的控制权，如果不存在了，则锁死，无法再执行控制权创建
        mManualReleaseBuffControl = !(true == BufferControl);

        // Control is taken only when the config requires it and the caller passes _hasControl. For
        // example, with BufferControl true and _hasControl false, control is not held and the
        // manual-release flag is false, so BuffReControlValid is true and ReControlCharacter can
        // claim control later. With BufferControl false, the manual-release flag is true and
        // re-control is refused for the whole run.
        if(mIsHasBufferControl)
        {
            // AnimationControl
            mBufferRef.AnimationModuleAgent.BuffRegisterCharacterAnimationControl(mUniqueBuffControllerContextID);

            // 绑定角色控制权，请求进入BufferControlState
            mBufferRef.EnterBuffControl();
        }

        // 更新Buff运行标志变量
        mBuffIsRunning = true;

        // Start performs the start sequence synchronously, so no deferred-start timer is pending.
        // Clearing the ID stops DiscardAllTimer from cancelling a stale timer.
        BuffStartExecTimerID = 0;

        // 对接表现(优先角色特效)
        StartUIEffect();

        // FSMs receive either BuffEvent_Buff_ReStart or BuffEvent_Buff_Start, chosen by
        // _isRestart. mBuffIsRunning is already true by now, so API calls made while the FSMs
        // handle the event pass their running checks.
        if(_isRestart)
        {
            // 启动Buff
            SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_ReStart);
        }
        else
        {
            // 启动Buff
            SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Start);
        }

        // if Register BuffControllerContext to firend exported and need forceed by firend export action
        // 如果Buff需要接受功能体向外广播的动作指令
        if (SkillExportEvent)
        {
            // Register Receive firend computer data.SkillDataForEveryRound from AssistBoss
            HitedReceiverAgentRef.RegisterReceiveSkillExportedEvent(this);
        }
    }

    /// <summary>
    /// 延迟一帧开始执行Buffer
    /// </summary>
    private void BuffStartExecNextFrame()
    {
        // Buffer中使用了ManualReleaseAction，防止其他动作打断Action的ForceFinish正常显示，一帧后执行
        BuffStartExecTimerID = TimeDispatcher.Instance.Timer(BuffStartExecHandler, null, 0, false);
    }

    /// <summary>
    /// This is the zero-delay timer callback scheduled by BuffStartExecNextFrame. It repeats the
    /// tail of Start (UI effect, the plain start event and export registration) one tick later.
    /// </summary>
    private void BuffStartExecHandler(float time, TimerEventObject _timerEvent)
    {
        // The ID is cleared first because the timer has already fired. DiscardAllTimer therefore
        // does not try to discard it again.
        BuffStartExecTimerID = 0;

        // 对接表现(优先角色特效)
        StartUIEffect();

        // 启动Buff
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Start);

        // if Register BuffControllerContext to firend exported and need forceed by firend export action
        // 如果Buff需要接受功能体向外广播的动作指令
        if (SkillExportEvent) 
        {
            // Register Receive firend computer data.SkillDataForEveryRound from AssistBoss
            HitedReceiverAgentRef.RegisterReceiveSkillExportedEvent(this);
        }
    }
    /// <summary>
    /// 注册自动结束Buff的定时器
    /// </summary>
    private void RegisterBuffAutoStopTimeDelay(float _skillLifeTime) 
    {
        // A non-positive lifetime falls back to mDefaultSkillAliveTime. For example, 0 or -3
        // become 1.0 second, while 2.5 is kept.
        _skillLifeTime = (_skillLifeTime <= 0.0f) ? mDefaultSkillAliveTime : _skillLifeTime;
        // This event object is passed to the timer and kept in _AutoFinishedEvent. DiscardAllTimer
        // later returns it to TimerEventCreater.
        _AutoFinishedEvent = TimerEventCreater.Timer<TimerEventObject>();
        uint autoStopTimerID = TimeDispatcher.Instance.Timer(BuffAutoStopTimerEventHandler, _AutoFinishedEvent, _skillLifeTime, false);
        // The timer ID is tracked so that an early StopBuff cancels the pending auto-stop through
        // DiscardAllTimer.
        mUsedTimerIDList.Add(autoStopTimerID);
    }

    /// <summary>
    /// Buff生存时间到，自动退出Buff
    /// </summary>
    private void BuffAutoStopTimerEventHandler(float time, TimerEventObject _timerEvent) 
    {
        // The entry matching this event's UniqueID is removed from the tracked list before the
        // stop runs. DiscardAllTimer then clears whatever is left in the list.
        mUsedTimerIDList.Remove(_timerEvent.UniqueID);
        BuffStopTimeout();
    }

    private void BuffStopTimeout() 
    {
        // If StopBuff has already run, the flag is false and a late timer does nothing.
        if(mBuffIsRunning == false)
        {
            // 用于延迟定时器释放掉的时候Buffer自动中断，搭配取消动作延迟执行
            return;
        }
        // 设置退出类型
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_ExitType_int, (int)ExitType);

        // 进入退出状态
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Finished);

        // The running flag is cleared only after the finish event has been sent. Guarded API calls
        // made while that event is dispatched still pass, and the exit type written just before it
        // is what the FSMs read.
        mBuffIsRunning = false;

        // Unlike StopBuff, this timeout path also asks the hit receiver to drop the buff from its
        // buff instances after the timers are discarded.
        DiscardAllTimer();

        if (HitedReceiverAgentRef != null) 
        {
            HitedReceiverAgentRef.DiscardBuffControllerContextFromBuffInstance(this);
        }

        if (SkillExportEvent) 
        {
            // Export events are unregistered through HitedReceiverAgentRef. The instance then
            // leaves the manager's running set, and Stop is scheduled on a zero-delay timer so
            // that the FSMs can finish their exit state first.
            HitedReceiverAgentRef.UnregisterReceiveSkillExportedEvent(this);
        }

        // 将实例对象从实例管理中移除
        BuffControllerContextManager.Instance.DelFromInstanceDict(this);

        // 下一帧进行结尾清理工作
        TimeDispatcher.Instance.Timer(BuffDelayStopTimerEventHandler, null, 0, false);
    }

    /// <summary>
    /// Buff将被提前结束
    /// </summary>
    public BuffControllerContextConfigData.BuffExitType ExitType 
    {
        // ExitType is written into the FSMs when the buff finishes.
        get { return mExitType; }
        set 
        {
            // Writes are accepted only while the buff runs. Once stopped, the value is frozen at
            // whatever the finish event saw, and LoadBuffControllerContextToCharacter resets it to
            // NORMALEXIT for the next run.
            if(mBuffIsRunning)
            {
                mExitType = value;
            }
        }
    }

    /// <summary>
    /// Buff将被提前结束
    /// </summary>
    public void StopBuff() 
    {
        // A second StopBuff, or a StopBuff after a timeout, returns here. This keeps the finish
        // event from being sent twice.
        if(mBuffIsRunning == false)
        {
            return;
        }

        // 退出的方式（Skill绑定时，Buff会定义不同退出，用于控制技能的不同运行）
        SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_Buff_ExitType_int , (int)ExitType);

        // 进入退出状态
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_Buff_Finished);

        // The same ordering as BuffStopTimeout applies here. The finish event is sent while the
        // buff still counts as running, and only then is the flag cleared.
        mBuffIsRunning = false;

        if (SkillExportEvent) 
        {
            HitedReceiverAgentRef.UnregisterReceiveSkillExportedEvent(this);
        }

        // 将实例对象从实例管理中移除
        BuffControllerContextManager.Instance.DelFromInstanceDict(this);

        // Timers are cancelled after the instance leaves the manager's running set. This also
        // removes a pending lifetime timer, so it cannot trigger a second stop.
        DiscardAllTimer();

        // 下一帧进行结尾清理工作
        TimeDispatcher.Instance.Timer(BuffDelayStopTimerEventHandler, null, 0, false);
    }

    /// <summary>
    /// Buff延迟一帧，方便清理一些Buffer自己定义的残留问题，比如DynamicEffect的消失时间，角色的属性剩余等
    /// </summary>
    private void BuffDelayStopTimerEventHandler(float time, TimerEventObject _timerEvent) 
    {
        // This runs one timer tick after StopBuff or a timeout, giving the FSMs' exit states time
        // to run before effects and character state are torn down.
        Stop();
    }

    /// <summary>
    /// 丢弃定时器
    /// </summary>
    private void DiscardAllTimer() 
    {
        // A pending deferred start is cancelled so that it cannot send a start event after the
        // buff has stopped.
        if (BuffStartExecTimerID != 0)
        {
            TimeDispatcher.Instance.Discard(BuffStartExecTimerID);
            BuffStartExecTimerID = 0;
        }

        // Every tracked timer ID is discarded, then the list is cleared, so a repeated call finds
        // nothing to discard.
        if (mUsedTimerIDList.Count > 0) 
        {
            for (int i = 0; i < mUsedTimerIDList.Count; i++) 
            {
                TimeDispatcher.Instance.Discard(mUsedTimerIDList[i]);
            }
        }
        mUsedTimerIDList.Clear();
        // The pooled event objects go back to TimerEventCreater and their fields are nulled, so a
        // second call does not release them twice.
        if (_AutoFinishedEvent != null) 
        {
            TimerEventCreater.Discard<TimerEventObject>(_AutoFinishedEvent);
            _AutoFinishedEvent = null;
        }
        if(_PauseAnimationTimeEvent != null)
        {
            TimerEventCreater.Discard<TimerEventObject>(_PauseAnimationTimeEvent);
            _PauseAnimationTimeEvent = null;
        }
    }

    private void ShutdownMainController() 
    {
        // The controller is only deactivated here, not returned to the pool. Start reactivates it
        // on reuse, and Destroy releases it for good.
        if (mBuffPrimaryController.activeSelf == true) 
        {
            mBuffPrimaryController.SetActive(false);
        }
    }

    /// <summary>
    /// 绑定到技能后，退出Buff前反馈给技能的信息ID
    /// </summary>
    public int BuffExitMessage 
    {
        // The value set here is the message handed to the owning skill in Stop.
        // LoadBuffControllerContextToCharacter resets it to int.MinValue for each run.
        get { return SkillBindBuffExitMessage; }
        set { SkillBindBuffExitMessage = value; }
    }

    /// <summary>
    /// 终止Skill控制器（Buff控制器的执行链终于止部分）
    /// </summary>
    private void Stop() 
    {
        // 对接表现(优先角色特效)
        StopUIEffect();

        // 关闭buff主控制器
        ShutdownMainController();

        // 如果绑定了技能的角色的技能ID（反馈给技能一些消息）
        if (SkillBinding && OwnerSkillUniqueID != int.MinValue)
        {
            // The skill is notified only when the config binds the buff to a skill and an owner ID
            // is still set. OwnedSkillFinished resets that ID, so a skill that already finished is
            // not called back.
            SkillControllerContext _skillControllerContext = SkillControllerContextManager.Instance.GetSkillControllerContext(OwnerSkillUniqueID);
            if (_skillControllerContext != null)
            {
                // The skill receives this buff's UniqueID together with BuffExitMessage, so it can
                // react differently to each way the buff ended.
                _skillControllerContext.OwnedBuffFinished(UniqueID, SkillBindBuffExitMessage);
            }
        }

        // 释放Buffer[如果有编辑ResumeSpeedFromBuff,需要将调用周期设置成为SKILL_END_ACTION]
        // [如果有设置角色的表象状态，需要在此进行释放]

        if (mIsSetSpeedFactor)
        {
            // The OnExit variant skips the running and control checks that
            // ResumeCharacterSpeedFactor applies. Those checks would fail here, because
            // mBuffIsRunning is already false.
            ResumeCharacterSpeedFactorOnExit();
        }
        // Each colour effect is stopped through its OnExit variant, which checks only its own
        // flag. The public Stop methods return early once the buff is not running.
        if (mFreezeBuffColorEffectFlag)
        {
            StopFreezeBuffColorEffectOnExit();
        }
        if (mSlowBuffColorEffectFlag)
        {
            StopSlowBuffColorEffectOnExit();
        }
        if (mPoisonColorEffectFlag)
        {
            StopPoisonBuffColorEffectOnExit();
        }

        // 清除数据
        if (null != RoundAttackTargetList)
        { 
            // The target lists are emptied but kept allocated for the next run.
            // ClearBuffControllerContext then releases the effects and hands the instance to the
            // hit receiver.
            RoundAttackTargetList.Clear();
        }
        if (null != mBuffFriendTargetIDList)
        { 
            mBuffFriendTargetIDList.Clear();
        }

        // 清除ControllerContext内部数据
        ClearBuffControllerContext();
    }

    /// <summary>
    /// 恢复角色动画控制
    /// </summary>
    private void ResumeCharacterAnimationOnExit()
    {
        // The character is resumed only if this buff paused it. The flag is then cleared, so a
        // second call does nothing.
        if (false == mPauseCharacter)
            return;

        // Character
        mBufferRef.AnimationModuleAgent.ResumeAction();
        mPauseCharacter = false;
    }

    /// <summary>
    /// 恢复角色速度
    /// </summary>
    private void ResumeCharacterSpeedFactorOnExit()
    {
        // The speed override is removed by this buff's UniqueID, so a scale set by another buff on
        // the same character is not touched.
        mBufferRef.ResumeSpeedFromBuff(UniqueID);
        mIsSetSpeedFactor = false;
    }

    /// <summary>
    /// 清除Character自己对释放控制器所挂接的Component
    /// </summary>
    public void ClearBuffControllerContext() 
    {
        // 通知角色释放掉该BuffInstance，角色接收通知后判断释放Buffer管理权
        if (mDynamicEffectObjectDict.Count > 0)
        {
            // Every effect still tracked is discarded with Discard(false). Effects removed from
            // the dictionary by SetEffectObjectMaxAliveTime or DeleteEffectObject are not
            // affected.
            foreach(KeyValuePair<uint, EffectInstanceController> item in mDynamicEffectObjectDict)
            {
                item.Value.Discard(false);
            }
        }
        // The dictionary is cleared even when it was already empty, so the next run starts with no
        // tracked effects.
        mDynamicEffectObjectDict.Clear();

        // 释放掉需要持续到Buff结束的特效资源，这里因为要固定某编号的特效资源而不能像mDynamicEffectObjectDict采用Discard的方式销毁容易将其他资源回收了
        if (AutoDestoryDiscardEffectWithBuffObjectList.Count > 0) 
        {
            // These IDs come from PlayEffectOnce and PlayEffectOnceStickCharacterDummy with
            // keepAlive false. Each is destroyed immediately by its ID instead of through its
            // controller.
            for (int i = 0; i < AutoDestoryDiscardEffectWithBuffObjectList.Count; i++) 
            {
                DynamicEffectManager.Instance.DiscardImmediately(AutoDestoryDiscardEffectWithBuffObjectList[i]);
            }
            AutoDestoryDiscardEffectWithBuffObjectList.Clear();
        }

        // This is the last teardown step. The instance hands itself to the character's hit
        // receiver for discard, so HitedReceiverAgentRef must still be set, which means
        // UnloadBuffControllerContext has not run yet.
        HitedReceiverAgentRef.AddDiscardBuffInstanceToDiscardList(this);
    }
    
    /// <summary>
    /// 卸载角色上的Buff控制器
    /// </summary>
    public void UnloadBuffControllerContext() 
    {
        // 如果BuffControllerContext持有角色的控制权，则运行此逻辑
        if (mIsHasBufferControl)
        {
            // Control has to be released before the references below are nulled, because
            // ReleaseBufferOnExit calls through mBufferRef and HitedReceiverAgentRef.
            ReleaseBufferOnExit();
        }
        // Clearing the binding puts the instance back in its unbound state. A later
        // LoadBuffControllerContextToCharacter sets these fields again.
        mBufferRef = null;
        mBufferID = cCharacterManager.ErrorUniqueCharacterID;
        HitedReceiverAgentRef = null;
        mSkillExecModuleAgentRef = null;
        mCamp = CharacterCamp.Camp_Unkown;
    }

    /// <summary>
    /// 在Buff退出的时候立即释放Buffer
    /// </summary>
    private void ReleaseBufferOnExit() 
    {
        // This does the same release as ForceReleaseBuffer but skips the running check and sends
        // no FSM event. It can therefore run after the buff has stopped.
        if (mIsHasBufferControl)
        {
            // 独占控制权退出
            mIsHasBufferControl = false;

            // 释放角色不开放的AnimationControl的权限
            mBufferRef.AnimationModuleAgent.BuffUnregisterCharacterAnimationControl(mUniqueBuffControllerContextID);

            // 释放Buffer从Character
            HitedReceiverAgentRef.ReleaseBuffer(this);

            // 释放角色的控制权
            mBufferRef.ExitBuffControl();
        }
    }

    #endregion

    #region 析构Destory

    /// <summary>
    /// 析构BuffControllerContext
    /// </summary>
    public override void Destroy()
    {
        // 注销Buff管理类中的缓存索引
        BuffControllerContextManager.Instance.DelFromLookBackDict(this);

        // 永久销毁
        if (mBuffPrimaryController != null)
        {
            // The binding agent added in InitObject is unbound before the object returns to the
            // pool.
            BindContextActionInterfaceAgent bindContextActionInterfaceAgent = mBuffPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
            if(bindContextActionInterfaceAgent != null)
            {
                bindContextActionInterfaceAgent.Unbind();
            }

            // The controller is detached from the manager's helper before it is handed back to
            // GameObjectPoolManager.
            if(mBuffPrimaryController.transform.parent != null)
            {
                mBuffPrimaryController.transform.parent = null;
            }

            // The pool takes the object back; this instance no longer owns it.
            GameObjectPoolManager.Instance.Discard(mBuffPrimaryController);
        }
        // Nulling the prefab makes any later Start take the error branch instead of using an
        // object that now belongs to the pool.
        mBuffPrimaryController = null;

        // The FSM and config references are dropped here. base.Destroy runs last, after every
        // field has been cleared.
        mFsmMainControllerRef = null;
        mFsmActionControllerRef = null;
        mFsmCharacterPositionControllerRef = null;
        mBuffControllerContextConfigDataRef = null;
        
        base.Destroy();
    }

    #endregion

    #region 控制state切换方法

    /// <summary>
    /// 需要随着角色
    /// 是否需要控制角色本
    /// </summary>
    public bool BufferControl
    {
        get
        {
            // This value is read straight from the config each time, so it is fixed per template
            // rather than per run.
            return mBuffControllerContextConfigDataRef.BuffNeedControlCharacter;
        }
    }

    /// <summary>
    /// buff是否释放掉对角色的控制权：值意义上是控制权是否被上层用户释放
    /// </summary>
    public bool ManualReleaseBuffControl
    {
        get
        {
            // This is true when the config does not need control, and also after ReleaseBuffer.
            // Start recomputes it from the config for each run.
            return mManualReleaseBuffControl;
        }
    }

    /// <summary>
    /// 角色控制权是否还有随时复合的可能
    /// </summary>
    public bool BuffReControlValid
    {
        get
        {
            // Control can be reclaimed only when all four conditions hold. For example, after
            // ForceReleaseBuffer on a running buff whose config needs control, this is true; after
            // ReleaseBuffer it is false, because the manual flag is set.
            return (mBuffIsRunning && BufferControl && (!mIsHasBufferControl) && (!ManualReleaseBuffControl) );
        }
    }

    /// <summary>
    /// 在Buff控制器已经启动但是已经被强制释放角色控制，但是可以重新获得控制权
    /// </summary>
    public bool ReControlCharacter()
    { 
        // ReControlCharacter applies the same four conditions as BuffReControlValid, one at a
        // time, and returns false at the first one that fails.
        if(!mBuffIsRunning) 
        {
            return false;
        }
        // 如果不需要控制角色则不允许使用它
        if(!BufferControl)
        {
            return false;
        }
        // 如果已经拥有控制权也不允许使用它
        if(mIsHasBufferControl)
        {
            return false;
        }
        // 如果证明之前已经获得过角色控制权 但是已经被结束导致释放控制权且再次获得控制权失败
        if(ManualReleaseBuffControl)
        {
            return false;
        }

        // 开始申请角色控制权
        mIsHasBufferControl = true;

        // 绑定角色控制权，请求进入BufferControlState
        if(mIsHasBufferControl)
        {
            // 取得角色AnimationControl控制权
            mBufferRef.AnimationModuleAgent.BuffRegisterCharacterAnimationControl(mUniqueBuffControllerContextID);

            // 绑定角色控制权
            mBufferRef.EnterBuffControl();
        }

        // 调用Fsm
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_ReControl_Character);

        // On success, control is held again: animation control is registered, the character enters
        // buff control, and the FSMs have received BuffEvent_ReControl_Character.
        return true;
    }

    /// <summary>
    /// 强制释放角色的控制权
    /// </summary>
    public void ForceReleaseBuffer() 
    {
        // A forced release keeps the manual flag false, so ReControlCharacter can take control
        // back later. The FSMs are told through BuffEvent_ForcedRelease_Character_Control.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(!mIsHasBufferControl) 
        {
            return;
        }
        if(mIsHasBufferControl)
        {
            if(mIsHasBufferControl)
            {
                // 独占控制权退出
                mIsHasBufferControl = false;

                // 释放角色不开放的AnimationControl的权限
                mBufferRef.AnimationModuleAgent.BuffUnregisterCharacterAnimationControl(mUniqueBuffControllerContextID);

                // 释放Buffer从Character
                HitedReceiverAgentRef.ReleaseBuffer(this);

                // 释放角色的控制权
                mBufferRef.ExitBuffControl();

                // 调用Fsm
                SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_ForcedRelease_Character_Control);
            }
        }
    }

    /// <summary>
    /// 释放角色的控制权
    /// </summary>
    public void ReleaseBuffer() 
    {
        // A voluntary release sets the manual flag, so control cannot be reclaimed until the next
        // Start. Unlike ForceReleaseBuffer, it sends no FSM event.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(!mIsHasBufferControl) 
        {
            return;
        }

        if(mIsHasBufferControl)
        {
            if(mIsHasBufferControl)
            {
                // 独占控制权退出
                mIsHasBufferControl = false;

                // 手动设置标识符，表示该Buff原有的角色BufferControl的权限已经被释放且无法复合
                mManualReleaseBuffControl = true;

                // 释放角色不开放的AnimationControl的权限
                mBufferRef.AnimationModuleAgent.BuffUnregisterCharacterAnimationControl(mUniqueBuffControllerContextID);

                // 释放Buffer从Character
                HitedReceiverAgentRef.ReleaseBuffer(this);

                // 释放角色的控制权
                mBufferRef.ExitBuffControl();
            }
        }
    }

    #endregion

    #region Skill controller API

    /// <summary>
    /// 启动一个技能
    /// </summary>
    public void DirectFiredSkill(int SkillID, Vector3 SkillPostion, bool BundingCharacter = true, string dummyObjectName = "Root") 
    {
        // 启动一个Skill
    }

    /// <summary>
    /// 对一定范围内的敌人造成伤害()
    /// </summary>
    public void AttackAllTargetInRound(Vector2 _Pos, float _radius) 
    {
        // Area damage is collected only while the buff runs.
        if(!mBuffIsRunning) 
        {
            return;
        }

        // A zero or negative radius selects nothing and leaves the previous list contents in
        // place.
        if(_radius <= 0) 
        {
            // Error
            return;
        }

        // The list is created on first use and cleared on later calls, so results from an earlier
        // call are discarded.
        if(null == RoundAttackTargetList) 
        {
            RoundAttackTargetList = new List<HitedAgent>();
        }
        else 
        {
            RoundAttackTargetList.Clear();
        }

        // The search depends on the buff's camp. Player and friend buffs search damageable
        // enemies, and enemy buffs search friends plus the player. For any other camp nothing is
        // collected and no timer is scheduled.
        if(CharacterCamp.Camp_Player == mCamp || CharacterCamp.Camp_Friend == mCamp) 
        {
            SeachedAllClosedDamageInEnemyGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
        }

        if(CharacterCamp.Camp_Enemy == mCamp) 
        {
            SeachedAllClosedDamageInFriendGroupByRound(_Pos, _radius, ref RoundAttackTargetList);

            // 如果攻击范围内有英雄
            Vector2 playerPos;
            // Distances are measured on the ground plane by using world x and z as a 2D point. For
            // example, a player at (3, 0, 4) and _Pos (0, 0) are 5 apart, and with a radius of 5
            // the player is not added, because the test is strict.
            playerPos.x = cCharacterManager.Instance.Player.mCharacterRootGameObjectRef.transform.position.x;
            playerPos.y = cCharacterManager.Instance.Player.mCharacterRootGameObjectRef.transform.position.z;
            float distance = Vector2.Distance(playerPos, _Pos);
            // Only the player's first hit agent is added, even when the player has several.
            if(distance < _radius && cCharacterManager.Instance.Player.mHitedAgentComponents.Count > 0) 
            {
                // Earlier code has already ensured the list is non-null, so this branch does not
                // create a new one.
                if(null == RoundAttackTargetList) 
                {
                    RoundAttackTargetList = new List<HitedAgent>();
                }
                RoundAttackTargetList.Add(cCharacterManager.Instance.Player.mHitedAgentComponents[0]);
            }
        }

        if (null != RoundAttackTargetList && RoundAttackTargetList.Count > 0)
        {
            // Damage is applied on a zero-delay timer. The handler reads the shared list when it
            // fires, so if this method is called twice before then, both timers process the newer
            // contents.
            TimeDispatcher.Instance.Timer(SendAllTargetMessageHandler, null, 0, false);
        }
    }

    private void SendAllTargetMessageHandler(float time, TimerEventObject _timerEvent) 
    {
        // The list may have been cleared by Stop before the timer fires. In that case the count
        // check below skips everything.
        if (null == RoundAttackTargetList) 
        {
            return;
        }
        if (RoundAttackTargetList.Count > 0)
        {
            for (int i = 0; i < RoundAttackTargetList.Count; i++)
            {
                // Entries whose collider is null are skipped. The rest go through
                // AttackTargetEvent with a global attack ID of 0 and no dynamic attack object.
                if (RoundAttackTargetList[i].mColliderRef != null)
                {
                    AttackTargetEvent(RoundAttackTargetList[i].mColliderRef, 0, null);
                }
            }
        }
    }

    /// <summary>
    /// 寻找周围所有的受血在指定范围内De敌人
    /// </summary>
    /// <param name="_Pos"></param>
    /// <param name="_radius"></param>
    /// <param name="_touchedTarget"></param>
    private static void SeachedAllClosedDamageInFriendGroupByRound(Vector2 _Pos, float _radius, ref List<HitedAgent> _touchedTarget) 
    {
        // Results are appended to the caller's list, which is not cleared here. A null list aborts
        // without searching.
        if(null == _touchedTarget) 
        {
            // Error
            return;
        }
        // For each available friend, every hit agent inside the radius is added. A character with
        // several agents in range can therefore appear several times in the result.
        List<cFriendController> _friendlyCharacterControllers = cCharacterManager.Instance.FriendsList;
        if (_friendlyCharacterControllers.Count > 0)
        {
            for (int i = 0; i < _friendlyCharacterControllers.Count; i++)
            {
                iCharacterController_Damaged_Interface compulsoryChar = _friendlyCharacterControllers[i];
                        
                // Characters that are not AvailableTarget, or that have no hit agents, are skipped
                // entirely.
                if(_friendlyCharacterControllers[i].AvailableTarget && compulsoryChar.mHitedAgentComponents.Count > 0) 
                {
                    for (int j = 0; j < compulsoryChar.mHitedAgentComponents.Count; j++) 
                    {
                        Vector3 charPos = compulsoryChar.mHitedAgentComponents[j].transform.position;
                        Vector2 pos2D;
                        pos2D.x = charPos.x;
                        pos2D.y = charPos.z;
                        float distance = Vector2.Distance(_Pos, pos2D);
                        // Each hit agent's own world position is tested, using x and z, rather
                        // than the character root. This lets large characters be hit by any of
                        // their parts.
                        if (distance < _radius)
                        {
                            _touchedTarget.Add(compulsoryChar.mHitedAgentComponents[j]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 寻找周围所有的受血在指定范围内De敌人
    /// </summary>
    private static void SeachedAllClosedDamageInEnemyGroupByRound(Vector2 _Pos, float _radius, ref List<HitedAgent> _touchedTarget) 
    {
        // This is the same search as the friend variant, but it iterates cManager's
        // DamagedableEnemyList.
        if(null == _touchedTarget) 
        {
            // Error
            return;
        }
        List<iCharacterController_Damaged_Interface> _damageableCharacterControllers = cCharacterManager.Instance.DamagedableEnemyList;
        if (_damageableCharacterControllers.Count > 0)
        {
            for (int i = 0; i < _damageableCharacterControllers.Count; i++)
            {
                iCharacterController_Damaged_Interface compulsoryChar = _damageableCharacterControllers[i];
                        
                if(_damageableCharacterControllers[i].AvailableTarget && compulsoryChar.mHitedAgentComponents.Count > 0) 
                {
                    for (int j = 0; j < compulsoryChar.mHitedAgentComponents.Count; j++) 
                    {
                        Vector3 charPos = compulsoryChar.mHitedAgentComponents[j].transform.position;
                        Vector2 pos2D;
                        pos2D.x = charPos.x;
                        pos2D.y = charPos.z;
                        float distance = Vector2.Distance(_Pos, pos2D);
                        if (distance < _radius)
                        {
                            _touchedTarget.Add(compulsoryChar.mHitedAgentComponents[j]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 加ATTACK_IN_ROUND_START_
    /// </summary>
    public void BuffToFriendInRound(Vector2 _Pos, float _radius)
    {
        // Friend buffing runs only while the buff runs. This collects character IDs rather than
        // hit agents.
        if (!mBuffIsRunning)
        {
            return;
        }
        // Earlier results are cleared before the radius check, so an invalid radius still empties
        // the list.
        if (null != mBuffFriendTargetIDList)
        {
            mBuffFriendTargetIDList.Clear();
        }

        // A zero or negative radius leaves the list empty, and no timer is scheduled.
        if (_radius <= 0)
        {
            // Error
            return;
        }

        // The list is created lazily on the first valid call.
        if (null == mBuffFriendTargetIDList)
        {
            mBuffFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mBuffFriendTargetIDList.Clear();
        }
        List<iCharacterController_Damaged_Interface> _damageableCharacterControllers = cCharacterManager.Instance.DamagedableEnemyList;
        // Only enemy-camp buffs collect anything. They pick characters from DamagedableEnemyList,
        // which for that camp are their own allies.
        if (mCamp == CharacterCamp.Camp_Enemy && _damageableCharacterControllers.Count > 0)
        {
            for (int i = 0; i < _damageableCharacterControllers.Count; i++)
            {
                if (_damageableCharacterControllers[i].AvailableTarget)
                {
                    iCharacterController_Damaged_Interface controller = _damageableCharacterControllers[i];
                    Vector2 pos;
                    pos.x = controller.mCharacterRootGameObjectRef.transform.position.x;
                    pos.y = controller.mCharacterRootGameObjectRef.transform.position.z;
                    // Each character's root position is tested on the x/z plane, not its hit
                    // agents. Each qualifying character is therefore recorded once.
                    if (Vector2.Distance(_Pos, pos) < _radius)
                    {
                        mBuffFriendTargetIDList.Add(controller.ID);
                    }

                }
            }
        }

        if (mBuffFriendTargetIDList.Count > 0)
        {
            // Processing is deferred to a zero-delay timer, in the same way as the area-damage
            // path.
            TimeDispatcher.Instance.Timer(SendAllFriendBuffTargetMessageHandler, null, 0, false);
        }

    }

    private void SendAllFriendBuffTargetMessageHandler(float time, TimerEventObject _timerEvent)
    {
        // The ID list as it stands when the timer fires is processed, one call per recorded ID.
        if (mBuffFriendTargetIDList.Count > 0)
        {
            for (int i = 0; i < mBuffFriendTargetIDList.Count; i++)
            {
                BuffAttackFriendTargetEvent(mBuffFriendTargetIDList[i]);
            }
        }
    }


    private void BuffAttackFriendTargetEvent(ulong _friendCharacterID)
    {
        iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(_friendCharacterID);
        if (target != null)
        {
            return;
        }

        string characterID = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(_friendCharacterID);
    }

    #endregion

    #region BuffController inner设置方法

    /// <summary>
    /// 获得内部的Buff缓存池，（主要是fsm控制器）
    /// </summary>
	private void GetBuffController()
	{
		// 获得控制类Fsm
		PlayMakerFSM[] _FsmControllers = mBuffPrimaryController.GetComponents<PlayMakerFSM>();
        // When two FSMs share a matching name, the later component overwrites the earlier
        // reference.
        foreach (PlayMakerFSM fsm in _FsmControllers)
        {
            if (mFsmMainControllerName == fsm.FsmName)
            {
                mFsmMainControllerRef = fsm;
            }
            if (mFsmActionControllerName == fsm.FsmName)
            {
                mFsmActionControllerRef = fsm;
            }
            if (mFsmCharacterPositionControllerName == fsm.FsmName)
            {
                mFsmCharacterPositionControllerRef = fsm;
            }
            if (mFsmSpecialEventHandlerName == fsm.FsmName)
            {
                mFsmSpecialEventHandlerRef = fsm;
            }
        }
	}

    /// <summary>
    /// 检查Fsm中变量定义是否有错误
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [System.Diagnostics.Conditional("_CHECKFSMVARIABLE_")]
    private void _CheckFsmVar()
    {
    }

    /// <summary>
    /// 初始化BuffControllerContext的Fsm组件
    /// </summary>
    private void InitBuffControllerHelper() 
    {

    }

    /// <summary>
    /// 初始化Skill中的Fsm的相互引用关系
    /// </summary>
    private void InitComponentInnerLink()
    {
        // MainController -> Other
        PMHelper.SetFsmParamter(this.mFsmMainControllerRef, mFsmVar_ActionController_Fsm_Name, mFsmActionControllerRef);
        // Twelve writes give each of the four FSMs a variable pointing at each of the other three,
        // so FSM actions can address their siblings directly.
        PMHelper.SetFsmParamter(this.mFsmMainControllerRef, mFsmVar_CharacterPositionController_Fsm_Name, mFsmCharacterPositionControllerRef);
        PMHelper.SetFsmParamter(this.mFsmMainControllerRef, mFsmVar_SpecialEventHandler_Fsm_Name, mFsmSpecialEventHandlerRef); 
        // ActionController -> Other
        PMHelper.SetFsmParamter(this.mFsmActionControllerRef, mFsmVar_MainController_Fsm_Name, mFsmMainControllerRef);
        PMHelper.SetFsmParamter(this.mFsmActionControllerRef, mFsmVar_CharacterPositionController_Fsm_Name, mFsmCharacterPositionControllerRef);
        PMHelper.SetFsmParamter(this.mFsmActionControllerRef, mFsmVar_SpecialEventHandler_Fsm_Name, mFsmSpecialEventHandlerRef);
        // CharacterPositionController -> Other
        PMHelper.SetFsmParamter(this.mFsmCharacterPositionControllerRef, mFsmVar_MainController_Fsm_Name, mFsmMainControllerRef);
        PMHelper.SetFsmParamter(this.mFsmCharacterPositionControllerRef, mFsmVar_ActionController_Fsm_Name, mFsmActionControllerRef);
        PMHelper.SetFsmParamter(this.mFsmCharacterPositionControllerRef, mFsmVar_SpecialEventHandler_Fsm_Name, mFsmSpecialEventHandlerRef);
        // SpecialEventHandlerController -> Other 
        PMHelper.SetFsmParamter(this.mFsmSpecialEventHandlerRef, mFsmVar_MainController_Fsm_Name, mFsmMainControllerRef);
        PMHelper.SetFsmParamter(this.mFsmSpecialEventHandlerRef, mFsmVar_ActionController_Fsm_Name, mFsmActionControllerRef);
        PMHelper.SetFsmParamter(this.mFsmSpecialEventHandlerRef, mFsmVar_CharacterPositionController_Fsm_Name, mFsmCharacterPositionControllerRef);
    }

    /// <summary>
    /// 初始化用户自定义Fsm参数
    /// </summary>
    private void InitUserDefineData() 
    {
        // A template with no user-defined entries pushes nothing to the FSMs.
        if(mBuffControllerContextConfigDataRef.GetUserDefineData().Count == 0) 
        {
            return;
        }
        List<CustomConfigDataEntry> dataList = mBuffControllerContextConfigDataRef.GetUserDefineData();
        for(int i = 0; i < dataList.Count; i++) 
        {
            CustomConfigDataEntry customElement = dataList[i];
            // Each entry's boxed value is cast according to its declared type. An unboxing cast
            // such as (float) on a boxed int throws InvalidCastException, while the STRING case
            // uses as and yields null. Types without a case are skipped.
            switch(customElement.ParamType) 
            {
                case CustomConfigDataEntry.UserParamTypes.INT:
                    {
                        SetBuffFsmParameter(customElement.ParamName, (int)customElement.Paramter);
                        break;
                    }
                case CustomConfigDataEntry.UserParamTypes.FLOAT:
                    {
                        SetBuffFsmParameter(customElement.ParamName, (float)customElement.Paramter);
                        break;
                    }
                case CustomConfigDataEntry.UserParamTypes.BOOLEAN:
                    {
                        SetBuffFsmParameter(customElement.ParamName, (bool)customElement.Paramter);
                        break;
                    }
                case CustomConfigDataEntry.UserParamTypes.STRING:
                    {
                        SetBuffFsmParameter(customElement.ParamName, customElement.Paramter as string);
                        break;
                    }
                case CustomConfigDataEntry.UserParamTypes.VECTOR2:
                    {
                        SetBuffFsmParameter(customElement.ParamName, (Vector2)customElement.Paramter);
                        break;
                    }
                case CustomConfigDataEntry.UserParamTypes.VECTOR3:
                    {
                        SetBuffFsmParameter(customElement.ParamName, (Vector3)customElement.Paramter);
                        break;
                    }
            }
        }
    }

    #endregion

    #region 特效相关接口

    /// <summary>
    /// 获得Buffer上的Dummy对象
    /// </summary>
    public GameObject GetDummyObjectFromBuffer(string dummobjectName)
    {
        // A dummy is looked up on the bound character only while the buff runs. Otherwise, or when
        // no character is bound, the result is null.
        if (!mBuffIsRunning)
        {
            return null;
        }

        if (mBufferRef != null) 
        {
            return mBufferRef.GetDummyObject(dummobjectName);
        }

        return null;
    }

    /// <summary>
    /// Buff的BuffExport发射rpc消息的时候，用伤害形式显示出delta值
    /// </summary>
    public void BuffExportAction() 
    {
        // This only displays the delta; it is not damage logic. A non-zero BuffExportDeltaValue
        // from the config is shown through HitDamage as top-positioned floating text, and zero
        // shows nothing.
        if(!mBuffIsRunning) 
        {
            return;
        }

        if (Config.BuffExportDeltaValue != 0) 
        {
            mBufferRef.HitDamage(Config.BuffExportDeltaValue, string.Empty, FutterTextType.TOP);
        }
    }

    /// <summary>
    /// 获得buffer当前正在播放的序列动作名称
    /// </summary>
    public string GetCurrentActionSequenceActionName()
    {
        // An empty string is returned when the buff is not running, which callers can tell apart
        // from a real action name.
        if (!mBuffIsRunning)
        {
            return string.Empty;
        }

        return mBufferRef.AnimationModuleAgent.GetCurrentActionSequenceActionName();
    }

    /// <summary>
    /// 获得buffer执行的动作的vector3的值
    /// </summary>
	public Vector3 GetBindingSkillDataVector3(string _key, Vector3 _errorData)
    {
        // Any of three conditions returns the caller's fallback: no owning skill, an empty key, or
        // a skill context that no longer exists. Otherwise the lookup goes to the skill's own
        // data.
        if (OwnerSkillUniqueID == int.MinValue) 
        {
            return _errorData;
        }

        if (string.IsNullOrEmpty(_key)) 
        {
            return _errorData;
        }
        SkillControllerContext skillContext = SkillControllerContextManager.Instance.GetSkillControllerContext(OwnerSkillUniqueID);
        if(skillContext == null) 
        {
            return _errorData;
        }

        return skillContext.GetSkillDataVector3(_key, _errorData);
    }

    /// <summary>
    /// 获得buffer执行的动作的vector2的值
    /// </summary>
	public Vector2 GetBindingSkillDataVector2(string _key, Vector2 _errorData)
    {
        // This follows the same fallback chain as the Vector3 variant, ending in
        // GetSkillDataVector2.
        if (OwnerSkillUniqueID == int.MinValue) 
        {
            return _errorData;
        }

        if (string.IsNullOrEmpty(_key)) 
        {
            return _errorData;
        }
        SkillControllerContext skillContext = SkillControllerContextManager.Instance.GetSkillControllerContext(OwnerSkillUniqueID);
        if(skillContext == null) 
        {
            return _errorData;
        }

        return skillContext.GetSkillDataVector2(_key, _errorData);
    }

    /// <summary>
    /// 获得buffer执行的动作的vector的值
    /// </summary>
	public int GetBindingSkillDataInt(string _key, int _errorData) 
    {
        // This follows the same fallback chain, ending in GetSkillDataInt.
        if (OwnerSkillUniqueID == int.MinValue) 
        {
            return _errorData;
        }

        if (string.IsNullOrEmpty(_key)) 
        {
            return _errorData;
        }

        SkillControllerContext skillContext = SkillControllerContextManager.Instance.GetSkillControllerContext(OwnerSkillUniqueID);
        if(skillContext == null) 
        {
            return _errorData;
        }

        return skillContext.GetSkillDataInt(_key, _errorData);
    }

    /// <summary>
    /// 返回请求的造成的伤害值
    /// </summary>
    public int RequestBuffDamaged() 
    {
        if(!mBuffIsRunning) 
        {
            return 0;
        }

        return 0;
    }

    /// <summary>
    /// 设置buffer的位置
    /// </summary>
    public void SetBufferPosition(Vector3 position) 
    {
        // The new position is sent as a request through GameUnit first, then applied to the local
        // character at once.
        if(!mBuffIsRunning) 
        {
            return;
        }

        GameUnit.REQ_UpdatePos(mBufferRef.ID, MathConvert.Convert(position));
        
        mBufferRef.SetPosition(position);
    }

    /// <summary>
    /// Buff专属，播放下一个Buff内部的Action。
    /// </summary>
    public void PlayNextBuffAction() 
    {
        // Advancing the sequence requires held control and at least one earlier AddBuffAction or
        // PlayBuffAction. Before the first action the flag is still true, and this call is
        // ignored.
        if(!mBuffIsRunning) 
        {
            return;
        }

        if(!mIsHasBufferControl) 
        {
            return;
        }

        if(IsBuffIsFirstActionFlag) 
        {
            return;
        }

        mBufferRef.AnimationModuleAgent.PlayNextSequenceActionFromBuff(UniqueID);
    }

    /// <summary>
    /// Buff专属，向buffer中添加一个action指令.
    /// <param name="_OnceMode">模式方式。True：是一次播放模式；false：整段播放模式。</param>
    /// </summary>
    public void AddBuffAction(string _actionSlotName, bool _OnceMode, float _actionPlayLenght, bool _ActionStopMode, bool _crossMode, float _duration, float _destNormalizedTime)
    {
        // Actions are added only while the buff runs and holds control of the character.
        if (!mBuffIsRunning)
        {
            return;
        }

        if (!mIsHasBufferControl)
        {
            return;
        }

        // An empty slot name is ignored.
        if (_actionSlotName == string.Empty)
        {
            return;
        }

        // A negative play length is rejected here; zero and positive lengths are passed on.
        if (_actionPlayLenght < 0.0f)
        {
            // 播放尽头，无限循环
            return;
        }

        // 第一个Action的时候，先冻住上一个控制与参数设置
        if(IsBuffIsFirstActionFlag) 
        {
            // On the first action of a run, any sequence action this buff left running is stopped
            // before the flag is cleared. Later actions queue behind it instead.
            StopBuffActionManual();
            IsBuffIsFirstActionFlag = false;
        }
        
        // 使用Character角色的动作控制器

        mBufferRef.AnimationModuleAgent.AddActionFromBuff(_actionSlotName, _OnceMode, _actionPlayLenght, _ActionStopMode, _crossMode, _duration, _destNormalizedTime, UniqueID);
    }

    /// <summary>
    /// 设置角色速度倍数
    /// </summary>
	public void SetCharacterSpeedFactor(float _speed)
    {
        // Speed changes require a running buff that holds control.
        if (!mBuffIsRunning)
        {
            return;
        }

        if (!mIsHasBufferControl)
        {
            return;
        }

        // A zero or negative factor is ignored; for example, 0.5 halves speed and 2 doubles it.
        if (_speed <= 0.0f)
        {
            return;
        }

        mBufferRef.SetSpeedScaleFromBuff(UniqueID, _speed);

        // The flag makes Stop call ResumeCharacterSpeedFactorOnExit, so the override does not
        // outlive the buff.
        mIsSetSpeedFactor = true;
    }

    /// <summary>
    /// 恢复角色速度倍数
    /// </summary>
    public void ResumeCharacterSpeedFactor() 
    {
        // A manual resume needs held control as well. The exit path ignores that requirement.
        if (!mBuffIsRunning)
        {
            return;
        }

        if (!mIsHasBufferControl)
        {
            return;
        }
        
        mBufferRef.ResumeSpeedFromBuff(UniqueID);
        
        mIsSetSpeedFactor = false;
    }

    /// <summary>
    /// 开启冰冻化效果
    /// </summary>
    public void StartFreezeBuffColorEffect() 
    {
        // The flag makes repeated starts harmless. Calling this twice reaches the hit receiver
        // once, and Stop knows to undo it.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(mFreezeBuffColorEffectFlag) 
        {
            return;
        }
        HitedReceiverAgentRef.StartFreezeBuffColorEffect();
        mFreezeBuffColorEffectFlag = true;
    }

    /// <summary>
    /// 关闭冰冻化效果
    /// </summary>
    public void StopFreezeBuffColorEffect() 
    {
        // Stopping is guarded by the same flag, so only a tint this buff started is removed.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(!mFreezeBuffColorEffectFlag) 
        {
            return;
        }
        HitedReceiverAgentRef.StopFreezeBuffColorEffect();
        mFreezeBuffColorEffectFlag = false;
    }

    /// <summary>
    /// 在Exit的时候关闭冰冻化效果
    /// </summary>
    public void StopFreezeBuffColorEffectOnExit() 
    {
        // Buffer退出的时候不判断Character是否还处于Buffer状态，Character的处理由Character退出Buffer的时候来做
        if(!mFreezeBuffColorEffectFlag) 
        {
            // This path has no running check, because it runs from Stop after mBuffIsRunning is
            // already false.
            return;
        }
        HitedReceiverAgentRef.StopFreezeBuffColorEffect();
        mFreezeBuffColorEffectFlag = false;
    }

    /// <summary>
    /// 开启缓慢化效果
    /// </summary>
    public void StartSlowBuffColorEffect() 
    {
        // This works like the freeze tint: the flag limits the receiver to one start per run.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(mSlowBuffColorEffectFlag) 
        {
            return;
        }
        HitedReceiverAgentRef.StartSlowBuffColorEffect();
        mSlowBuffColorEffectFlag = true;
    }

    /// <summary>
    /// 关闭缓慢化效果
    /// </summary>
    public void StopSlowBuffColorEffect() 
    {
        // The slow tint is undone only if this buff started it.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(!mSlowBuffColorEffectFlag) 
        {
            return;
        }
        HitedReceiverAgentRef.StopSlowBuffColorEffect();
        mSlowBuffColorEffectFlag = false;
    }

    /// <summary>
    /// 在Exit的时候关闭缓慢化效果
    /// </summary>
    public void StopSlowBuffColorEffectOnExit() 
    {
        // Buffer退出的时候不判断Character是否还处于Buffer状态，Character的处理由Character退出Buffer的时候来做
        if(!mSlowBuffColorEffectFlag) 
        {
            // The exit-time variant runs even after the buff has stopped.
            return;
        }
        HitedReceiverAgentRef.StopSlowBuffColorEffect();
        mSlowBuffColorEffectFlag = false;
    }

    /// <summary>
    /// 开启中毒化效果
    /// </summary>
    public void StartPoisonBuffColorEffect() 
    {
        // This works like the other tints: the flag guards against repeated starts and tells Stop
        // what to undo.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(mPoisonColorEffectFlag) 
        {
            return;
        }
        HitedReceiverAgentRef.StartPoisonBuffColorEffect();
        mPoisonColorEffectFlag = true;
    }

    /// <summary>
    /// 关闭中毒化效果
    /// </summary>
    public void StopPoisonBuffColorEffect() 
    {
        // The poison tint is removed only if this buff applied it.
        if(!mBuffIsRunning) 
        {
            return;
        }
        if(!mPoisonColorEffectFlag) 
        {
            return;
        }
        HitedReceiverAgentRef.StopPoisonBuffColorEffect();
        mPoisonColorEffectFlag = false;
    }

    /// <summary>
    /// 在Exit的时候关闭中毒化效果
    /// </summary>
    public void StopPoisonBuffColorEffectOnExit() 
    {
        // Buffer退出的时候不判断Character是否还处于Buffer状态，Character的处理由Character退出Buffer的时候来做
        if(!mPoisonColorEffectFlag) 
        {
            // The exit-time variant skips the running check for the same reason as the other
            // OnExit methods.
            return;
        }
        HitedReceiverAgentRef.StopPoisonBuffColorEffect();
        mPoisonColorEffectFlag = false;
    }

    /// <summary>
    /// 创建一个特效对象[注意：BuffrException]
    /// </summary>
    /// <param name="EffectObjectPrefabName">特效物体预设名称</param>
    /// <param name="_scaleFactor">对象的缩放因子</param>
    /// <returns></returns>
    public GameObject CreateEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        // Effects can be created only while the buff runs, and the result is null otherwise.
        if (!mBuffIsRunning)
        {
            return null;
        }

        // A zero or negative scale falls back to 1.0. For example, -2 becomes a uniform scale of
        // 1.
        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        // A pool miss returns null before anything is tracked.
        EffectInstanceController effect = DynamicEffectManager.Instance.GetObject(EffectObjectPrefabName, SkillEffectObjectType);
        if(effect == null)
        {
            return null;
        }

        //BuffException:Buff特效残留到了未来的Skill，因为管理表中特效的SkillID，而非owner BuffExport
        foreach(KeyValuePair<uint, EffectInstanceController> item in mDynamicEffectObjectDict) 
        {
            // A tracked effect with the same name and the same position or rotation bind target
            // replaces the fresh one. The fresh one goes back with Discard(true), and later
            // iterations compare against the reused effect.
            if(item.Value.name == effect.name) 
            {
                if(item.Value.m_ObjBindPos == effect.m_ObjBindPos || item.Value.m_ObjBindRol == effect.m_ObjBindRol) 
                {
                    effect.Discard(true);
                    effect = item.Value;
                }
            }
        }

        // 设置特效的初始化值
        effect.transform.localScale = Vector3.one * _scaleFactor;

        // 将特效实例记录到内存中（用于Buffer退出的时候，立即清除）
        if (false == mDynamicEffectObjectDict.ContainsKey(effect.UniqueID))
        {
            mDynamicEffectObjectDict.Add(effect.UniqueID, effect);
        }

        // 将特效显示出来
        if (!effect.gameObject.activeSelf)
        {
            // The returned object is active and tracked, so it is discarded with the buff unless
            // it is untracked later.
            effect.gameObject.SetActive(true);
        }

        return effect.gameObject;
    }

    /// <summary>
    /// 创建一个直线动态特效对象
    /// </summary>
    /// <param name="LineEffectObjectPrefabName"></param>
    /// <returns></returns>
    public GameObject CreateLineEffectObject(string LineEffectObjectPrefabName)
    {
        if(!mBuffIsRunning) 
        {
            return null;
        }

        // Line effects are tracked without a key check. Dictionary.Add throws if the same UniqueID
        // is already present.
        LineEffectInstanceController _LineEffect = LineEffectManager.Instance.GetObject(LineEffectObjectPrefabName, SkillEffectObjectType);
        if(_LineEffect == null)
        {
            // Error
            return null;
        }

        // 生成对象后加入到managerSkillController缓存中
        // 将特效实例记录到内存中（用于Skill退出的时候，立即清除）
        mDynamicEffectObjectDict.Add(_LineEffect.UniqueID, _LineEffect);

        // 将特效显示出来
        if (_LineEffect.gameObject.activeSelf != true)
        {
            // The line effect is shown right away. Its endpoints are set afterwards through
            // SetLineEffectPosition.
            _LineEffect.gameObject.SetActive(true);
        }

        return _LineEffect.gameObject;
    }

    /// <summary>
    /// 创建一个Animator特效对象[注意：SkillDirector管理]
    /// </summary>
    /// <param name="EffectObjectPrefabName">特效物体预设名称</param>
    /// <param name="_scaleFactor">对象的缩放因子</param>
    /// <returns></returns>
    public GameObject CreateAnimatorEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!mBuffIsRunning)
        {
            return null;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        // Animator effects come from their own manager but share the same tracking dictionary, so
        // ClearBuffControllerContext discards them too.
        AnimatorEffectInstanceController effect = AnimatorEffectManager.Instance.GetObject(EffectObjectPrefabName, SkillEffectObjectType);
        if (effect == null)
        {
            return null;
        }

        // 设置特效的初始化值
        effect.transform.localScale = Vector3.one * _scaleFactor;

        // 将特效实例记录到内存中（用于SkillController退出的时候，立即清除）
        mDynamicEffectObjectDict.Add(effect.UniqueID, effect);

        // 将特效显示出来
        if (!effect.gameObject.activeSelf)
        {
            // As with the other creators, a tracked effect is activated before it is returned.
            effect.gameObject.SetActive(true);
        }

        return effect.gameObject;
    }

    /// <summary>
    /// 设置AnimatorEffect的时间
    /// </summary>
    public void SetAnimatorEffectSpeed(GameObject _object, float _speed = 1.0f)
    {
        if (!mBuffIsRunning)
        {
            return;
        }

        if (_object == null)
        {
            return;
        }

        AnimatorEffectInstanceController effect = _object.GetComponent<AnimatorEffectInstanceController>();
        if (effect == null)
        {
            return;
        }

        _speed = Mathf.Max(0.1f, _speed);
    }

    /// <summary>
    /// 设置某个特效物体最大的存在时间(重置时长)
    /// </summary>
    public void SetEffectObjectMaxAliveTime(GameObject _object, float MaxAliveTime, bool keepAlive)
    {
        // Giving an effect its own lifetime takes it out of buff tracking. It then survives the
        // buff's exit and expires on its own timer.
        if(!mBuffIsRunning) 
        {
            return;
        }

        if (_object == null)
        {
            return;
        }

        EffectInstanceController effect = _object.GetComponent<EffectInstanceController>();
        if (effect == null)
        {
            return;
        }

        if (mDynamicEffectObjectDict.ContainsKey(effect.UniqueID)) 
        {
            mDynamicEffectObjectDict.Remove(effect.UniqueID);
        }

        // The new maximum lifetime is applied whether or not the effect was tracked.
        effect.SetMaxAliveTime(MaxAliveTime);
    }

    /// <summary>
    /// 立刻手动删除某个特效
    /// </summary>
    public void DeleteEffectObject(GameObject _object, float DelayTime)
    {
        // Deleting works only on objects carrying EffectInstanceController. The effect is
        // untracked first so that exit cleanup does not discard it twice.
        if(!mBuffIsRunning) 
        {
            return;
        }

        if (_object == null)
        {
            return;
        }

        EffectInstanceController _objEffectController = _object.GetComponent<EffectInstanceController>();
        if (_objEffectController != null)
        {
            mDynamicEffectObjectDict.Remove(_objEffectController.UniqueID);
            // A positive delay schedules destruction; zero or a negative delay discards at once.
            if (DelayTime > 0.0f)
            {
                _objEffectController.SetDestoryTimeDelay(DelayTime);
            }
            else
            {
                _objEffectController.Discard(false);
            }
        }
    }

    /// <summary>
    /// 播放一次直线特效
    /// </summary>
    public GameObject PlayLineEffectOnce(Vector3 _effectStartPos, Vector3 _effectEndPos, string _effectName, float _effectTimeLenght, bool keepAlive) 
    {
        // This one-shot line effect is not added to any tracking list, so the buff's exit does not
        // remove it.
        if(!mBuffIsRunning) 
        {
            return null;
        }

        LineEffectInstanceController skillLineEffect = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        skillLineEffect.SetStartPos(_effectStartPos);
        skillLineEffect.SetEndPos(_effectEndPos);
        skillLineEffect.gameObject.SetActive(true);
        // Only negative lengths fall back to 1.0 here, so a length of 0 is passed through
        // unchanged.
        _effectTimeLenght = (_effectTimeLenght >= 0.0f) ? _effectTimeLenght : 1.0f;
        skillLineEffect.PlayEffectOnce(_effectTimeLenght);

        return skillLineEffect.gameObject;
    }

    /// <summary>
    /// 播放一次相机效果【当前不可用】
    /// </summary>
    public GameObject PlayEffectOnce(Vector3 _effectPos, string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor)
    {
        if (!mBuffIsRunning)
        {
            return null;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        EffectInstanceController skillEffect = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        skillEffect.transform.localScale = Vector3.one * _scaleFactor;
        skillEffect.gameObject.transform.position = _effectPos;
        skillEffect.gameObject.SetActive(true);
        // Unlike the line variant, zero also falls back here. For example, 0 and -1 both become
        // 1.0, while 0.4 stays 0.4.
        _effectTimeLenght = (_effectTimeLenght > 0.0f) ? _effectTimeLenght : 1.0f;
        // The ID returned by PlayEffectOnce is recorded when keepAlive is false.
        // ClearBuffControllerContext later destroys it with DiscardImmediately.
        uint _uniqueID = skillEffect.PlayEffectOnce(_effectTimeLenght); // 标准情况是传入skillEffect.ID，但是已经被覆盖，暂时用返回值类型修改
        if (!keepAlive)
        {
            AutoDestoryDiscardEffectWithBuffObjectList.Add(_uniqueID);
        }

        return skillEffect.gameObject;
    }

    /// <summary>
    /// 播放一次效果，根据某个Dummy，并绑定到该Dummy，当前不可用
    /// </summary>
    public void PlayEffectOnceStickCharacterDummy(bool _useSpecifyID, string _targetIDStr,string _dummyName, Vector3 _errorPosition, Vector3 _offset, bool _stickFlag, bool _isGound, 
                                                  string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor)
    {
        // The effect is placed at a character dummy and can optionally follow it. An empty dummy
        // name, or any failed target lookup, ends the call before an effect is fetched.
        if (!mBuffIsRunning)
        {
            return;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        if(string.IsNullOrEmpty(_dummyName))
        {
            return;
        }

        // 目标角色的ID
        ulong _targetID = cCharacterManager.ErrorUniqueCharacterID;

        //如果根据自己绑定，绑定者时自己，否则根据特效ID绑定
        if (_useSpecifyID)
        {
            // With _useSpecifyID, the target comes from a string ID, which must be non-empty and
            // pass ValidUniqueIDStr. Otherwise the buff's own character is used.
            if(string.IsNullOrEmpty(_targetIDStr))
            {
                return;
            }

            if(!cCharacterManager.ValidUniqueIDStr(_targetIDStr))
            {
                return;
            }

            _targetID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        }
        else
        {
            _targetID = this.mBufferID;
        }

        // A conversion or binding that produced ErrorUniqueCharacterID stops the call.
        if(_targetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        iCharacterControllerBaseInterface _targetCharacter = null;
        
        // The buff's own character is used directly, and any other ID is looked up across all
        // groups.
        if (_targetID == this.mBufferID)
        {
            _targetCharacter = this.mBufferRef;
        }
        else
        {
            _targetCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(_targetID);
        }

        if (_targetCharacter == null)
        {
            return;
        }

        // Characters that are not AvailableTarget get no effect.
        if(!_targetCharacter.AvailableTarget)
        {
            return;
        }

        EffectInstanceController skillEffect = null;

        // 尝试复制上一次复用技能的特效
        skillEffect = DynamicEffectManager.Instance.GetUsedEffect(_targetCharacter.mCharacterRootGameObjectRef);

        // 是否需要改变该特效
        bool _changeEffectFlag = false;

        // 如果不存在选择返回或者上一次缓存的技能特效名称不同了 则重置获取特效
        if (null != skillEffect)
        {
            // 如果不一样则取出一个新的特效对象：
            if (skillEffect.name != _effectName)
            {
                // The last used effect on the target's root is reused only when its name matches
                // the requested one. A different name or no earlier effect forces a new one.
                _changeEffectFlag = true;
            }
        }
        else
        {
            _changeEffectFlag = true;
        }

        if (_changeEffectFlag)
        {
            // A newly fetched effect is bound to the target's root object for position tracking. A
            // reused effect keeps its existing binding.
            skillEffect = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);

            // 绑定到某个角色的Transfrom节点（位移变化的暂时不绑定）
            skillEffect.SetBindObjPos(_targetCharacter.mCharacterRootGameObjectRef);
        }

        // 初始化相关参数
        _effectTimeLenght = (_effectTimeLenght <= 0.0f) ? 1.0f : _effectTimeLenght;

        // This position is only a fallback. It is overwritten below once the dummy's position and
        // rotation have been resolved.
        skillEffect.gameObject.transform.position = _errorPosition;
        skillEffect.transform.localScale = Vector3.one * _scaleFactor;
        skillEffect.transform.eulerAngles = Vector3.zero;

        // 播放特效
        skillEffect.gameObject.SetActive(true);

        uint _uniqueID = skillEffect.PlayEffectOnce(_effectTimeLenght);

        // The returned ID joins the immediate-discard list unless keepAlive is set, in the same
        // way as in PlayEffectOnce.
        if (!keepAlive)
        {
            AutoDestoryDiscardEffectWithBuffObjectList.Add(_uniqueID);
        }

        Vector3 _dummyPosition   = Vector3.zero;
        Vector3 _dummyRotation   = Vector3.zero;

        // 获得Dummy的Position和Euler
        _targetCharacter.GetDummyPositionAndEuler(_dummyName, _offset, _isGound, ref _dummyPosition, ref _dummyRotation);

        // 设置特效的位置和Dummy对齐
        skillEffect.transform.position = _dummyPosition;
        skillEffect.transform.eulerAngles = _dummyRotation;

        // Without the stick flag, the effect stays where it was placed and does not follow the
        // dummy.
        if (_stickFlag == false) 
        {
            return;
        }

        // The follow component is added once and then reused, because the same effect object can
        // come back from GetUsedEffect.
        ObjectAutoStickCharacterDummy _autoStickComp = skillEffect.GetComponent<ObjectAutoStickCharacterDummy>();
        if (_autoStickComp == null)
        {
            _autoStickComp = skillEffect.gameObject.AddComponent<ObjectAutoStickCharacterDummy>();
        }
        // 开启自动绑定Dummy节点逻辑
        _autoStickComp.StartAction(_targetID, _dummyName, _offset, _isGound);
    }

    /// <summary>
    /// 设置直线特效的坐标位置
    /// </summary>
    public void SetLineEffectPosition(GameObject _lineEffect, Vector3 _StartPosition, Vector3 _EndPosition)
    {
        // Endpoints can be moved only on objects that carry a LineEffectInstanceController and
        // only while the buff runs.
        if(!mBuffIsRunning) 
        {
            return;
        }

        if (_lineEffect == null)
        {
            return;
        }

        LineEffectInstanceController lineEffect = _lineEffect.GetComponent<LineEffectInstanceController>();
        if (lineEffect == null)
        {
            return;
        }

        lineEffect.SetStartPos(_StartPosition);
        lineEffect.SetEndPos(_EndPosition);
    }

    #endregion

    #region 事件回调Handler(其中DA实例消息执行内部事件)

    #region 技能导出事件

    /// <summary>
    /// Event ID = BuffEvent_OnReceiveSkillExportNotification
    /// </summary>
    public void SkillExportEventHandler(int _skillTemplate, Vector3 _hitedPosition, int _exportValue, Vector3 _skillerPosition) 
    {
        // The export data is written into all four FSMs as variables only. No event is sent, so
        // the FSMs must read the values on their own.
        if (SkillExportEvent) 
        {
            // 新版FSM添加想参数定义(旧版本接口->已经修改到技能FSM中了吧)
            SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_OwnerSkillExportedEvent_SkillTemplate_int, _skillTemplate);
            SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_OwnerSkillExportedEvent_ExportValue_int,   _exportValue);
            SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_OwnerSkillExportedEvent_HitedPosition_vec3, _hitedPosition);
            SetBuffFsmParameter(FSM_Buff_Variable_Name.Buff_FsmVarName_OwnerSkillExportedEvent_SkillerPosition_vec3, _skillerPosition);
        }
    }

    #endregion

    #region OnCollisionEnter or OnTriggerEnter 可攻击对象碰撞器

    public void AttackTargetEvent(Collider other, int GlobalAttackObjectUniqueID, GameObject DynamicAttackObjectRef = null)
    {
        if(!mBuffIsRunning) 
        {
            return;
        }

        HitedAgent agent = other.GetComponent<HitedAgent>();
        if (agent == null) 
        {
            return;
        }

    }

    #endregion

    /// <summary>
    /// Buff分期播出Action
    /// </summary>
    /// <param name="BuffActionSlotName">动作名称</param>
    /// <param name="playOnce">播放模式(true:循环播放 false:播放一次)</param>
    public void PlayBuffAction(string BuffActionSlotName, bool playOnce = true) 
    {
        // Playing an action needs a running buff that holds control of the character.
        if(!mBuffIsRunning) 
        {
            return;
        }

        if(!mIsHasBufferControl) 
        {
            return;
        }

        // 第一个Action的时候，冻住上一个控制与参数
        if(IsBuffIsFirstActionFlag)
        {
            // The first action of a run first stops this buff's earlier sequence action, as in
            // AddBuffAction.
            StopBuffActionManual();
            IsBuffIsFirstActionFlag = false;
        }

        // 使用Character角色的动作控制器
        mBufferRef.AnimationModuleAgent.PlayActionFromBuff(BuffActionSlotName, playOnce, UniqueID);
    }

    /// <summary>
    /// Call Dic version API
    /// </summary>
    public void PlayBuffActionDic(string BuffActionSlotName)
    {
        // 第一个Action的时候，冻住上一个控制与参数
        if (IsBuffIsFirstActionFlag)
        {
            StopBuffActionManual();
            IsBuffIsFirstActionFlag = false;
        }

        // This path plays the slot straight on the root Animator through HayAnimatorPlayByFSMHelp.
        // It skips the running and control checks of PlayBuffAction, but the StopBuffActionManual
        // call above still applies its own checks.
        Animator curAnimator = mBufferRef.Root.GetComponent<Animator>();
        HayAnimatorPlayByFSMHelp.AnimatorPlay(mBufferRef.Root, curAnimator, BuffActionSlotName,
            MecanimaControlParameter.MecanimaLayer_BaseIndicator,
            MecanimaControlParameter.MecanimaState_NormalizedTime,
            MecanimaControlParameter.MecanimaState_TransitionDuration,
            false);
    }

    /// <summary>
    /// 手动停止目前正在执行的Buff动作
    ///  1.用于多个Action之间类型一致的播放并且相互独立[动作播放SkillAction类型必定为草稿类，不存在终结类动作]
    /// </summary>
    public void StopBuffActionManual() 
    {
        // A manual stop affects only sequence actions started under this buff's UniqueID, and it
        // requires held control.
        if (!mBuffIsRunning)
        {
            return;
        }

        if (!mIsHasBufferControl)
        {
            return;
        }

        mBufferRef.AnimationModuleAgent.StopSequenceActionManualFromBuff(UniqueID);
    }

    #endregion

    #region 角色位置属性

    /// <summary>
    /// Buff的位置
    /// </summary>
    public Vector3 Position 
    {
        get 
        {
            // A buff whose prefab is missing reports the origin and ignores position writes.
            if (mBuffPrimaryController == null) 
            {
                return Vector3.zero;
            }
            return mBuffPrimaryController.transform.position;
        }
        set 
        {
            if (mBuffPrimaryController != null)
            {
                mBuffPrimaryController.transform.position = value;
            }
        }
    }

    #endregion

    #region Buff Config Interface

    /// <summary>
    /// 绑定到技能
    /// </summary>
	public bool SkillBinding
    {
        // This and the following properties read the config directly, so they throw if it never
        // loaded.
        get { return mBuffControllerContextConfigDataRef.SkillBinding; }
    }

    /// <summary>
    /// 是否需要接收技能导出事件
    /// </summary>
    public bool SkillExportEvent
    {
        get
        {
            return mBuffControllerContextConfigDataRef.NeedReceiveSkillExportEvent;
        }
    }

    /// <summary>
    /// 获得buffer模版ID
    /// </summary>
	public int BuffTemplate
    {
        get { return mBuffTemplateID; }
    }

    /// <summary>
    /// 获得配置参数
    /// </summary>
	public BuffControllerContextConfigData Config
    {
        get { return mBuffControllerContextConfigDataRef; }
    }

    /// <summary>
    /// 取得Buff状态
    /// </summary>
    public bool Running
    {
        get { return mBuffIsRunning; }
    }

    /// <summary>
    /// Skill管理的Buff已完成
    /// </summary>
    public void OwnedSkillFinished() 
    {
        // The owner ID is cleared after the event. Stop then skips its skill callback, and
        // GetBindingSkillData* return their fallbacks.
        SendBuffFsmEvent(FSM_Buff_Event_Name.BuffEvent_OwnedSkill_Finished);
        OwnerSkillUniqueID = int.MinValue;
    }

    /// <summary>
    /// 绑定到技能
    /// </summary>
    private void BindingToSkill(int skillUniqueID) 
    {
        // A skill that no longer exists is ignored, and the buff runs unbound.
        SkillControllerContext skillControllerContextInstance = SkillControllerContextManager.Instance.GetSkillControllerContext(skillUniqueID);
        if(skillControllerContextInstance != null) 
        {
            skillControllerContextInstance.AddOwnedBuff(UniqueID);
        }
    }

    public GameObject MainController
    {
        get { return mBuffPrimaryController; }
    }

    public int UniqueID
    {
        get { return mUniqueBuffControllerContextID; }
    }

    #endregion

    #region FSM Helper

    private void SetBuffFsmParameter(string _FsmParaName, int _Paramter) 
    {
        // Every overload sends one named value to all four FSMs. A variable that exists in only
        // some FSMs is still written wherever it is found.
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, float _Paramter) 
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, bool _Paramter) 
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, string _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, Vector2 _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    public void SetBuffFsmParameter(string _FsmParaName, Vector3 _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, Color _Paramter)
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, Quaternion _Paramter)
    { 
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, GameObject _Paramter)
    { 
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, Material _Paramter) 
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, Texture _Paramter) 
    {
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, Rect _Paramter)
    { 
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SetBuffFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    { 
        PMHelper.SetFsmParamter(mFsmMainControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmActionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmCharacterPositionControllerRef, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(mFsmSpecialEventHandlerRef, _FsmParaName, _Paramter);
    }

    private void SendBuffFsmEvent(string _eventName)
    {
        // Events reach the FSMs in a fixed order: main, action, position, then special event
        // handler.
        PMHelper.SendEvent(mFsmMainControllerRef,               _eventName);
        PMHelper.SendEvent(mFsmActionControllerRef,             _eventName);
        PMHelper.SendEvent(mFsmCharacterPositionControllerRef,  _eventName);
        PMHelper.SendEvent(mFsmSpecialEventHandlerRef,          _eventName);
    }

    /// <summary>
    /// 重置默认数据到fsm
    /// </summary>
    private void ResetBackupDataToBuffController() 
    {
        // The restore uses the static snapshot for this template, if one exists. Each index
        // matches one FSM (0 main, 1 action, 2 position, 3 special), and a pooled instance starts
        // each run from those saved values.
        if (mBuffControllerContextDataBackupDict.ContainsKey(this.mBuffTemplateIDString) == false) 
        {
            return;
        }

        BuffControllerDataBackup backup = mBuffControllerContextDataBackupDict[mBuffTemplateIDString];
        PlayMakerFSM tempController     = mFsmMainControllerRef;
        if (null != tempController) 
        {
            // A null slot means that FSM had no variables of that type when the snapshot was
            // taken, so there is nothing to restore.
            if (backup.BuffController_BoolVariables[0] != null) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_BoolVariables[0]);
            }
            if (backup.BuffController_IntVariables[0] != null) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_IntVariables[0]);
            }
            if (null != backup.BuffController_FloatVariables[0]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_FloatVariables[0]);
            }
            if (null != backup.BuffController_ColorVariables[0]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_ColorVariables[0]);
            }
            if (null != backup.BuffController_Vector2Variables[0]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector2Variables[0]);
            }
            if (null != backup.BuffController_Vector3Variables[0]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector3Variables[0]);
            }
        }

        // Slot 1 holds the action controller's variables, in the same order as the main
        // controller.
        tempController = mFsmActionControllerRef;
        if(null != tempController) 
        {
            if (null != backup.BuffController_BoolVariables[1]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_BoolVariables[1]);
            }
            if (null != backup.BuffController_IntVariables[1]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_IntVariables[1]);
            }
            if (null != backup.BuffController_FloatVariables[1]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_FloatVariables[1]);
            }
            if (null != backup.BuffController_ColorVariables[1]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_ColorVariables[1]);
            }
            if (null != backup.BuffController_Vector2Variables[1]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector2Variables[1]);
            }
            if (null != backup.BuffController_Vector3Variables[1]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector3Variables[1]);
            }
        }

        // Slot 2 belongs to the position controller.
        tempController = mFsmCharacterPositionControllerRef;
        if(null != tempController) 
        {
            if (null != backup.BuffController_BoolVariables[2]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_BoolVariables[2]);
            }
            if (null != backup.BuffController_IntVariables[2]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_IntVariables[2]);
            }
            if (null != backup.BuffController_FloatVariables[2]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_FloatVariables[2]);
            }
            if (null != backup.BuffController_ColorVariables[2]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_ColorVariables[2]);
            }
            if (null != backup.BuffController_Vector2Variables[2]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector2Variables[2]);
            }
            if (null != backup.BuffController_Vector3Variables[2]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector3Variables[2]);
            }
        }

        // Slot 3 belongs to the special event handler.
        tempController = mFsmSpecialEventHandlerRef;
        if(null != tempController) 
        {
            if (null != backup.BuffController_BoolVariables[3]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_BoolVariables[3]);
            }
            if (null != backup.BuffController_IntVariables[3]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_IntVariables[3]);
            }
            if (null != backup.BuffController_FloatVariables[3]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_FloatVariables[3]);
            }
            if (null != backup.BuffController_ColorVariables[3]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_ColorVariables[3]);
            }
            if (null != backup.BuffController_Vector2Variables[3]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector2Variables[3]);
            }
            if (null != backup.BuffController_Vector3Variables[3]) 
            {
                ParseDataHelper.ResetFsmValue(tempController, backup.BuffController_Vector3Variables[3]);
            }
        }
    }

    /// <summary>
    /// 初始化备份数据
    /// </summary>
    private void BackupBuffControllerInitData() 
    {
        // Only the first instance initialised for a template takes the snapshot. Later instances
        // and clones reuse it, so it reflects the prefab's values after the user-defined
        // parameters were applied.
        if(mBuffControllerContextDataBackupDict.ContainsKey(this.mBuffTemplateIDString)) 
        {
            return;
        }

        BuffControllerDataBackup backup = new BuffControllerDataBackup();
        // The backup is stored before it is filled, so a template is recorded even when all four
        // FSM references are null.
        mBuffControllerContextDataBackupDict.Add(this.mBuffTemplateIDString, backup);

        PlayMakerFSM tempController = mFsmMainControllerRef;
        if(null != tempController) 
        {
            // Empty arrays are not copied, which leaves the slot null.
            // ResetBackupDataToBuffController then skips it.
            FsmBool[] boolVariables = tempController.FsmVariables.BoolVariables;
            if(boolVariables.Length > 0) 
            {
                backup.BuffController_BoolVariables[0] = ParseDataHelper.CopyFsmData(boolVariables);
            }
            FsmInt[] intVariables = tempController.FsmVariables.IntVariables;
            if(intVariables.Length > 0) 
            {
                backup.BuffController_IntVariables[0] = ParseDataHelper.CopyFsmData(intVariables);
            }
            FsmFloat[] floatVariables = tempController.FsmVariables.FloatVariables;
            if(floatVariables.Length > 0) 
            {
                backup.BuffController_FloatVariables[0] = ParseDataHelper.CopyFsmData(floatVariables);
            }
            FsmColor[] colorVariables = tempController.FsmVariables.ColorVariables;
            if(colorVariables.Length > 0) 
            {
                backup.BuffController_ColorVariables[0] = ParseDataHelper.CopyFsmData(colorVariables);
            }
            FsmVector2[] vector2Variables = tempController.FsmVariables.Vector2Variables;
            if(vector2Variables.Length > 0) 
            {
                backup.BuffController_Vector2Variables[0] = ParseDataHelper.CopyFsmData(vector2Variables);
            }
            FsmVector3[] vector3Variables = tempController.FsmVariables.Vector3Variables;
            if(vector3Variables.Length > 0) 
            {
                backup.BuffController_Vector3Variables[0] = ParseDataHelper.CopyFsmData(vector3Variables);
            }
        }

        // The action controller's variables go into slot 1 of every type array.
        tempController = mFsmActionControllerRef;
        if(null != tempController) 
        {
            FsmBool[] boolVariables = tempController.FsmVariables.BoolVariables;
            if(boolVariables.Length > 0) 
            {
                backup.BuffController_BoolVariables[1] = ParseDataHelper.CopyFsmData(boolVariables);
            }
            FsmInt[] intVariables = tempController.FsmVariables.IntVariables;
            if(intVariables.Length > 0) 
            {
                backup.BuffController_IntVariables[1] = ParseDataHelper.CopyFsmData(intVariables);
            }
            FsmFloat[] floatVariables = tempController.FsmVariables.FloatVariables;
            if(floatVariables.Length > 0) 
            {
                backup.BuffController_FloatVariables[1] = ParseDataHelper.CopyFsmData(floatVariables);
            }
            FsmColor[] colorVariables = tempController.FsmVariables.ColorVariables;
            if(colorVariables.Length > 0) 
            {
                backup.BuffController_ColorVariables[1] = ParseDataHelper.CopyFsmData(colorVariables);
            }
            FsmVector2[] vector2Variables = tempController.FsmVariables.Vector2Variables;
            if(vector2Variables.Length > 0) 
            {
                backup.BuffController_Vector2Variables[1] = ParseDataHelper.CopyFsmData(vector2Variables);
            }
            FsmVector3[] vector3Variables = tempController.FsmVariables.Vector3Variables;
            if(vector3Variables.Length > 0) 
            {
                backup.BuffController_Vector3Variables[1] = ParseDataHelper.CopyFsmData(vector3Variables);
            }
        }

        // The position controller's variables go into slot 2.
        tempController = mFsmCharacterPositionControllerRef;
        if(null != tempController) 
        {
            FsmBool[] boolVariables = tempController.FsmVariables.BoolVariables;
            if(boolVariables.Length > 0) 
            {
                backup.BuffController_BoolVariables[2] = ParseDataHelper.CopyFsmData(boolVariables);
            }
            FsmInt[] intVariables = tempController.FsmVariables.IntVariables;
            if(intVariables.Length > 0) 
            {
                backup.BuffController_IntVariables[2] = ParseDataHelper.CopyFsmData(intVariables);
            }
            FsmFloat[] floatVariables = tempController.FsmVariables.FloatVariables;
            if(floatVariables.Length > 0) 
            {
                backup.BuffController_FloatVariables[2] = ParseDataHelper.CopyFsmData(floatVariables);
            }
            FsmColor[] colorVariables = tempController.FsmVariables.ColorVariables;
            if(colorVariables.Length > 0) 
            {
                backup.BuffController_ColorVariables[2] = ParseDataHelper.CopyFsmData(colorVariables);
            }
            FsmVector2[] vector2Variables = tempController.FsmVariables.Vector2Variables;
            if(vector2Variables.Length > 0) 
            {
                backup.BuffController_Vector2Variables[2] = ParseDataHelper.CopyFsmData(vector2Variables);
            }
            FsmVector3[] vector3Variables = tempController.FsmVariables.Vector3Variables;
            if (vector3Variables.Length > 0) 
            {
                backup.BuffController_Vector3Variables[2] = ParseDataHelper.CopyFsmData(vector3Variables);
            }
        }

        // The special event handler's variables go into slot 3, which completes the four-way
        // mapping.
        tempController = mFsmSpecialEventHandlerRef;
        if(null != tempController) 
        {
            FsmBool[] boolVariables = tempController.FsmVariables.BoolVariables;
            if(boolVariables.Length > 0) 
            {
                backup.BuffController_BoolVariables[3] = ParseDataHelper.CopyFsmData(boolVariables);
            }
            FsmInt[] intVariables = tempController.FsmVariables.IntVariables;
            if(intVariables.Length > 0) 
            {
                backup.BuffController_IntVariables[3] = ParseDataHelper.CopyFsmData(intVariables);
            }
            FsmFloat[] floatVariables = tempController.FsmVariables.FloatVariables;
            if(floatVariables.Length > 0) 
            {
                backup.BuffController_FloatVariables[3] = ParseDataHelper.CopyFsmData(floatVariables);
            }
            FsmColor[] colorVariables = tempController.FsmVariables.ColorVariables;
            if(colorVariables.Length > 0) 
            {
                backup.BuffController_ColorVariables[3] = ParseDataHelper.CopyFsmData(colorVariables);
            }
            FsmVector2[] vector2Variables = tempController.FsmVariables.Vector2Variables;
            if(vector2Variables.Length > 0) 
            {
                backup.BuffController_Vector2Variables[3] = ParseDataHelper.CopyFsmData(vector2Variables);
            }
            FsmVector3[] vector3Variables = tempController.FsmVariables.Vector3Variables;
            if (vector3Variables.Length > 0) 
            {
                backup.BuffController_Vector3Variables[3] = ParseDataHelper.CopyFsmData(vector3Variables);
            }
        }
    }

    #endregion
}
