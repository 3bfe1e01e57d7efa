/*
 * Holds the runtime state of one skill instance and the operations its skill logic calls while it
 * runs: target picking inside a circle, the nearest enemy by facing angle, manual command
 * switches, ghost, blur and shake effects, camera and pause calls. Many methods first check
 * mSkillIsRunning and/or mIsHasAttackerControl and return defaults when these are false. The
 * circle selectors share FilterTargetByCircle, which rebuilds the lazily created work lists on
 * each call. Each selector then records its pick in PreSelectedTargetID, and the next filter pass
 * reads it back. Effect and camera calls mostly pass straight through to the attacker
 * (mAttackerRef or Attacker) or to cMainCameraManager.Instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using HutongGames;
using HutongGames.PlayMaker;
using LitJson;

public partial class SkillControllerContext:iManagedObjectInterface
{
    // member pos
    public bool m_bIsRelease = false;
    public bool m_IsNewGuidMode = false;
    /// <summary>
    /// Fallback distance used by GetEnemyTargetDependAngleAndSkillDistanceCondition: with no usable
    /// enemy it returns the point this far ahead of the attacker along its transform forward.
    /// </summary>
    public static readonly float DefaultForwardDistance = 2;
    private static readonly float mDefaultSkillAliveTime = 1f; // 默认技能在技能组件存活时间
    // skill system
    public static readonly ResType SkillPrimaryControllerResType = ResType.T_Inner_SkillPrimaryController;
    public static readonly ResType SkillAttackObjectResType = ResType.T_Skill_AttackObject;
    public static readonly ResType SkillLogicObjectType = ResType.T_Skill_LogicObject;
    public static readonly ResType SkillEffectObjectType = ResType.T_SkillEffect;
    // fsm names
    public static readonly string mFsmMainControllerName = "MainController";
    public static readonly string mFsmHitEventHandlerName = "HitEventHandler";
    public static readonly string mFsmActionControllerName = "ActionController";
    public static readonly string mFsmSkillEffectHandlerName = "SkillEffectHandler";
    public static readonly string mFsmSkillAttributeHandlerName = "SkillAttributeHandler";
    public static readonly string mFsmCharacterPositionControllerName = "CharacterPositionController";
    public static readonly string mFsmVar_SkillPrimaryController_Script_Name = "SkillPrimaryController_Script";
    public static readonly string mFsmVar_MainController_Fsm_Name = "MainController_Fsm";
    public static readonly string mFsmVar_HitEventHandler_Fsm_Name = "HitEventHandler_Fsm";
    public static readonly string mFsmVar_ActionController_Fsm_Name = "ActionController_Fsm";
    public static readonly string mFsmVar_SkillEffectHandler_Fsm_Name = "SkillEffectHandler_Fsm";
    public static readonly string mFsmVar_SkillAttributeHandler_Fsm_Name = "SkillAttributeHandler_Fsm";
    public static readonly string mFsmVar_CharacterPositionController_Fsm_Name = "CharacterPositionController_Fsm";
    /// <summary>
    /// IDs already handed out by RandomSelectTargetOnlyUnSelectedByCircle in the current round. It
    /// persists across calls, and in this class it is cleared only when that method starts a new
    /// round with loop set.
    /// </summary>
    public List<ulong> m_SkillHaveSelectTarget = new List<ulong>();
    /// <summary>
    /// Last target ID returned by any circle selector. FilterTargetByCircle leaves this character
    /// out of TotalTargetsExPreList, and it starts as the error ID so nothing is excluded before
    /// the first pick.
    /// </summary>
    private ulong PreSelectedTargetID = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary>
    /// Set to true by EnableManualSkillCommand and to false by DisableManualSkillCommand. It is a
    /// separate field from DisableManualCommandFlag below, which the ExecManualCommand pair uses.
    /// </summary>
    private bool mDisableManualCommandFlag = false;
    
    /// <summary>
    /// IDs present as keys here count as selected when FilterTargetByCircle splits in-range
    /// characters; every other in-range character goes to the unselected list.
    /// </summary>
    private Dictionary<ulong, iCharacterControllerBaseInterface> mSkillValidSelectedTargetsDict;

    /// <summary>
    /// Each of these lazy properties creates its backing collection on first read, so code that
    /// goes through the property never sees null; the backing field stays null until then.
    /// </summary>
    private Dictionary<ulong, iCharacterControllerBaseInterface> ValidSelectedTargetsDict
    {
        get
        {
            if (mSkillValidSelectedTargetsDict == null)
            {
                mSkillValidSelectedTargetsDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
            }
            return mSkillValidSelectedTargetsDict;
        }
    }

    /// <summary>
    /// The four target lists below hold only the result of the most recent FilterTargetByCircle
    /// call; each call clears and refills them, so their contents are valid only until the next
    /// selector runs.
    /// </summary>
    private List<iCharacterControllerBaseInterface> mSkillSelectedTargetsList;

    private List<iCharacterControllerBaseInterface> SelectedTargetsList
    {
        get
        {
            if (mSkillSelectedTargetsList == null)
            {
                mSkillSelectedTargetsList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillSelectedTargetsList;
        }
    }

    private List<iCharacterControllerBaseInterface> mSkillUnSelectedTargetsList;

    private List<iCharacterControllerBaseInterface> UnSelectedTargetsList
    {
        get
        {
            if (mSkillUnSelectedTargetsList == null)
            {
                mSkillUnSelectedTargetsList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillUnSelectedTargetsList;
        }
    }

    private List<iCharacterControllerBaseInterface> mSkillTotalTargetsList;

    private List<iCharacterControllerBaseInterface> TotalTargetsList
    {
        get
        {
            if (mSkillTotalTargetsList == null)
            {
                mSkillTotalTargetsList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillTotalTargetsList;
        }
    }

    /// <summary>
    /// In-range candidates from the last filter pass minus the character whose ID equals
    /// PreSelectedTargetID.
    /// </summary>
    private List<iCharacterControllerBaseInterface> mSkillTotalTargetsExPreList;

    private List<iCharacterControllerBaseInterface> TotalTargetsExPreList
    {
        get
        {
            if (mSkillTotalTargetsExPreList == null)
            {
                mSkillTotalTargetsExPreList = new List<iCharacterControllerBaseInterface>();
            }
            return mSkillTotalTargetsExPreList;
        }
    }

    private bool mSkillIsFirstPlayActionFlag = true;
    
    private Dictionary<ulong, iCharacterControllerBaseInterface> HitedTargetDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private List<int> mOwnedBuffs = new List<int>();
    
    private float _minAngleTarget = 180f;
    private Vector2 _minAngleTargetPos = Vector2.zero;
    private Vector2 _minAngleMeToTargetDirect = Vector2.zero;

    /// <summary>
    /// True from PlayGhostEffect until StopGhostEffect.
    /// </summary>
    private bool IsAutoPlayGhostEffect;
    /// <summary>
    /// Records that DisableManualCommand switched the attacker's ExecManualCommand off, so
    /// EnableManualCommand switches it back on only once and only after this context turned it off.
    /// </summary>
    private bool DisableManualCommandFlag;
    /// <summary>
    /// Scratch list reused by GetEnemyTargetDependAngleAndSkillDistanceCondition; it is created
    /// once and cleared on each later call instead of being reallocated.
    /// </summary>
    private List<iCharacterController_Damaged_Interface> _enemyTargets;
    private bool CameraActionIsPlay;
    private bool mCharacterIsHidden;
    private bool mDisableBeAutoLockedFlag;
    private Dictionary<string, Vector3> SkillDataDictVector3;
    private Dictionary<string, Vector2> SkillDataDictVector2;
    private Dictionary<string, int> SkillDataDictInt;
    private bool mIsActivedWeaponFlag;
    private bool mIsSetSpeedFactor;
    private bool mPauseCharacter;
    private TimerEventObject _PauseAnimationTimeEvent;
    private bool mIsEnableWeaponAttackObject;
    private bool mIsEnableHitTargetFilter;
    private bool mIsSwicthOffWeapon;
    private List<ulong> mSkillFriendTargetIDList;
    private List<EnemyTargetData> RoundAttackTargetList;
    private List<iCharacterController_Damaged_Interface> NearestTargetList;
    public bool mNeedPushMe;
    /// <summary>
    /// When false, the methods that change the attacker (manual command, ghost effects, moves,
    /// angle targeting) return without doing anything.
    /// </summary>
    private bool mIsHasAttackerControl;
    private bool ChantProcessFlag;
    private bool LeadingProcessFlag;
    private bool _AttackerControl;
    private bool TraceSkillTargetProcessFlag;
    private TimerEventObject _AutoFinishedEvent;
    private TimerEventObject _SkillChantEvent;
    private TimerEventObject _SkillLeadingEvent;

    private int mCheckPointIndex = 0; // 攻击检查点相关

    /// <summary>
    /// 技能模版ID，该ID将永久保持有效值
    /// </summary>
    public int mSkillTemplateID;
    /// <summary>
    /// GetSkillUserConfigData reads this without a null check, so it must be assigned before that
    /// method is called.
    /// </summary>
    public SkillControllerContextConfigData mSkillControllerContextConfigDataRef = null;
    /// <summary>
    /// 是否为绑定到角色身上的技能,right,必须使用来自SCCM的接口
    /// </summary>
    public bool mIsBundingCharacter = false;

    // skill primary controller相关数据
    public GameObject SkillPrimaryController = null;
    public PlayMakerFSM FsmMainController = null;
    public PlayMakerFSM FsmHitEventHandler = null;
    public PlayMakerFSM FsmActionController = null;
    public PlayMakerFSM FsmSkillEffectHandler = null;
    public PlayMakerFSM FsmSkillAttributeHandler = null;
    public PlayMakerFSM FsmCharacterPositionController = null;

    // skill 执行相关
    public iCharacterControllerBaseInterface mAttackerRef = null; // 引用攻击者
    public SkillExecModuleAgent mSkillExecModuleAgentRef = null; // 引用技能执行模块
    public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgentRef = null; // 引用角色命令接口模块
    public CharacterHitedReceiverAgent mCharacterHitedReceiverAgentRef = null; // 引用角色受击接收模块
    public EvniDataSupportSyncModuleAgent mEvniDataSupportSyncModuleAgentRef = null; // 引用角色数据支撑同步模块
    /// <summary>
    /// When false, the selectors report no target, AnimationLenght returns the manager default, and
    /// several effect calls do nothing.
    /// </summary>
    private bool mSkillIsRunning = false;
    // 生存时间相关
    private static Dictionary<int, SkillPrimaryControllerDataBackup> mSkillControllerContextDataBackupDict = new Dictionary<int, SkillPrimaryControllerDataBackup>();
    // 自动销毁附加技能特效
    private List<uint> AutoDestoryDiscardEffectWithSkillObjectList = new List<uint>();

    // dynamic effect obj dict
    private Dictionary<uint, EffectInstanceController> mDynamicEffectObjectDict = new Dictionary<uint, EffectInstanceController>();
    // dynamic logic obj dict
    private Dictionary<uint, SkillLogicObjectController> mDynamicLogicObjectDict = new Dictionary<uint, SkillLogicObjectController>();
    // dynamic attack obj dict
    private Dictionary<int, DynamicAttackObjectController> mDynamicAttackObjectDict = new Dictionary<int, DynamicAttackObjectController>();

    // 目标相关位置
    private ulong mSkillTargetCharacterID = cCharacterManager.ErrorUniqueCharacterID;
    public string mSkillTargetCharacterIDStr = string.Empty;
    public Vector3 mSkillTargetPosition = Vector3.zero;
    private Vector3 mSkillTargetGroundPosition = Vector3.zero;

    private List<uint> mUsedTimerIDList = new List<uint>(); // 使用的定时器ID
    private int mLastAttackedTargetHP = 1000;

    public string mSkillTemplateIDString = string.Empty; // 技能模版ID字符串
    public string mSkillPrimaryControllerPrefabName = string.Empty;
    private int mParentSkillUniqueID = int.MinValue;
    public int mUniqueSkillControllerContextID = int.MinValue;
    public ulong mAttackerID = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary>
    /// While this ID resolves to a live character,
    /// GetEnemyTargetDependAngleAndSkillDistanceCondition returns that character's position. That
    /// method also clears the ID when the lookup fails and sets it to the enemy it chooses by
    /// angle.
    /// </summary>
    public ulong mManualLockedTargetID = cCharacterManager.ErrorUniqueCharacterID;

    public CharacterCamp mCamp = CharacterCamp.Camp_Unkown;

    //技能导出枚举
    List<int> _SkillExportTypes = new List<int>();
    //英雄BUFF集合
    List<KeyValuePair<int, int>> kBuffList = new List<KeyValuePair<int, int>>();

    // 公共接口
    public float AnimationLenght(string actionName,bool appendFrame = false)
    {
        // Outside a running skill the manager's default length is returned and mAttackerRef is not
        // touched.
        if(mSkillIsRunning == false)
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }
        
        return mAttackerRef.AnimationLenght(actionName,appendFrame);
    }

    public void PreSkill(ref bool _skillValid, ref int _preSkillTemplate, ref float _preSkillTime)
    {
        // The outputs are first set to the not-valid defaults, so the caller sees those values for
        // anything the attacker's PreSkill leaves unchanged.
        _skillValid = false;
        _preSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        _preSkillTime = float.MinValue;
        
        mAttackerRef.PreSkill(ref _skillValid, ref _preSkillTemplate, ref _preSkillTime);
    }

    /// <summary>
    /// 启用技能玩家操作, for skill primary controller fsm usage
    /// </summary>
    public void EnableManualSkillCommand()
    {
        if (mSkillIsRunning == false)
        {
            return;
        }

        // Unlike DisableManualSkillCommand, enabling does not require mIsHasAttackerControl.
        mDisableManualCommandFlag = true;
        mAttackerRef.EnableManualSkillCommand = true;
    }

    /// <summary>
    /// 禁用技能玩家操作, for skill primary controller fsm usage
    /// </summary>
    public void DisableManualSkillCommand()
    {
        if(mSkillIsRunning == false)
        {
            return;
        }
        
        // Only a context that holds control of the attacker may switch off the player's skill
        // input.
        if(mIsHasAttackerControl == false)
        {
            return;
        }
        
        mDisableManualCommandFlag = false;
        mAttackerRef.EnableManualSkillCommand = false;
    }
    
    
    /// <summary>
    /// 在圆内随机选择优先未选择的目标
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isEnemy"></param>
    /// <param name="_targetIDStr"></param>
    /// <param name="_targetPosition"></param>
    public void RandomSelectTargetPriorityUnSelectedByCircle(
        Vector2 _center, 
        float _radius, 
        bool _isAll, 
        bool _isEnemy, 
        bool _includeSelf,
        out bool _hasTarget, 
        out string _targetIDStr, 
        out Vector3 _targetPosition)
    {
        // Default outputs mean "no target", so every early return leaves the caller with
        // _hasTarget false, an empty ID string and the zero position.
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        
        if(mSkillIsRunning == false)
        {
            return;
        }
        
        // A radius of zero or less gives no target without scanning any characters.
        if(_radius <= 0)
        {
            return;
        }
        
        
        // The ref argument receives the nearest candidate, which this method does not use; it
        // reads the rebuilt lists instead.
        iCharacterControllerBaseInterface dummpyNeedNotRetriveRef = null;
        FilterTargetByCircle(_center,_radius, _isAll,_isEnemy, _includeSelf,ref dummpyNeedNotRetriveRef);
        
        // Candidates not in ValidSelectedTargetsDict are preferred. The selected ones are used
        // only when no unselected candidate is within the radius.
        if(UnSelectedTargetsList.Count > 0)
        {
            _hasTarget = true;
            // 优先未选择的目标，如果只有一个直接搞定
            
            if(UnSelectedTargetsList.Count == 1)
            {
                // The single-candidate branch skips the random draw and gives the same result
                // Random.Range(0, 1) would.
                _targetIDStr = UnSelectedTargetsList[0].ID.ToString();
                _targetPosition = UnSelectedTargetsList[0].RootPosition;
                // Y is replaced by the character's last valid ground height, so the returned point
                // lies on the ground under the character rather than at its root.
                _targetPosition.y = UnSelectedTargetsList[0].LastStandValidGroundHeight;
                // Recording the pick lets a later RandomSelectTargetExclusivePreSelectedByCircle
                // call avoid this same character.
                PreSelectedTargetID = UnSelectedTargetsList[0].ID;
                return;
            }

            // The integer overload of Random.Range excludes its upper bound, so index covers every
            // list slot; for example, Count 3 gives 0, 1 or 2 with equal chance.
            int index = UnityEngine.Random.Range(0,UnSelectedTargetsList.Count);
            _targetIDStr = UnSelectedTargetsList[index].ID.ToString();
            _targetPosition = UnSelectedTargetsList[index].RootPosition;
            _targetPosition.y = UnSelectedTargetsList[index].LastStandValidGroundHeight;
            PreSelectedTargetID = UnSelectedTargetsList[index].ID;
        }
        else
        {
            // With both lists empty, nothing was in range and the outputs keep their no-target
            // defaults.
            if(SelectedTargetsList.Count == 0)
            {
                return;
            }
            
            _hasTarget = true;
            // 没有未选择的目标时从已选择的目标中选，如果只有一个直接搞定
            
            if(SelectedTargetsList.Count == 1)
            {
                _targetIDStr = SelectedTargetsList[0].ID.ToString();
                _targetPosition = SelectedTargetsList[0].RootPosition;
                _targetPosition.y = SelectedTargetsList[0].LastStandValidGroundHeight;
                PreSelectedTargetID = SelectedTargetsList[0].ID;
                return;
            }
            
            int index = UnityEngine.Random.Range(0,SelectedTargetsList.Count);
            _targetIDStr = SelectedTargetsList[index].ID.ToString();
            _targetPosition = SelectedTargetsList[index].RootPosition;
            _targetPosition.y = SelectedTargetsList[index].LastStandValidGroundHeight;
            PreSelectedTargetID = SelectedTargetsList[index].ID;
        }
    }

    /// <summary>
    /// 选择离中心最近的目标
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isEnemy"></param>
    /// <param name="_targetIDStr"></param>
    /// <param name="_targetPosition"></param> 
    public void SelectTargetMinDistanceByCircle(
        Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        out bool _hasTarget,
        out string _targetIDStr,
        out Vector3 _targetPosition)
    {
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;

        if (mSkillIsRunning == false)
        {
            return;
        }

        if (_radius <= 0)
        {
            return;
        }


        // Unlike the random selectors, this one uses the filter's ref output: the candidate
        // nearest to _center, not to the attacker.
        iCharacterControllerBaseInterface SelectedTarget = null;
        FilterTargetByCircle(_center, _radius, _isAll, _isEnemy, _includeSelf, ref SelectedTarget);
        
        if (SelectedTarget == null)
        {
            return;
        }
        else
        {
            _hasTarget = true;
            _targetIDStr = SelectedTarget.ID.ToString();
            _targetPosition = SelectedTarget.RootPosition;
            _targetPosition.y = SelectedTarget.LastStandValidGroundHeight;
            PreSelectedTargetID = SelectedTarget.ID;
        }
    }
    
    public void RandomSelectTargetOnlyUnSelectedByCircle(
        Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        out bool _hasTarget,
        out string _targetIDStr,
        out Vector3 _targetPosition,bool loop = false)
    {
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        if(mSkillIsRunning == false)
        {
            return;
        }
        
        if(_radius <= 0)
        {
            return;
        }
        
        
        iCharacterControllerBaseInterface dummpyNeedNotRetriveRef = null;
        bool haveEnemy = false;
        // This method does not use its _isEnemy argument. When _isAll is false, Attacker.Friend
        // decides the list: true filters the enemy list, false the local player's camp.
        if (Attacker.Friend)
        {
           Attacker.Friend = true;
            haveEnemy = true ;
        }
        else
        {
            haveEnemy = false;
        }
        FilterTargetByCircle(_center, _radius, _isAll, haveEnemy, _includeSelf, ref dummpyNeedNotRetriveRef);

        if (UnSelectedTargetsList.Count == 0)
        {
            return;
        }
        // 选择第一个本轮尚未选过且存活的目标
        using (List<iCharacterControllerBaseInterface>.Enumerator unselectedTargets = UnSelectedTargetsList.GetEnumerator())
        {
            // Takes the first unselected, living candidate in list order that has not been handed
            // out this round, rather than a random one. For example, with A and B in range: the
            // first call returns A, the second returns B, and the third returns nothing unless
            // loop is set.
            while (unselectedTargets.MoveNext())
            {
                iCharacterControllerBaseInterface CharacterController = unselectedTargets.Current;
                if (m_SkillHaveSelectTarget.Contains(CharacterController.ID))
                {
                    continue;
                }
                if (CharacterController == null || CharacterController.IsDead)
                {
                    continue;
                }
                
                _targetIDStr = CharacterController.ID.ToString();
                _targetPosition = CharacterController.RootPosition;
                _targetPosition.y = CharacterController.LastStandValidGroundHeight;
                PreSelectedTargetID = CharacterController.ID;
                _hasTarget = true;
                // Adding the ID marks it as used for the rest of the round, across calls.
                m_SkillHaveSelectTarget.Add(CharacterController.ID);
                
                return;
            }
        }
        // Reached only when every in-range candidate was already used or dead. With loop set, the
        // history is cleared and the scan repeats, so in the A/B example the third call returns A
        // again.
        if (loop && _targetIDStr == string.Empty && UnSelectedTargetsList.Count > 0)
        {
            //所有目标都已选过，清空刚才所做的记录后重新开始一轮
            m_SkillHaveSelectTarget.Clear();
            using (List<iCharacterControllerBaseInterface>.Enumerator unselectedTargets = UnSelectedTargetsList.GetEnumerator())
            {
                while (unselectedTargets.MoveNext())
                {
                    iCharacterControllerBaseInterface CharacterController = unselectedTargets.Current;
                    if (m_SkillHaveSelectTarget.Contains(CharacterController.ID))
                    {
                        continue;
                    }
                    if (CharacterController == null || CharacterController.IsDead)
                    {
                        continue;
                    }

                    _targetIDStr = CharacterController.ID.ToString();
                    _targetPosition = CharacterController.RootPosition;
                    _targetPosition.y = CharacterController.LastStandValidGroundHeight;
                    PreSelectedTargetID = CharacterController.ID;
                    _hasTarget = true;
                    m_SkillHaveSelectTarget.Add(CharacterController.ID);

                    return;
                }
            }
        }
    }

    /// <summary>
    /// Picks uniformly among in-range candidates other than the previous pick. If the previous pick
    /// is the only one in range, it reports no target; for example, with A previously picked and A
    /// and B in range, it always returns B.
    /// </summary>
    public void RandomSelectTargetExclusivePreSelectedByCircle(
        Vector2 _center,
        float _radius,
        bool _isAll,
        bool _isEnemy,
        bool _includeSelf,
        out bool _hasTarget,
        out string _targetIDStr,
        out Vector3 _targetPosition)
    {
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        
        if(mSkillIsRunning == false)
        {
            return;
        }
        
        if(_radius <= 0)
        {
            return;
        }
        
        iCharacterControllerBaseInterface dummpyNeedNotRetriveRef = null;
        FilterTargetByCircle(_center,_radius, _isAll,_isEnemy, _includeSelf, ref dummpyNeedNotRetriveRef);
        
        if(TotalTargetsExPreList.Count == 0)
        {
            return;
        } 
        
        _hasTarget = true;
        if(TotalTargetsExPreList.Count == 1)
        {
            _targetIDStr = TotalTargetsExPreList[0].ID.ToString();
            _targetPosition = TotalTargetsExPreList[0].RootPosition;
            _targetPosition.y = TotalTargetsExPreList[0].LastStandValidGroundHeight;
            PreSelectedTargetID = TotalTargetsExPreList[0].ID;
            return;
        }

        int index = UnityEngine.Random.Range(0,TotalTargetsExPreList.Count);
        _targetIDStr = TotalTargetsExPreList[index].ID.ToString();
        _targetPosition = TotalTargetsExPreList[index].RootPosition;
        _targetPosition.y = TotalTargetsExPreList[index].LastStandValidGroundHeight;
        PreSelectedTargetID = TotalTargetsExPreList[index].ID;
    }
    
    /// <summary>
    /// Picks uniformly among all in-range candidates, so the previous pick may be returned again.
    /// </summary>
    public void RandomSelectTargetByCircle(
        Vector2 _center, 
        float _radius,
        bool _isAll,
        bool _isEnemy, 
        bool _includeSelf,
        out bool _hasTarget,
        out string _targetIDStr, 
        out Vector3 _targetPosition)
    {
        _hasTarget = false;
        _targetIDStr = string.Empty;
        _targetPosition = Vector3.zero;
        
        if(mSkillIsRunning == false)
        {
            return;
        }
        
        if(_radius <= 0)
        {
            return;
        }
        
        iCharacterControllerBaseInterface dummpyNeedNotRetriveRef = null;
        FilterTargetByCircle(_center,_radius, _isAll,_isEnemy, _includeSelf, ref dummpyNeedNotRetriveRef);
        
        if(TotalTargetsList.Count == 0)
        {
            return;
        } 
        
        _hasTarget = true;
        if(TotalTargetsList.Count == 1)
        {
            _targetIDStr = TotalTargetsList[0].ID.ToString();
            _targetPosition = TotalTargetsList[0].RootPosition;
            _targetPosition.y = TotalTargetsList[0].LastStandValidGroundHeight;
            PreSelectedTargetID = TotalTargetsList[0].ID;
            return;
        }

        int index = UnityEngine.Random.Range(0,TotalTargetsList.Count);
        _targetIDStr = TotalTargetsList[index].ID.ToString();
        _targetPosition = TotalTargetsList[index].RootPosition;
        _targetPosition.y = TotalTargetsList[index].LastStandValidGroundHeight;
        PreSelectedTargetID = TotalTargetsList[index].ID;
    }

	public void InitTargetCircle(
		Vector2 _center, 
		float _radius,
		bool _isAll,
        bool _isEnemy, 
        bool _includeSelf
	)
	{
		
	}


    /// <summary>
    /// 过滤目标
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_isEnemy"></param>
    private void FilterTargetByCircle(Vector2 _center,float _radius, bool _isAll,bool _isEnemy, bool _includeSelf, ref iCharacterControllerBaseInterface _minSelectedDistanceTarget)
    {
        // The nearest-target output starts null and the best distance starts at float.MaxValue, so
        // the first in-range character always becomes the nearest.
        _minSelectedDistanceTarget = null;
        float minTempDistance = Single.MaxValue;

        // Each Count read goes through a lazy property and creates its list if needed. That is why
        // the next block can clear the backing field mSkillTotalTargetsList directly: reading
        // TotalTargetsList.Count has just ensured it exists.
        if (SelectedTargetsList.Count > 0)
        {
            SelectedTargetsList.Clear();
        }
        if (UnSelectedTargetsList.Count > 0)
        {
            UnSelectedTargetsList.Clear();
        }
        if (TotalTargetsList.Count > 0)
        {
            mSkillTotalTargetsList.Clear();
        }
        if (TotalTargetsExPreList.Count > 0)
        {
            TotalTargetsExPreList.Clear();
        }

        List<iCharacterControllerBaseInterface> characterList = null;
        // _isAll takes every character. Otherwise _isEnemy selects the enemy list or the local
        // player's camp list, and both branches of the attacker's Enemy flag make the same choice.
        if(_isAll)
        {
            characterList = cCharacterManager.All;
        }
        else if(mAttackerRef.Enemy)
        {
            if(_isEnemy)
            {
                // 在游戏中，不可能出现两个彼此都没有伤害列表的角色对象，所以只处理一个就行。
                characterList = cCharacterManager.EnemyCharactersList;

            }
            else // 友军关系
            {
                characterList = cCharacterManager.Instance.LocalPlayerCampCharactersList;
            }
        }
        else // 友军关系
        {
            if(_isEnemy)
            {
                characterList = cCharacterManager.EnemyCharactersList; 
            }
            else
            {
                characterList = cCharacterManager.Instance.LocalPlayerCampCharactersList;
            }
        }
        
        // A null or empty source list leaves all four lists empty and the nearest target null.
        if(null == characterList)
        {
            return;
        }
        if(characterList.Count == 0)
        {
            return;
        }
        
        for(int i = 0; i < characterList.Count; ++i)
        {
            iCharacterControllerBaseInterface character = characterList[i];
            // Characters that are not available targets are skipped before any distance is
            // measured.
            if(character.AvailableTarget == false)
            {
                continue;
            }
            
            // The attacker itself is skipped unless _includeSelf is set.
            if(mAttackerID == character.ID && _includeSelf == false)
            {
                continue;
            }
            
            // Distance is measured on the ground plane: _center.x pairs with world x and _center.y
            // with world z, and height is ignored. For example, center (0,0) and a character at
            // world (3, 10, 4) gives distance 5.
            Vector2 _targetPosition = Vector2.zero;
            _targetPosition.x = character.RootPosition.x;
            _targetPosition.y = character.RootPosition.z;
            
            float _distance = Vector2.Distance(_center, _targetPosition);
            
            // The boundary is inclusive, so in the example above a radius of 5 keeps the
            // character.
            if(_distance <= _radius)
            {
                
                TotalTargetsList.Add(character);

                
                
                // Everyone in range except the previous pick goes to the exclusive list.
                if(character.ID != PreSelectedTargetID)
                {
                    TotalTargetsExPreList.Add(character);
                }
                
                // Each in-range character lands in exactly one of the selected and unselected
                // lists, depending on whether its ID is a key in ValidSelectedTargetsDict.
                if(ValidSelectedTargetsDict.ContainsKey(character.ID) == true)
                {
                    SelectedTargetsList.Add(character);
                }
                else
                {
                    UnSelectedTargetsList.Add(character);
                }

                // The comparison is strict, so of two candidates at equal distance the one earlier
                // in the source list stays nearest.
                if(_distance < minTempDistance)
                {
                    _minSelectedDistanceTarget = character;
                    minTempDistance = _distance;
                }
                
            }

        }
    
    }
    
    public void PlayGhostEffectOnce(Color _ghostColor,float _delayTime, float _keepTime, float _fadeInTime)
    {
        if(mSkillIsRunning == false)
        {
            return;
        }
        
        if(mIsHasAttackerControl == false)
        {
            return;
        }
        
        // Plays a single ghost trail on the attacker, and only while the skill runs and holds
        // attacker control.
        Attacker.GhostOnec(_ghostColor, _delayTime, _keepTime, _fadeInTime);
    }
    
    public void PlayGhostEffect(Color _ghostColor,float _totalTime,float _tickerTime, float _delayTime, float _keepTime, float _fadeInTime)
    {
        // Unlike PlayGhostEffectOnce, this does not check mSkillIsRunning; only attacker control
        // is required.
        if(mIsHasAttackerControl == false)
        {
            return;
        }
        IsAutoPlayGhostEffect = true;
        
        Attacker.Ghost(_ghostColor, _totalTime, _tickerTime, _delayTime, _keepTime, _fadeInTime);
    }
    
    public void StopGhostEffect()
    {
        // Stopping is unconditional and also clears the auto-play flag.
        Attacker.StopGhost();
        IsAutoPlayGhostEffect = false;
    }
    
    public void ResetHerosPosition(int _groupID)
    {
        // Passes the attacker ID together with the group ID to the manager, which performs the
        // reset.
        cCharacterManager.ResetAllHeroToStandedPosoition(_groupID, mAttackerID);
    }

    public void DisableManualCommand()
    {
        if(mIsHasAttackerControl == false)
        {
            return;
        }
        
        // The flag keeps repeated calls from writing again and makes the later EnableManualCommand
        // restore input exactly once.
        if(DisableManualCommandFlag == false)
        {
            mAttackerRef.ExecManualCommand = false;
            DisableManualCommandFlag = true; 
        }
    }
    
    public void EnableManualCommand()
    {
        // No control check is needed here, because the flag can only have been set while control
        // was held.
        if(DisableManualCommandFlag == true)
        {
            mAttackerRef.ExecManualCommand = true;
            DisableManualCommandFlag = false;
        }
    }

    public void SkillManualMoveCommand(Vector3 _movePosition)
    {
        if(mIsHasAttackerControl == false)
        {
            return;
        }


        // Only the horizontal part of _movePosition is used; its height is replaced by the
        // attacker's last valid ground height.
        _movePosition.y = mAttackerRef.LastStandValidGroundHeight;
        mAttackerRef.MoveTo_Unity_ManualCommand(_movePosition);
    }

    /// <summary>
    /// 技能过程期间播放动态模糊效果,Speical方法
    /// </summary>
    /// <param name="_extraBlur">(作废)是否蒙上深蓝色滤镜</param>
    /// <param name="blurAmount"> 动态模糊程度</param>
    /// <param name="_fadeOutSpeed"> 动态模糊淡出速度</param>
    public void SkillPlayMotionBlurEffect(float blurAmount = 0.8f, bool _extraBlur = false, float _fadeOutSpeed = 0.6f, bool _onlyManual = false)
    {
        // With _onlyManual set, the blur plays only when the attacker is the manual character;
        // otherwise it plays for any attacker.
        if (_onlyManual)
        {
            if (mAttackerRef.Manual)
            {
                cMainCameraManager.Instance.PlayMotionBlurEffect(blurAmount, _extraBlur, _fadeOutSpeed);
            }
        }
        else
        {
            cMainCameraManager.Instance.PlayMotionBlurEffect(blurAmount, _extraBlur, _fadeOutSpeed);
        }
    }

    /// <summary>
    /// 播放径向模糊效果
    /// </summary>
    /// <param name="durationTime">径向模糊持续时间，该时间内模糊程度达到最大</param>
    /// <param name="blurFadeinTime">淡入时间</param>
    /// <param name="blurFadeOutTime">淡出时间</param>
    /// <param name="blurStrength">模糊程度</param>
    public void SkillPlayRadialBlurEffect(float durationTime = 3f, float blurFadeinTime = 1f, float blurFadeOutTime = 0f, float blurStrength = 0.8f, bool _onlyManual = false)
    {
        // Same manual-only rule as the motion blur above.
        if (_onlyManual)
        {
            if (mAttackerRef.Manual)
            {
                cMainCameraManager.Instance.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength);
            }
        }
        else
        {
            cMainCameraManager.Instance.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength);
        }
    }

    public void SkillPlayMasterBindCameraRadialBlurEffect(float durationTime = 3f, float blurFadeinTime = 1f, float blurFadeOutTime = 0f, float blurStrength = 0.8f)
    {
        // Plays the radial blur through the attacker's own camera binding, with no running or
        // control check.
        mAttackerRef.PlayRadialBlurEffect(durationTime, blurFadeinTime, blurFadeOutTime, blurStrength);
    }

    public void SkillShakeCamera(int _shakeMode, int _shakeCount,bool _useSpecifyID, string _specialIDStr, bool _isBoss,bool _isManual)
    {
        // The shake subject defaults to the attacker; a specified ID replaces it only after
        // parsing and validation succeed.
        ulong characterNotNullID = mAttackerID;
        if(_useSpecifyID == true)
        {
            // An empty, invalid or unresolvable ID string cancels the shake outright instead of
            // falling back to the attacker.
            if(string.IsNullOrEmpty(_specialIDStr) == true)
            {
                return;
            }
            
            if(cCharacterManager.ValidUniqueIDStr(_specialIDStr) == false)
            {
                return;
            }

            characterNotNullID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_specialIDStr);
            if(characterNotNullID == cCharacterManager.ErrorUniqueCharacterID)
            {
                return;
            }

        }

        iCharacterControllerBaseInterface character = null;
        if(_useSpecifyID == true)
        {
            // When the specified ID is the attacker's own, the attacker reference is reused
            // without a manager lookup.
            if(characterNotNullID == mAttackerID)
            {
                character = mAttackerRef;
            }
            else
            {
                character = cCharacterManager.Instance.GetCharacterInAllGroup(characterNotNullID);
            }
        }
        else
        {
            character = mAttackerRef;
        }
        
        if(character == null)
        {
            return;
        }
        
        // No shake happens for a subject that is not an available target.
        if(character.AvailableTarget == false)
        {
            return;
        }

        // 需要摄像机抖动的角色是Manual并且使用抖动开关打开
        if(_isManual == true && character.Manual == true)
        {
            cMainCameraManager.Instance.ShakeCamera(_shakeMode, _shakeCount);
            return;
        }
        
        // 或者需要摄像机抖动的角色是Boss或者大BOSS并且使用抖动开关打开
        if(_isBoss == true && character.Boss == true)
        {
           cMainCameraManager.Instance.ShakeCamera(_shakeMode, _shakeCount);
           return;
        }
        
        // Either switch on without a matching subject means no shake. With both switches off the
        // camera always shakes; for example, _isBoss true on a non-boss, non-manual subject gives
        // no shake, and both false gives a shake.
        if(_isManual == true || _isBoss == true)
        {
            return;
        }
        
        cMainCameraManager.Instance.ShakeCamera(_shakeMode, _shakeCount);
    }

    public void GetSkillUserConfigData(ref float _dmgTime, ref float _dmgLifeTime, ref float _effectPar1, ref float _effectPar2, ref float _effectPar3, ref float _chantLenght, ref float _leadingLenght)
    {
        // Copies seven values from the config: the five SkillPar fields plus the chant and leading
        // times.
        _dmgTime = mSkillControllerContextConfigDataRef.SkillPar_DmgTime;
        _dmgLifeTime = mSkillControllerContextConfigDataRef.SkillPar_LifeTime;
        _effectPar1 = mSkillControllerContextConfigDataRef.SkillPar_EffectPar1;
        _effectPar2 = mSkillControllerContextConfigDataRef.SkillPar_EffectPar2;
        _effectPar3 = mSkillControllerContextConfigDataRef.SkillPar_EffectPar3;
        _chantLenght = mSkillControllerContextConfigDataRef.mSkillChantTime;
        _leadingLenght = mSkillControllerContextConfigDataRef.mSkillLeadingTime;
    }

    public Vector3 GetNpcConfigDataVector3()
    {
        // Always returns the zero vector.
        return Vector3.zero;
    }
    
    /// <summary>
    /// 根据自己的角度检测最近的目标敌人,没有目标则使用默认距离向前走
    /// </summary>
    /// <returns>包含目标的坐标</returns>
    public Vector3 GetEnemyTargetDependAngleAndSkillDistanceCondition()
    {
        // Without a running skill or attacker control, this returns the world origin rather than a
        // point near the attacker.
        if (mSkillIsRunning == false)
        {
            return Vector3.zero;
        }

        if (mIsHasAttackerControl == false)
        {
            return Vector3.zero;
        }
        

        // A manually locked target takes priority. If the lookup fails, the lock is cleared and
        // the search below runs instead.
        if (mManualLockedTargetID != cCharacterManager.ErrorUniqueCharacterID)
        {
            // 优先使用手动锁定的目标
            iCharacterControllerBaseInterface lockedCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(mManualLockedTargetID);
            if (lockedCharacter == null)
            {
                mManualLockedTargetID = cCharacterManager.ErrorUniqueCharacterID;
            }
            else
            {
                return lockedCharacter.RootPosition;
            }
        }

        List<iCharacterController_Damaged_Interface> enemyTargets = cCharacterManager.Instance.DamagedableEnemyList;

        // With no damageable enemies, it returns the point DefaultForwardDistance (2) units ahead;
        // for an attacker at (0,0,0) facing +Z, that is (0,0,2).
        if (enemyTargets.Count == 0)
        {
            return mAttackerRef.RootPosition + mAttackerRef.Root.transform.forward * DefaultForwardDistance;
        }

        // First pass: keep available enemies whose ground-plane distance from the attacker is at
        // most MaxSkillDistance, boundary included.
        float skillDistance = MaxSkillDistance;
        iCharacterController_Damaged_Interface targetChar = null;

        if (_enemyTargets == null)
        {
            _enemyTargets = new List<iCharacterController_Damaged_Interface> ();
        }
        else
        {
            _enemyTargets.Clear();
        }

        Vector3 attackerPosition = mAttackerRef.RootPosition;
        Vector2 attackerGroundPos = Vector2.zero;

        attackerGroundPos.x = attackerPosition.x;
        attackerGroundPos.y = attackerPosition.z;

        for (int i = 0; i < enemyTargets.Count; ++i)
        {
            if (enemyTargets[i].AvailableTarget)
            {
                Vector3 enemyTargetPosition = enemyTargets[i].RootPosition;
                Vector2 enemyGroundPos = Vector2.zero;
                enemyGroundPos.x = enemyTargetPosition.x;
                enemyGroundPos.y = enemyTargetPosition.z;

                float distance = Vector2.Distance(attackerGroundPos, enemyGroundPos);

                if (distance <= skillDistance)
                {
                    _enemyTargets.Add(enemyTargets[i]);
                }
            }
        }

        // Enemies exist but none are in range, so the same forward fallback point is returned.
        if (_enemyTargets.Count == 0)
        {
            return mAttackerRef.RootPosition + mAttackerRef.Root.transform.forward * DefaultForwardDistance;
        }

        // This local hides the field of the same name. Starting at 360, above any Vector2.Angle
        // result (0 to 180), means the first in-range enemy is always taken.
        float _minAngleTarget = 360f;

        float yaw = mAttackerRef.Root.transform.eulerAngles.y;
        // Converts yaw from 0..360 to -180..180; for example, 270 becomes -90.
        float signedYaw = yaw > 180 ? yaw - 360 : yaw;

        Vector2 facing = Vector2.zero;

        // A yaw rotation about Y gives ground facing (sin, cos) in (x, z). For example, yaw 90
        // gives (1, 0), which is +X, and yaw -90 gives (-1, 0).
        facing.x = Mathf.Sin(signedYaw * Mathf.PI / 180f);
        facing.y = Mathf.Cos(signedYaw * Mathf.PI / 180f);

        for (int i = 0; i < _enemyTargets.Count; ++i)
        {
            Vector3 enemyTargetPosition = _enemyTargets[i].RootPosition;
            Vector2 enemyGroundPos = Vector2.zero;
            enemyGroundPos.x = enemyTargetPosition.x;
            enemyGroundPos.y = enemyTargetPosition.z;

            Vector2 directionOfTarget = enemyGroundPos - attackerGroundPos;

            // Vector2.Angle is unsigned, so enemies the same number of degrees to the left and to
            // the right score equally.
            float angle = Vector2.Angle(directionOfTarget.normalized, facing.normalized);
            // Because the comparison is <=, on equal angles the later enemy in the list replaces
            // the earlier one.
            if (angle <= _minAngleTarget)
            {

                _minAngleTarget = angle;

                targetChar = _enemyTargets[i];
            }
        }

        if (targetChar == null)
        {
            return mAttackerRef.RootPosition + mAttackerRef.Root.transform.forward * DefaultForwardDistance;
        }
        // The chosen enemy becomes the locked target, so later calls return its position directly
        // while it exists.
        mManualLockedTargetID = targetChar.ID;

        return targetChar.RootPosition;
    }

    public void SetPauseAllAniAndEffect(bool bIsPause)
    {
        if (bIsPause)
        {
            // Pausing stops animations and effects on every character except the attacker;
            // unpausing ends the pause for all.
            cCharacterManager.Instance.SetPauseAllAniAndEffectNot(mAttackerRef.ID);
        }
        else
        {
            cCharacterManager.Instance.SetEndPauseAllAniAndEffect();
        }
    }

    /// <summary>
    /// 镶嵌摄像头游戏对象上相应的显隐层
    /// </summary>
    public void CameraShowRole(bool bIsShowRole)
    {
        if (null != cMainCameraManager.MainCamera)
        {
            Camera pMainCmrMgr = cMainCameraManager.MainCamera;

            if (bIsShowRole)
            {
                // Showing the role limits the camera to the single DynamicLight layer, built as a
                // one-bit mask (layer 8 would give 256). Hiding sets the mask to -1, which renders
                // every layer.
                pMainCmrMgr.cullingMask = 1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight);
            }
            else
{
                pMainCmrMgr.cullingMask = -1;
            }
	}
    }

    //镜头动画接口
    public void SkillPlayCameraMovie(string _movieKey)
    {
		if(mSkillIsRunning==false)
		{
			return;
		}
		// A null or empty movie key does nothing.
		if(string.IsNullOrEmpty(_movieKey)) 
		{
			return ;          
	    }

        mAttackerRef.PlayCameraMovie(_movieKey);
    }
    
}
