/*
 * Binds one character to a pair of pooled PlayMaker FSM objects: a main dispatcher and a
 * per-template AI controller, with the controller parented under the dispatcher. InitObject loads
 * the config, or shares it with a clone source, takes both objects from the pool and enables their
 * components. It then writes the config's user parameters into the controller FSM and, once per
 * template ID, snapshots the controller's initial variables in a static dictionary. BindCharacter
 * resets per-binding state, restores that snapshot and activates the objects; UnbindCharacter and
 * Destroy undo this in stages. The AI_ methods pair an empty virtual hook, which subclasses
 * override, with a fixed event sent to one of the two FSMs, while SetMainState mirrors the
 * dispatcher's state into the controller's AIMainState variable.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using Object = UnityEngine.Object;

public class AIContextExecutorBasic : iManagedObjectInterface
{
    /// <summary>
    /// Dispatcher object taken from the pool under MainDispatcherName. After InitObject it is the
    /// parent of the controller object, so toggling its active flag hides or shows both.
    /// </summary>
    private GameObject AIMainDispatcherObject = null;
    /// <summary>
    /// Controller object taken from the pool by the config's controller name; it stays null if
    /// InitObject stops early.
    /// </summary>
    private GameObject AIControllerObject = null;
    
    /// <summary>
    /// Cached by GetAIControllerFsm. Every event send and parameter write goes through these two
    /// fields, so those calls only reach an FSM after InitObject has run to that point.
    /// </summary>
    private PlayMakerFSM AIMainDispatcherFsm = null;
    private PlayMakerFSM AIControllerFsm = null;
    
    /// <summary>
    /// Set by BindCharacter and cleared by UnbindCharacter. AI_STBY_TIMER_AUTOPROCESS and
    /// AI_READYMOVE_FL dereference Host directly, so they require a bound character.
    /// </summary>
    private iCharacterControllerBaseInterface mBindCharacterInstance = null;
    /// <summary>
    /// Holds the error ID while unbound, both before the first BindCharacter and after
    /// UnbindCharacter.
    /// </summary>
    private ulong mBindCharacterID = cCharacterManager.ErrorUniqueCharacterID;

    /*** 额外帮助组件, 用于同步AIController状态机内状态 */
    private AIMainDispatcherHelper Helper = null;
    
    /// <summary>
    /// Looked up by template string in InitObject, or shared by reference with the clone source;
    /// set to null in Destroy.
    /// </summary>
    private AIContextConfigData mAIContextConfig = null;
    /// <summary>
    /// Key into the static backup dictionary. It keeps ErrorAITemplateID when InitObject returns
    /// before a config is found.
    /// </summary>
    private int mAITemplateID = AIContextManager.ErrorAITemplateID;
    private string mAITemplateIDStr = string.Empty;
    /// <summary>
    /// When this is empty, InitObject returns before fetching any pooled object.
    /// </summary>
    private string mAIControllerName = string.Empty;
    /// <summary> 绑定对象是否处于激活状态，即是否需要更新AIController </summary>
    private bool IsActivedState = true;   
    
    /// <summary>
    /// Resource types passed to GameObjectPoolManager.GetObject together with the matching names.
    /// </summary>
    public static readonly ResType AIControllerType = ResType.T_Inner_AIController;
    public static readonly ResType MainDispatcherType = ResType.T_Inner_AIMainDispatcher;
    
    public static readonly string MainDispatcherName = "AIMainDispatcher";
    /// <summary>
    /// Name of the int variable in the controller FSM that SetMainState writes the current
    /// dispatcher state into.
    /// </summary>
    public static readonly string AIControllerMainStateKey = "AIMainState";
    public static readonly string MainDispatcherFsmName = "MainDispatcher";

    /// <summary> 进入Stby状态的时间戳 </summary>
    protected float STBY_Enter_Time = float.MinValue;

    /// <summary> AI实体对象当前状态 </summary>
    protected AIMainDispatcherDefine.MainDispatcherMainState mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
    /// <summary> AI实体对象上一次状态 </summary>
    protected AIMainDispatcherDefine.MainDispatcherMainState mPreActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
    
    /// <summary> 上心跳周期内，被攻击的友方单位ID </summary>
    protected ulong mHitedFriendID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary> 上心跳周期内，伤害来源自身ID </summary>
    protected ulong mHitHostAttackerID = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary> 上心跳周期内，伤害来源玩家ID </summary>
    protected ulong mHitLocalPlayerAttackerID = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary> 上心跳周期内，伤害来源队友ID </summary>
    protected ulong mHitFriendAttackerID = cCharacterManager.ErrorUniqueCharacterID;


    /// <summary>
    /// Read-only views. The clone branch of InitObject copies another executor's template data
    /// through them.
    /// </summary>
    public AIContextConfigData Config {get { return mAIContextConfig; } }
    public string ControllerName {get { return mAIControllerName; } }
    public string AITemplateIDStr { get { return  mAITemplateIDStr;} }
    public int AITemplateID { get { return mAITemplateID; } }
    /// <summary>
    /// Read by the AI_Enter_ methods to choose which dispatcher event, if any, to send.
    /// </summary>
    public AIMainDispatcherDefine.MainDispatcherMainState STATE { get { return mActivedState; } }

    public GameObject MainDispatcher { get { return AIMainDispatcherObject; } }
    public GameObject AIController { get { return AIControllerObject; } }
    
    /// <summary>
    /// Setting these directly skips the state and hit-ID resets that BindCharacter performs.
    /// </summary>
    public ulong UniqueID { get { return mBindCharacterID; } set { mBindCharacterID = value; } }
    public iCharacterControllerBaseInterface Host { get { return mBindCharacterInstance; } set { mBindCharacterInstance = value; } }

    /// <summary> AI命令接口, 播放动作命令 </summary>
    /// <param name="_actionName">动作名</param>
    /// <param name="targetPosition">目标坐标</param>
    public virtual void AICommand_PlaySpecialAction(String _actionName, Vector3 targetPosition)
    {
        
    }
    
    /// <summary> AI命令接口, 原地释放技能命令 </summary>
    /// <param name="SkillTemplateID">技能模板ID</param>
    public virtual void AICommand_ExecSkillLocal(int SkillTemplateID)
    {
        
    }
    
    /// <summary> AI命令接口, 指向坐标释放技能命令 </summary>
    /// <param name="SkillTemplateID">技能模板ID</param>
    /// <param name="Position">指向坐标</param>
    public virtual void AICommand_ExecSkillPosition(int SkillTemplateID, Vector3 Position)
    {
        
    }
    
    /// <summary> AI命令接口, 指向角色释放技能命令 </summary>
    /// <param name="SkillTemplateID">技能模板ID</param>
    /// <param name="targetIDStr">目标角色ID</param>
    public virtual void AICommand_ExecSkillCharacter(int SkillTemplateID, String targetIDStr)
    {
        
    }

    /// <summary> AI命令接口, 移动释放技能命令 </summary>
    /// <param name="SkillTemplateID">技能模板ID</param>
    /// <param name="Position">施放坐标</param>
    public virtual void AICommand_ExecMoveSkill(int SkillTemplateID, Vector3 Position)
    {
        
    }
    
    /// <summary> AI命令接口, 移动到指定坐标命令 </summary>
    /// <param name="Position">目标坐标</param>
    public virtual void AICommand_Move(Vector3 Position)
    {
        
    }

    /// <summary> AI命令接口, 施加指定模板Id的BUFF命令 </summary>
    /// <param name="buffTemplateID">模板Id</param>
    /// <param name="targetIDStr">BUFF施加对象</param>
    public virtual void AICommand_DirectAttachBuff(int buffTemplateID, string targetIDStr)
    {
        
    }
    
    /// <summary> AI命令接口, 对自己施加指定模板Id的BUFF命令 </summary>
    /// <param name="buffTemplateID">模板Id</param>
    public virtual void AICommand_DirectAttachBuffSelf(int buffTemplateID)
    {
        
    }
    
    /// <summary> 外部可覆盖执行器,可以改变ai命令的加载 </summary>
    public virtual void ExecAICommand()
    {
        
    }

    /// <summary> 每次重新激活时执行, 用于重置一切表兼逻辑状态 </summary>
    public virtual void Actived()
    {
        
    }
    
    /// <summary> 每次反激活时执行 </summary>
    public virtual void Deactived()
    {
        
    }
    
    /// <summary> 初始化时触发, 此回调之后就可以接收ai命令 </summary>
    public virtual void INIT()
    {
        
    }

    /// <summary> 进入静默状态时触发 </summary>
    public virtual void STBY_Enter()
    {
        
    }
    
    /// <summary> 静默状态下帧循环时触发 </summary>
    public virtual void STBY_FL()
    {
        
    }
    
    /// <summary> 静默状态下心跳时触发 </summary>
    public virtual void STBY_TIMER()
    {
        
    }
    
    /// <summary> 静默状态下心跳时触发, AI无命令处理 </summary>
    public virtual void STBY_TIMER_AUTOPROCESS_NPC()
    {
        
    }
    
    /// <summary> 静默状态下心跳时触发, AI无命令处理 </summary>
    public virtual void STBY_TIMER_AUTOPROCESS_FRIEND()
    {
        
    }

    /// <summary> 退出静默状态时触发 </summary>
    public virtual void STBY_Exit()
    {
        
    }

    /// <summary> 进入REACH状态下 </summary>
    public virtual void REACH_Enter()
    {
        
    }
    
    /// <summary> 进入REACH状态下帧循环时触发 </summary>
    public virtual void REACH_FL()
    {
        
    }

    /// <summary> 退出REACH状态时触发 </summary>
    public virtual void REACH_Exit()
    {
        
    }

    /// <summary> 进入MOVE状态下 </summary>
    public virtual void MOVE_Enter()
    {
        
    }
    
    /// <summary> 进入MOVE状态下帧循环时触发 </summary>
    public virtual void MOVE_FL()
    {
        
    }
    
    /// <summary> 进入MOVE状态下心跳时触发 </summary>
    public virtual void MOVE_TIMER()
    {
        
    }

    /// <summary> 退出MOVE状态时触发 </summary>
    public virtual void MOVE_Exit()
    {
        
    }

    /// <summary> 进入MOVESKILL状态下 </summary>
    public virtual void MOVESKILL_Enter()
    {
        
    }
    
    /// <summary> 进入MOVESKILL状态下帧循环时触发 </summary>
    public virtual void MOVESKILL_FL()
    {
        
    }

    /// <summary> 退出MOVESKILL状态时触发 </summary>
    public virtual void MOVESKILL_Exit()
    {
        
    }

    /// <summary> 进入SKILL状态下 </summary>
    public virtual void SKILL_Enter()
    {
        
    }
    
    /// <summary> 进入SKILL状态下帧循环时触发 </summary>
    public virtual void SKILL_FL()
    {
        
    }

    /// <summary> 退出SKILL状态时触发 </summary>
    public virtual void SKILL_Exit()
    {
        
    }

    /// <summary> 进入EXCEPTION状态下 </summary>
    public virtual void EXCEPTION_Enter()
    {
        
    }
    
    /// <summary> 进入EXCEPTION状态下帧循环时触发 </summary>
    public virtual void EXCEPTION_FL()
    {
        
    }

    /// <summary> 退出EXCEPTION状态时触发 </summary>
    public virtual void EXCEPTION_Exit()
    {
        
    }

    /// <summary> 自身角色被攻击时触发 </summary>
    /// <param name="attackerID">攻击来源的角色ID</param>
    public virtual void HostHited(ulong attackerID)
    {
        
    }
    
    /// <summary> 玩家角色被攻击时触发 </summary>
    /// <param name="attackerID">攻击来源角色ID</param>
    public virtual void LocalPlayerHited(ulong attackerID)
    {
        
    }
    
    /// <summary> 队友角色被攻击时触发 </summary>
    /// <param name="_friendID">队友ID</param>
    /// <param name="attackerID">攻击来源的角色ID</param>
    public virtual void FriendHited(ulong _friendID, ulong attackerID)
    {
        
    }

    /// <summary> 从外部获得AIController资源 </summary>
    private void GetAIControllerFsm()
    {
        // Helper is dereferenced on the next line without a check, so a dispatcher object lacking
        // AIMainDispatcherHelper throws NullReferenceException here.
        AIMainDispatcherFsm = AIMainDispatcherObject.GetComponent<PlayMakerFSM>();
        AIControllerFsm = AIControllerObject.GetComponent<PlayMakerFSM>();
        Helper = AIMainDispatcherObject.GetComponent<AIMainDispatcherHelper>();
        // Gives the helper a reference back to this executor.
        Helper.BindContext = this;

        // Each of the three components is switched on only when it is off, so all three end up
        // enabled whatever state the pooled object arrived in.
        if (!Helper.enabled)
        {
            Helper.enabled = true;
        }
        
        if (!AIMainDispatcherFsm.enabled)
        {
            AIMainDispatcherFsm.enabled = true;
        }

        if (!AIControllerFsm.enabled)
        {
            AIControllerFsm.enabled = true;
        }
    }
    
    /// <summary> 从配置信息中初始化AIcontroller中用户设置的参数 </summary>
    private void InitUserDefineData()
    {
        // An empty parameter list returns with nothing written to the controller FSM.
        if (mAIContextConfig.GetUserDefineData().Count == 0)
        {
            return;
        }

        List<CustomConfigDataEntry> customDatas = mAIContextConfig.GetUserDefineData();
        for (int dataIndex = 0; dataIndex < customDatas.Count; dataIndex++)
        {
            CustomConfigDataEntry currentOne = customDatas[dataIndex];
            // Each boxed value is cast by its declared type, and the cast picks the matching
            // SetAIControllerFsmParameter overload. A value cast throws InvalidCastException when
            // the runtime type differs, while STRING uses "as" and passes null instead. Types
            // without a case are skipped.
            switch (currentOne.ParamType)
            {
                case CustomConfigDataEntry.UserParamTypes.INT:
                    this.SetAIControllerFsmParameter(currentOne.ParamName, (int) currentOne.Paramter);
                    break;
                case CustomConfigDataEntry.UserParamTypes.FLOAT:
                    this.SetAIControllerFsmParameter(currentOne.ParamName, (float) currentOne.Paramter);
                    break;
                case CustomConfigDataEntry.UserParamTypes.BOOLEAN:
                    this.SetAIControllerFsmParameter(currentOne.ParamName, (bool) currentOne.Paramter);
                    break;
                case CustomConfigDataEntry.UserParamTypes.STRING:
                    this.SetAIControllerFsmParameter(currentOne.ParamName, currentOne.Paramter as string);
                    break;
                case CustomConfigDataEntry.UserParamTypes.VECTOR2:
                    this.SetAIControllerFsmParameter(currentOne.ParamName, (Vector2) currentOne.Paramter);
                    break;
                case CustomConfigDataEntry.UserParamTypes.VECTOR3:
                    this.SetAIControllerFsmParameter(currentOne.ParamName, (Vector3) currentOne.Paramter);
                    break;
            }
        }
    }
    
    /// <summary> 向AI控制器的主调度器发送事件 </summary>
    /// <param name="_eventName">事件名，定义在AIMainDispatcherDefine中</param>
    public void SendMainDispatcherFsmEvent(string _eventName)
    {
        // Both senders target the cached FSM fields, so they reach an FSM only after
        // GetAIControllerFsm has filled them.
        PMHelper.SendEvent(AIMainDispatcherFsm, _eventName);
    }
    
    /// <summary> 向AI控制器的主逻辑控制器发送事件 </summary>
    /// <param name="_eventName">事件名，定义在SkillGlobalDefine中</param>
    public void SendAIControllerFsmEvent(string _eventName)
    {
        PMHelper.SendEvent(AIControllerFsm, _eventName);
    }
    

    /// <summary> 设置AI控制器中主逻辑控制器中的参数 </summary>
    public void SetAIControllerFsmParameter(string _FsmParaName, int _Paramter)
    {
        // One overload per FSM variable kind, each forwarding to PMHelper.SetFsmParamter on the
        // controller FSM. The overload is chosen by the argument's static type.
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, float _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, bool _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, string _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Vector2 _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Vector3 _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Color _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Quaternion _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, GameObject _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Material _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Texture _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    public void SetAIControllerFsmParameter(string _FsmParaName, Rect _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }

    /// <summary>
    /// Catch-all for any UnityEngine.Object. GameObject, Material and Texture arguments bind to
    /// their own, more specific overloads instead.
    /// </summary>
    public void SetAIControllerFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        PMHelper.SetFsmParamter(AIControllerFsm, _FsmParaName, _Paramter);
    }
    
    /// <summary>
    /// Maps the raw state number sent by the dispatcher FSM onto the enum. Any value not listed
    /// becomes FsmState_STATE_UNKOWN.
    /// </summary>
    public void SetMainState(int _stateIndicator)
    {
        // Converts the number back through an explicit case per state. For example, passing
        // (int)FsmState_STATE_MOVE stores FsmState_STATE_MOVE, while a number matching none of the
        // listed members stores FsmState_STATE_UNKOWN.
        switch (_stateIndicator)
        {
            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_STBY:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_STBY;
                break;
            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_MOVE:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_MOVE;
                break;

            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_MOVESKILL:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_MOVESKILL;
                break;

            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_READYMOVE:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_READYMOVE;
                break;

            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_REACH:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_REACH;
                break;

            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_SKILL:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_SKILL;
                break;
            
            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_EXCEPTION:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_EXCEPTION;
                break;

            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVE:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVE;
                break;
            
            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVESKILL:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVESKILL;
                break;
            
            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_SKILL:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_SKILL;
                break;
            
            case (int)AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_INIT:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_INIT;
                break;

            default:
                mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
                break;
        }

        // Mirrors the result into the controller FSM's AIMainState int on every call, including
        // when the state is unknown, so the controller always sees the dispatcher's latest state.
        SetAIControllerFsmParameter(AIControllerMainStateKey, (int) mActivedState);
    }
    #region AI交互接口,状态枚举锁使用
    /// <summary>
    /// AI交互数据,角色受击
    /// </summary>
    public void AIEventHostHited(ulong attackerID)
    {
        // The attacker is stored before the hook runs, so an override and the controller's
        // reaction to event index 76 both see the current attacker.
        mHitHostAttackerID = attackerID;
        HostHited(attackerID);
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[76]);
    }
    
    /// <summary>
    /// AI交互数据,玩家角色受击
    /// </summary>
    public void AIEventLocalPlayerHited(ulong attackerID)
    {
        mHitLocalPlayerAttackerID = attackerID;
        LocalPlayerHited(attackerID);
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[75]);
    }
    
    /// <summary>
    /// AI交互数据,Firend角色受击
    /// </summary>
    public void AIEventFriendHited(ulong _friendID, ulong attackerID)
    {
        // The friend ID and the attacker ID are both stored before the hook runs and before event
        // index 77 is sent.
        mHitedFriendID = _friendID;
        mHitFriendAttackerID = attackerID;
        FriendHited(_friendID, attackerID);
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[77]);
    }
    #endregion
    #region AI更新,激活和反激活方法
    /// <summary>
    /// AI更新方法
    /// </summary>
    public void AIUpdate()
    {
    }
    /// <summary>
    /// AI更新方法
    /// </summary>
    public void AILateUpdate()
    {
        // Commands are executed once per late update. AIUpdate does nothing in this class.
        ExecAICommand();
    }
    /// <summary>
    /// AI激活方法
    /// </summary>
    public void AIActived()
    {
        // Repeated calls do nothing. IsActivedState starts true and BindCharacter sets it to true,
        // so this only has an effect after AIDeactived.
        if (IsActivedState)
        {
            return;
        }
        
        // Only the dispatcher is reactivated; the controller is its child and follows it in the
        // hierarchy.
        if (AIMainDispatcherObject != null && !AIMainDispatcherObject.activeSelf)
        {
            AIMainDispatcherObject.SetActive(true);
        }

        // Helper is null when InitObject stopped before GetAIControllerFsm.
        if (Helper != null)
        {
            Helper.Actived();
        }
        
        IsActivedState = true;
    }
    /// <summary>
    /// AI反激活方法
    /// </summary>
    public void AIDeactived()
    {
        if (!IsActivedState)
        {
            return;
        }
        // The helper is told before the object is hidden, while it is still active, which is the
        // reverse of the order used in AIActived.
        if (Helper != null)
        {
            Helper.Deactived();
        }
        if (AIMainDispatcherObject != null && AIMainDispatcherObject.activeSelf)
        {
            AIMainDispatcherObject.SetActive(false);
        }

        IsActivedState = false;
    }
    #endregion
    
    #region 绑定Fsm方法
    /// <summary>
    /// INIT事件绑定
    /// </summary>
    public void AI_INIT()
    {
        // The hook runs first, so whatever an override prepares is in place before the controller
        // FSM receives event index 78.
        INIT();
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[78]);
    }
    /// <summary>
    /// 绑定进入Standby状态事件
    /// </summary>
    public void AI_STBY_Enter()
    {
        // STBY_Enter_Time records when standby began, starting from float.MinValue before the
        // first entry, so subclasses can measure time spent in standby.
        STBY_Enter_Time = Time.time;

        STBY_Enter();
        
        // The helper is notified after the subclass hook, and Helper must be non-null here.
        Helper.STBY_Enter();
    }
    /// <summary>
    /// 绑定Standby状态下帧循环事件
    /// </summary>
    public void AI_STBY_FL()
    {
        // Every frame-loop method follows this pattern: run the hook, then send the controller FSM
        // a fixed event; for standby that is index 67.
        STBY_FL();
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[67]);
    }
    /// <summary>
    /// 绑定Standby状态下事件
    /// </summary>
    public void AI_STBY_TIMER()
    {
        STBY_TIMER();
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[74]);
    }
    /// <summary>
    /// 绑定Standby状态下心跳事件
    /// </summary>
    public void AI_STBY_TIMER_AUTOPROCESS()
    {
        // Host.Friend chooses between the friend hook and the NPC hook. Neither path sends an FSM
        // event.
        if (Host.Friend)
        {
            STBY_TIMER_AUTOPROCESS_FRIEND();
        }
        else
        {
            STBY_TIMER_AUTOPROCESS_NPC();
        }
    }
    /// <summary>
    /// 绑定退出Standby状态事件
    /// </summary>
    public void AI_STBY_Exit ()
    {
        // Every exit method saves the leaving state into mPreActivedState and sets the current
        // state to UNKOWN before its hook runs. The current state stays UNKOWN until the
        // dispatcher calls SetMainState again.
        Helper.STBY_Exit();
        
        mPreActivedState = mActivedState;
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        
        STBY_Exit();
    }
    
    
    /// <summary>
    /// AIController状态机ReadyMove状态下帧循环事件
    /// </summary>
    public void AI_READYMOVE_FL()
    {
        // When the target is reached while the host is still moving, this frame only stops the
        // move. A later frame in which IsMove is false sends event index 6 instead.
        if (IsReached())
        {
            if (Host.IsMove)
            {
                Host.TerminateMove_AICommand();
            }
            else
            {
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[6]);
            }
        }
        else
        {
            // When the target is not reached, event index 5 is sent, then the move is issued, and
            // event index 1 follows only if the host is moving afterwards. With the base IsReached
            // and SendMoveCommand this branch is always taken and only event 5 is sent.
            SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[5]);
            SendMoveCommand();
            
            if (Host.IsMove)
            {
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[1]);
            }
        }
    }

    /// <summary>
    /// Empty in this class; subclasses issue the actual move here for AI_READYMOVE_FL.
    /// </summary>
    public virtual void SendMoveCommand()
    {
        
    }
    
    /// <summary>
    /// 绑定Find状态开始事件
    /// </summary>
    public void AI_REACH_Enter()
    {
        // Entering REACH only calls the hook; neither the helper nor an FSM is notified.
        REACH_Enter();
    }
    /// <summary>
    /// 绑定Find状态下帧循环事件
    /// </summary>
    public void AI_REACH_FL()
    {
        REACH_FL();
        // Controller event index 72 follows the reach frame hook.
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[72]);
    }
    /// <summary>
    /// 绑定Find状态结束事件
    /// </summary>
    public void AI_REACH_Exit()
    {
        // Same exit bookkeeping as the other states, without a helper call.
        mPreActivedState = mActivedState;
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        
        REACH_Exit();
    }

    /// <summary>
    /// 绑定Move状态开始事件
    /// </summary>
    public void AI_MOVE_Enter()
    {
        MOVE_Enter();
        // MOVE and STBY are the only states whose enter and exit also notify the helper.
        Helper.MOVE_Enter();
    }
    /// <summary>
    /// 绑定Move状态下帧循环事件
    /// </summary>
    public void AI_MOVE_FL()
    {
        MOVE_FL();
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[68]);
    }
    /// <summary>
    /// 绑定Move状态下心跳事件
    /// </summary>
    public void AI_MOVE_TIMER()
    {
        MOVE_TIMER();
        // The move heartbeat sends controller event index 71 after its hook.
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[71]);
    }
    /// <summary>
    /// 绑定Move状态结束事件
    /// </summary>
    public void AI_MOVE_Exit()
    {
        // On this exit the helper runs before the state bookkeeping and before the hook.
        Helper.MOVE_Exit();
        
        mPreActivedState = mActivedState;
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        
        MOVE_Exit();
    }

    /// <summary>
    /// 绑定MoveSkill状态开始事件
    /// </summary>
    public void AI_MOVESKILL_Enter()
    {
        MOVESKILL_Enter();
    }
    /// <summary>
    /// 绑定MoveSkill状态下帧循环事件
    /// </summary>
    public void AI_MOVESKILL_FL()
    {
        MOVESKILL_FL();
        // Controller event index 70 follows the move-skill frame hook.
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[70]);
    }
    /// <summary>
    /// 绑定MoveSkill状态结束事件
    /// </summary>
    public void AI_MOVESKILL_Exit()
    {
        // Same exit bookkeeping, with no helper call.
        mPreActivedState = mActivedState;
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        
        MOVESKILL_Exit();
    }

    /// <summary>
    /// 绑定Skill状态开始事件
    /// </summary>
    public void AI_SKILL_Enter()
    {
        SKILL_Enter();
    }

    /// <summary>
    /// 绑定Skill状态下帧循环事件
    /// </summary>
    public void AI_SKILL_FL()
    {
        SKILL_FL();
        // Controller event index 73 follows the skill frame hook.
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[73]);
    }

    /// <summary>
    /// 绑定Skill状态结束事件
    /// </summary>
    public void AI_SKILL_Exit()
    {
        mPreActivedState = mActivedState;
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        
        SKILL_Exit();
    }

    /// <summary>
    /// 绑定Exception状态开始事件
    /// </summary>
    public void AI_EXCEPTION_Enter()
    {
        EXCEPTION_Enter();
    }
    /// <summary>
    /// 绑定Exception状态下帧循环事件
    /// </summary>
    public void AI_EXCEPTION_FL()
    {
        EXCEPTION_FL();
        // Controller event index 69 follows the exception frame hook.
        SendAIControllerFsmEvent(GlobalDataDefine.GlobalEventName[69]);
    }
    /// <summary>
    /// 绑定Exception状态结束事件
    /// </summary>
    public void AI_EXCEPTION_Exit()
    {
        mPreActivedState = mActivedState;
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        
        EXCEPTION_Exit();
    }
    #endregion
    
    public override void InitObject(string aiTemplateID, iManagedObjectInterface cloneRef)
    {
        // Without a clone source the config is looked up by the template string, and a missing
        // config returns before any field or object is set. With a clone source the config
        // reference and names are shared from it without a lookup; cloneRef must then be an
        // AIContextExecutorBasic, or the cast gives null and the next line throws.
        if (cloneRef == null)
        {
            mAIContextConfig = AIContextManager.Instance.GetAIContextConfigData(aiTemplateID);
            if (mAIContextConfig == null)
            {
                return;
            }
            
            mAITemplateIDStr = aiTemplateID;
            mAITemplateID = mAIContextConfig.AITemplateID;
            mAIControllerName = mAIContextConfig.AIPrimaryControllerName;
        }
        else
        {
            AIContextExecutorBasic cloneObject = cloneRef as AIContextExecutorBasic;
            mAITemplateID = cloneObject.AITemplateID;
            mAITemplateIDStr = cloneObject.AITemplateIDStr;
            mAIContextConfig = cloneObject.Config;
            mAIControllerName = cloneObject.ControllerName;
        }

        // With no controller name, neither pooled object is fetched and both object fields stay
        // null. BindCharacter and UnbindCharacter use AIMainDispatcherObject without a check, so
        // they rely on InitObject having got past this point.
        if (mAIControllerName == string.Empty)
        {
            return;
        }
        
        // The dispatcher is fetched and deactivated if active, so it stays hidden until
        // BindCharacter activates it.
        AIMainDispatcherObject = GameObjectPoolManager.Instance.GetObject(AIContextExecutorBasic.MainDispatcherName, AIContextExecutorBasic.MainDispatcherType);
        if (AIMainDispatcherObject == null)
        {
            return;
        }
        if (AIMainDispatcherObject.activeSelf)
        {
            AIMainDispatcherObject.SetActive(false); 
        }
        
        // The controller is fetched by name and hidden in the same way. A null result returns
        // before any component setup.
        AIControllerObject = GameObjectPoolManager.Instance.GetObject(ControllerName, AIContextExecutorBasic.AIControllerType);
        if (AIControllerObject == null)
        {
            return;
        }
        if (AIControllerObject.activeSelf)
        {
            AIControllerObject.SetActive(false); 
        }
        
        // Adds the agent component to each object only if it is not already present, so reused
        // pooled objects keep a single agent.
        BindContextActionInterfaceAgent agent = AIMainDispatcherObject.GetComponent<BindContextActionInterfaceAgent>();
        if (agent == null)
        {
            AIMainDispatcherObject.AddComponent<BindContextActionInterfaceAgent>();
        }

        agent = AIControllerObject.GetComponent<BindContextActionInterfaceAgent>();
        if (agent == null)
        {
            AIControllerObject.AddComponent<BindContextActionInterfaceAgent>();
        }
        // Nests the controller under the dispatcher and the dispatcher under the manager helper,
        // so the dispatcher's active flag governs both.
        AIControllerObject.transform.parent = AIMainDispatcherObject.transform;
        AIMainDispatcherObject.transform.parent = AIContextManager.mAIContextManagerHelperRef.transform;
        
        // Order matters here. The FSMs must be cached before parameters can be written, and the
        // snapshot is taken after the user parameters, so for the first executor of a template ID
        // the config values are part of what later bindings restore.
        GetAIControllerFsm();

        InitUserDefineData();

        BackupAIControllerInitData();
        
        // Base setup and registration in both lookup dictionaries happen only when every earlier
        // step succeeded.
        base.InitObject(aiTemplateID, cloneRef);
        AIContextManager.Instance.AddMainDispathcerInLookBackDict(this);
        AIContextManager.Instance.AddAIControllerInLookBackDict(this);
    }

    public virtual void BindCharacter(iCharacterControllerBaseInterface _character)
    {
        // A null character is ignored and leaves all existing state unchanged.
        if (_character == null)
        {
            return;
        }
        
        mBindCharacterID = _character.ID;
        mBindCharacterInstance = _character;
        
        
        // Clears states and hit IDs so nothing from a previous binding of this pooled executor
        // carries over.
        mActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;
        mPreActivedState = AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_UNKOWN;

        mHitedFriendID = cCharacterManager.ErrorUniqueCharacterID;
        mHitHostAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        mHitLocalPlayerAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        mHitFriendAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        
        AIContextManager.Instance.AddInInstanceDict(this);
        
        // Controller variables are restored to the template snapshot before the objects are
        // activated, so the FSM starts from its initial values.
        ResetBackupDataToAIController();

        if (!AIMainDispatcherObject.activeSelf)
        {
            AIMainDispatcherObject.SetActive(true);
        }

        if (!AIControllerObject.activeSelf)
        {
            AIControllerObject.SetActive(true);
        }

        // Marks the executor active, so a following AIActived does nothing.
        IsActivedState = true;
    }
    
    public virtual void UnbindCharacter()
    {		
        // Unbinding hides only the dispatcher, which hides the controller with it. IsActivedState
        // and the state fields are left as they are; BindCharacter resets them on the next
        // binding.
        AIContextManager.Instance.DelFromInstanceDict(this);

        if (AIMainDispatcherObject.activeSelf)
        {
            AIMainDispatcherObject.SetActive(false);
        }
        
        mBindCharacterID = cCharacterManager.ErrorUniqueCharacterID;
        mBindCharacterInstance = null;
    }

    public override void Destroy ()
    {
        // Unregisters first, then for each object unbinds the agent, detaches it from its parent
        // and returns it to the pool.
        AIContextManager.Instance.DelAIControllerFromLookBackDict(this);
        AIContextManager.Instance.DelMainDispathcerFromLookBackDict(this);
        
        if (AIControllerObject != null)
        {
            BindContextActionInterfaceAgent agent = AIControllerObject.GetComponent<BindContextActionInterfaceAgent>();
            if (agent != null)
            {
                agent.Unbind();
            }

            // Detaching the controller before discarding means the two objects go back to the pool
            // separately rather than as a nested pair.
            if (AIControllerObject.transform.parent != null)
            {
                AIControllerObject.transform.parent = null;
            }

            GameObjectPoolManager.Instance.Discard(AIControllerObject);
        }

        if (AIMainDispatcherObject != null)
        {
            BindContextActionInterfaceAgent agent = AIMainDispatcherObject.GetComponent<BindContextActionInterfaceAgent>();
            if (agent != null)
            {
                agent.Unbind();
            }
            if (AIMainDispatcherObject.transform.parent != null)
            {
                AIMainDispatcherObject.transform.parent = null;
            }
    
            GameObjectPoolManager.Instance.Discard(AIMainDispatcherObject);
        }
        
        // Clearing the references after discarding prevents this executor from reaching objects
        // the pool may hand to another executor.
        AIControllerObject = null;
        AIMainDispatcherObject = null;
        mAIContextConfig = null;
        AIMainDispatcherFsm = null;
        AIControllerFsm = null;
        
        Helper = null;

        base.Destroy ();
    }

    public void AI_Enter_STBY()
    {
        // Decides how to reach standby from the current state. Example: in MOVE with IsReached
        // false, event index 8 is sent, and with the base IsReached that is always the outcome. In
        // STBY, and in any unlisted state such as REACH, INIT or UNKOWN, nothing is sent.
        switch (STATE)
        {
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_STBY:
                break;
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_READYMOVE:
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[6]);
                break;
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVESKILL:
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVE:
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_SKILL:
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_EXCEPTION:
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_SKILL:
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[8]);
                break;
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_MOVESKILL:
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_MOVE:
                if (this.IsReached())
                {
                    SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[6]);
                }
                else
                {
                    SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[8]);
                }
                break;
            default:
                break;
        }
    }

    public virtual bool IsReached()
    {
        // Returns false in this class; overrides decide arrival. Used by AI_READYMOVE_FL and
        // AI_Enter_STBY.
        return false;
    }

    public void AI_Enter_SKILL()
    {
        // Only the two skill-related wait states send event index 1, and EXCEPTION sends index 2.
        // In any other state, including SKILL itself, nothing is sent.
        switch (STATE)
        {
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVESKILL:
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_SKILL:
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[1]);
                break;
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_EXCEPTION:
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[2]);
                break;
            default:
                break;
        }
    }

    public void AI_Enter_MOVE()
    {
        // A move is entered only from the wait-for-move state, using the same event index 1 that
        // the skill transition uses.
        switch (STATE)
        {
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_WAIT_ExecCommand_MOVE:
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[1]);
                break;
            default:
                break;
        }
    }
    
    public void AI_Enter_EXCEPTION()
    {
        // Every state except EXCEPTION itself, UNKOWN included, sends event index 3.
        switch (STATE)
        {
            case AIMainDispatcherDefine.MainDispatcherMainState.FsmState_STATE_EXCEPTION:
                break;
            default:
                SendMainDispatcherFsmEvent(AIMainDispatcherDefine.AIMainDispatcherEventName[3]);
                break;
        }
    }
    
    #region 备份初始化参数
    /// <summary>
    /// Shared by all executors and keyed by template ID. The first executor to finish InitObject
    /// for an ID records the snapshot, and later ones reuse it. Nothing in this class removes
    /// entries.
    /// </summary>
    private static Dictionary<int, AIControllerDataBackup> mAIContextAIControllerDataBackupDict = new Dictionary<int, AIControllerDataBackup>();
    private void ResetBackupDataToAIController()
    {
        // When no snapshot exists for this template ID, the FSM is left untouched.
        if (!mAIContextAIControllerDataBackupDict.ContainsKey(AITemplateID))
        {
            return;
        }

        AIControllerDataBackup backup = mAIContextAIControllerDataBackupDict[AITemplateID];
        PlayMakerFSM fsm = AIControllerFsm;

        // Only bool, int, float, Vector2 and Vector3 variables are restored. Kinds that were empty
        // when captured are null and skipped, and other variable types keep whatever value they
        // last held.
        if (fsm != null)
        {
            if (backup.BoolVariables != null)
            {			
                ParseDataHelper.ResetFsmValue(fsm, backup.BoolVariables);
            }

            if (backup.IntVariables != null)
            {
                ParseDataHelper.ResetFsmValue(fsm, backup.IntVariables);
            }

            if (backup.FloatVariables != null)
            {
                ParseDataHelper.ResetFsmValue(fsm, backup.FloatVariables);
            }

            if (backup.Vector2Variables != null)
            {
                ParseDataHelper.ResetFsmValue(fsm, backup.Vector2Variables);
            }

            if (backup.Vector3Variables != null)
            {
                ParseDataHelper.ResetFsmValue(fsm, backup.Vector3Variables);
            }
        }
    }

    private void BackupAIControllerInitData()
    {
        // The first snapshot for a template ID wins, and later executors never overwrite it.
        if (mAIContextAIControllerDataBackupDict.ContainsKey(AITemplateID))
        {
            return;
        }

        AIControllerDataBackup sBackup = new AIControllerDataBackup();
        // The entry is added before it is filled, so it exists even when the FSM is null; such an
        // entry has only null fields and restores nothing.
        mAIContextAIControllerDataBackupDict.Add(AITemplateID, sBackup);

        PlayMakerFSM fsm = AIControllerFsm;
        if (fsm != null)
        {
            FsmBool[] fsmBoolean = fsm.FsmVariables.BoolVariables;
            // An empty array leaves its field null, which ResetBackupDataToAIController then
            // skips.
            if (fsmBoolean.Length > 0)
            {
                sBackup.BoolVariables = ParseDataHelper.CopyFsmData(fsmBoolean);
            }
            
            FsmInt[] fsmInt = fsm.FsmVariables.IntVariables;
            if (fsmInt.Length > 0)
            {
                sBackup.IntVariables = ParseDataHelper.CopyFsmData(fsmInt);
            }

            FsmFloat[] fsmFloat = fsm.FsmVariables.FloatVariables;
            if (fsmFloat.Length > 0)
            {
                sBackup.FloatVariables = ParseDataHelper.CopyFsmData(fsmFloat);
            }

            FsmVector2[] fsmvector2 = fsm.FsmVariables.Vector2Variables;
            if (fsmvector2.Length > 0)
            {
                sBackup.Vector2Variables = ParseDataHelper.CopyFsmData(fsmvector2);
            }

            FsmVector3[] fsmvector3= fsm.FsmVariables.Vector3Variables;
            if (fsmvector3.Length > 0)
            {
                sBackup.Vector3Variables = ParseDataHelper.CopyFsmData(fsmvector3);
            }
        }
    }
    #endregion
}
