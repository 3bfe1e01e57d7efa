/*
 * Holds the per-character state that an AI decision tree reads and writes while it drives one
 * bound character: locked and enforced targets, the chosen skill and its range settings, hit
 * events, and one pending command with a backup of the last dispatched one. BindCharacter attaches
 * a character and starts the Helper. Update paces Think, which walks the tree through
 * ExecAIDecisionNode only while ValidThink holds, then clears hit events. Tree nodes fill in
 * targets and skills and queue commands through the AICommand_* setters. ExecAICommand, or the
 * skill setters directly, sends the queued command to the Master and moves the state to
 * AISTATE_WAIT_EXEC_COMMAND. InitObject must run before BindCharacter, because it builds the tree
 * and the Helper that binding and unbinding dereference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region context define
/// <summary>
/// One instance serves one character at a time and can be unbound and bound again. Every ID field
/// uses cCharacterManager.ErrorUniqueCharacterID as its empty value, and the *IsValid properties
/// test against that value.
/// </summary>
public class AIDecisionRuntimeContext : iSimpleManagedObjectInterface
{
    // 每 ThinkPeriod 秒执行一次Update()中的思考逻辑;秒为单位	
    public static float ThinkPeriod = 0.2f;

    //AI 移动相关的数据
    public static readonly float MoveDefaultDeltaDistance = 0.05f;          //移动默认达到目标的偏移值
    /// <summary>
    /// Half of this value becomes MOVEACTION_MINDELTA_DISTANCE on the next line. Static
    /// initializers run in textual order, so this field must stay above that one or the product
    /// would read 0.
    /// </summary>
    public static readonly float RCALC_PATH_DELTA_DISTANCE = SectionCell.SECTIONCELLLENGTHHALF;      //重新计算移动路径的偏移值
    /// <summary>
    /// AICommand_Move drops a new move whose target lies no farther than this from its reference
    /// point. The distance is measured on the XZ plane.
    /// </summary>
    public static readonly float MOVEACTION_MINDELTA_DISTANCE = RCALC_PATH_DELTA_DISTANCE * 0.5f;    //产生移动的最小偏移值
    /// <summary>
    /// Seconds accumulated toward the next paced Think in Update; reset to 0 each time Update calls
    /// Think.
    /// </summary>
    public float m_fThinkTime = 0;

    public bool	m_bIsFriendMoveAttac = true;	// 友方是否执行自动移动攻击
	// 敌人相关数据

	//move-attack
	public float m_fThinkSafeMoveTime = 2f;
	/// <summary>
	/// Update sets this back to the error ID each time it runs MoveSafe.
	/// </summary>
	public ulong m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// Passed to UnityLayerAndTags.ProcessLogicGameObjectSetting when CreateHelper builds the
    /// helper GameObject.
    /// </summary>
    public static readonly string AIContextHelperName = "AIContextHelper";

    /// <summary>
    /// ResetAILockedTarget and ClearAllLockedTargetData clear only this ID. ClearEnforcementEnemy
    /// also resets the position and radius below.
    /// </summary>
    private ulong mEnforcementEnemyTarget = cCharacterManager.ErrorUniqueCharacterID;       //强制目标
    private Vector3 mEnforcementEnemyTargetPosition = Vector3.zero;                         //强制目标坐标
    private float mEnforcementEnemyTargetRadius = CharacterConfigDefine.DefaultCharacterRadius; //强制目标半径

    //技能目标属性
    private ulong AILockedTarget_PreFriend = cCharacterManager.ErrorUniqueCharacterID;               //AI 锁定的目标-友方
    /// <summary>
    /// The Pre_ slots keep an earlier lock. ResetAILockedTarget moves the current lock into the
    /// enemy or friend slot by hostility, and drops entries that SkillValidCharacter rejects.
    /// </summary>
    private float AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;    //AI 锁定的目标半径-友方
    private ulong AILockedTarget_PreEnemy = cCharacterManager.ErrorUniqueCharacterID;               //AI 锁定的目标-敌方
    private float AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;    //AI 锁定的目标半径-敌方

    //AIDecisionDefine.ValidTargets 使用区别
    private iCharacterControllerBaseInterface AILockedTargetController;                             //AI 锁定的目标对象
    /// <summary>
    /// The current lock. AITargetIsValid needs both this ID and AILockedTargetController, so an ID
    /// whose controller lookup returned null counts as no target.
    /// </summary>
    private ulong AILockedTarget = cCharacterManager.ErrorUniqueCharacterID;                        //AI 锁定的目标
    private float AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;             //AI 锁定的目标半径
    private Vector3 AILockedTargetPosition = Vector3.zero;                                          //AI 锁定的目标坐标
    /// <summary>
    /// Chooses which Pre_ slot ResetAILockedTarget archives the current lock into; returns to true
    /// whenever the lock is cleared.
    /// </summary>
    private bool IsEnemy = true;                 //是否是敌对目标

    /// <summary>
    /// Lazily filled cache read through NearestEnemy. ResetRuntimeData and BindCharacter empty it,
    /// so the next read queries GameWorld again.
    /// </summary>
    private ulong mNearestEnemyID = cCharacterManager.ErrorUniqueCharacterID;
    
    //移动属性
    private float mMoveDeltaDistance = MoveDefaultDeltaDistance;
    private Vector3 AIMoveTargetPosition = Vector3.zero;
    /// <summary>
    /// ResetRuntimeData overwrites this with Master.Speed.
    /// </summary>
    private float AIMoveSpeed = 1.0f;

    //技能属性
    private int mAISkillID = SkillControllerContextManager.ErrorSkillTemplateID;            //AI操作的技能
    /// <summary>
    /// SetAISkill fills this and the neighbouring skill fields by reference from the skill
    /// configuration. ClearSkill resets only some of them.
    /// </summary>
    private float mAISkillMaxDistance = SkillControllerContextConfigData.DefaultMaxAttackDis;              //技能攻击距离
    private float mAISkillPerfectDistance = SkillControllerContextConfigData.DefaultBestAttackDis;         //技能攻击完美距离
	private float mAISkillMinDistanceLimit = 0.0f;								//技能距离限制
    private bool mSkillAutoMove = true;                                                     //技能自动移动
    /// <summary>
    /// Starts as unknown. SetAISkill may change it; ClearSkill leaves it as it is.
    /// </summary>
    private SkillControllerContextConfigData.SkillType mAISkillType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
	private int mTargetFilterAffixValue = -1;		//目标筛选的附加值,区别盾象队列有些pve技能需要这个值
    /// <summary>
    /// Copied from mAISkillPerfectDistance at the end of every SetAISkill call that passes the
    /// error-ID check, even when the lookup fails.
    /// </summary>
    private float mLastSkillPerfectDistance = SkillControllerContextConfigData.DefaultBestAttackDis;
    public int m_nPreSkillMoveTargetSkillID = -1;
    public ulong m_ulPreSkillMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
	private bool mSkillForceNewTarget = false;                                              //技能攻击强制搜寻新目标
	/// <summary>
	/// Set true by any SetAITarget call that targets the Master itself, and reset by ClearSkill.
	/// ValidExecSkill accepts it in place of a valid target.
	/// </summary>
	private bool mSelfSkill = false;														//自己技能
	private bool mValidMultiSkill = false;												//必须是多目标技能	
	private bool mManualFroceExec = false;												//技能强制执行
	private SkillControllerContextConfigData.TargetFilterType mTopPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;	//目标筛选最高优先级
	private SkillControllerContextConfigData.TargetFilterType mSubPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;	//次优先级
    
    //AI控制的角色受击情况
    private ulong HitedFriendID = cCharacterManager.ErrorUniqueCharacterID;								    //某友方受击者
    /// <summary>
    /// The AIEvent*Hited methods write these attacker IDs. Every Think or ForceThink that runs the
    /// tree clears them afterwards, so the tree sees only hits since its previous pass.
    /// </summary>
    private ulong HitHostAttackerID = cCharacterManager.ErrorUniqueCharacterID;								//托管角色被谁击中了
    private ulong HitLocalPlayerAttackerID = cCharacterManager.ErrorUniqueCharacterID;						//玩家本人被谁击中了
    private ulong HitFriendAttackerID = cCharacterManager.ErrorUniqueCharacterID;							//友方受击的攻击者
    

	/// <summary>
	/// The pending command. The AICommand_* setters write it along with the matching argument
	/// fields. A dispatch resets it to the empty command, and ValidCommand decides whether
	/// ExecAICommand acts on it.
	/// </summary>
	private AICommand.Command mAICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    private Vector3 AICommand_Position = Vector3.zero;
    private float AICommand_MoveSpeed = 1.0f;
    private float AICommand_EulerY = 0.0f;
    private float AICommand_MoveDistance = 0f;
    private ulong AICommand_CharacterID = cCharacterManager.ErrorUniqueCharacterID;
    private int AICommand_SkillID = SkillControllerContextManager.ErrorSkillTemplateID;
    private int AICommand_BuffID = BuffControllerContextManager.ErrorBuffTemplateID;
    private string AICommand_SpecialActionName = string.Empty;

    //命令管理
    private AICommand.Command Pre_AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    /// <summary>
    /// The Pre_ fields are a snapshot that BackupAICommand takes just before a command is handed to
    /// the Master.
    /// </summary>
    private Vector3 Pre_AICommand_Position = Vector3.zero;
    private float Pre_AICommand_MoveSpeed = 1.0f;
    private float Pre_AICommand_EulerY = 0.0f;
    private float Pre_AICommand_MoveDistance = 0f;
    private ulong Pre_AICommand_CharacterID = cCharacterManager.ErrorUniqueCharacterID;
    private int Pre_AICommand_SkillID = SkillControllerContextManager.ErrorSkillTemplateID;
    private int Pre_AICommand_BuffID = BuffControllerContextManager.ErrorBuffTemplateID;
    private string Pre_AICommand_SpecialActionName = string.Empty;

    //AI状态控制
	protected AIState.State mActivedState = AIState.State.AISTATE_UNKOWN;
	/// <summary>
	/// Written by the STATE setter only when the state actually changes.
	/// </summary>
	protected AIState.State mPreActivedState = AIState.State.AISTATE_UNKOWN;
	/// <summary>
	/// ExecAI needs this flag and IsAIActivedState both true. BindCharacter sets both from its
	/// _activeAI argument, and UnbindCharacter clears both.
	/// </summary>
	private bool mExecAIProcess = true;
    private bool IsAIActivedState = false;

    //AI
    private ulong BindCharacterUniqueID = cCharacterManager.ErrorUniqueCharacterID;
    private UInt32 BindCharacterTemplateID = 0;
    private CharacterCamp mCamp = CharacterCamp.Camp_Unkown;
    
    //AI控制的角色
    private iCharacterControllerBaseInterface mMaster;
    /// <summary>
    /// Created once by InitObject and reused across binds. BindCharacter, UnbindCharacter and
    /// Transform dereference it without a null check.
    /// </summary>
    private AIDecisionRuntimeContextHelper Helper;                      //AI的helper,用于挂载一些MonoBehaviour事件
    
    //AI配置
    private AIConfigDataDefine AIConfig;
    
    //AI行为决策树
    private AIDecisionNodeBaseInterface ThinkTreeRoot;
    /// <summary>
    /// Holds every node reached from ThinkTreeRoot, each bound to this context once. The set also
    /// stops ParseAIDecisionNodeThinkTree from revisiting shared or cyclic links.
    /// </summary>
    private HashSet<AIDecisionNodeBaseInterface> BindAINodeSet = new HashSet<AIDecisionNodeBaseInterface>();
    /// <summary>
    /// Stamped with Time.time whenever the tree runs, and moved into the future by AICoolDown;
    /// reset to float.MinValue on each bind.
    /// </summary>
    public float mLastThinkTime = float.MinValue;	//上次思考时间
    #endregion

    #region 强制目标操作
    public ulong EnforcementEnemy
    {
        get { return mEnforcementEnemyTarget; }
        set
        { mEnforcementEnemyTarget = value; }
    }
    public Vector3 EnforcementEnemyPosition
    {
        get { return mEnforcementEnemyTargetPosition; }
        set { mEnforcementEnemyTargetPosition = value; }
    }
    public float EnforcementEnemyRadius
    {
        get { return mEnforcementEnemyTargetRadius; }
        set { mEnforcementEnemyTargetRadius = value; }
    }
    /// <summary>
    /// Only the ID decides validity; the position and radius may hold values from an earlier
    /// target.
    /// </summary>
    public bool EnforcementEnemyIsValid
    {
        get { return !(mEnforcementEnemyTarget == cCharacterManager.ErrorUniqueCharacterID); }
    }
    public void ClearEnforcementEnemy()
    {
        mEnforcementEnemyTarget = cCharacterManager.ErrorUniqueCharacterID;
        mEnforcementEnemyTargetPosition = Vector3.zero;
        mEnforcementEnemyTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
    }
    /// <summary>
    /// Changes only the ID. The position and radius keep whatever the last three-argument call or
    /// ClearEnforcementEnemy left.
    /// </summary>
    public void SetEnforcementEnemyTarget(ulong _enforceTargetID)
    {
        mEnforcementEnemyTarget = _enforceTargetID;
    }

    public void SetEnforcementEnemyTarget(ulong _enforceTargetID, Vector3 _pos, float _radius)
    {
        mEnforcementEnemyTarget = _enforceTargetID;
        mEnforcementEnemyTargetPosition = _pos;
        mEnforcementEnemyTargetRadius = _radius;
    }
    /// <summary>
    /// BindCharacter, UnbindCharacter and Destroy use this to wipe every lock slot. IsEnemy and the
    /// enforcement position and radius are left as they are.
    /// </summary>
    private void ClearAllLockedTargetData()
    {
        mEnforcementEnemyTarget = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTarget_PreEnemy = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTarget_PreFriend = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetController = null;
        AILockedTarget = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetPosition = Vector3.zero;
    }

    public ulong AITarget_PreFriend
    {
        get { return AILockedTarget_PreFriend; }
        set { AILockedTarget_PreFriend = value; }
    }
    public bool PreFriendTargetIsValid
    {
        get { return !(AILockedTarget_PreFriend == cCharacterManager.ErrorUniqueCharacterID); }
    }
    public float AITargetRadius_PreFriend
    {
        get { return AILockedTargetRadius_PreFriend; }
        set { AILockedTargetRadius_PreFriend = value; }
    }
    public ulong AITarget_PreEnemy
    {
        get { return AILockedTarget_PreEnemy; }
        set { AILockedTarget_PreEnemy = value; }
    }
    public bool PreEnemyTargetIsValid
    {
        get { return !(AILockedTarget_PreEnemy == cCharacterManager.ErrorUniqueCharacterID); }
    }
    public float AITargetRadius_PreEnemy
    {
        get { return AILockedTargetRadius_PreEnemy; }
        set { AILockedTargetRadius_PreEnemy = value; }
    }
    /// <summary>
    /// Runs in two phases whose order matters. First it drops any Pre_ entry that
    /// cCharacterManager.SkillValidCharacter rejects. Then it archives the current lock into the
    /// enemy or friend Pre_ slot by IsEnemy, so the just-archived target is not rechecked in this
    /// call. Example: current lock 42 with IsEnemy false replaces the friend slot with 42 and its
    /// radius, and the enemy slot is untouched.
    /// </summary>
    public void ResetAILockedTarget()
    {
        if (AILockedTarget_PreEnemy != cCharacterManager.ErrorUniqueCharacterID)
        {
            if (!cCharacterManager.SkillValidCharacter(AILockedTarget_PreEnemy))
            {
                AILockedTarget_PreEnemy = cCharacterManager.ErrorUniqueCharacterID;
                AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;
            }
        }
        if (AILockedTarget_PreFriend != cCharacterManager.ErrorUniqueCharacterID)
        {
            if (!cCharacterManager.SkillValidCharacter(AILockedTarget_PreFriend))
            {
                AILockedTarget_PreFriend = cCharacterManager.ErrorUniqueCharacterID;
                AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;
            }
        }

        // An empty current lock archives nothing, so existing Pre_ entries survive.
        if (AILockedTarget != cCharacterManager.ErrorUniqueCharacterID)
        {
            if (IsEnemy)
            {
                AILockedTarget_PreEnemy = AILockedTarget;
                AILockedTargetRadius_PreEnemy = AILockedTargetRadius;
            }
            else
            {
                AILockedTarget_PreFriend = AILockedTarget;
                AILockedTargetRadius_PreFriend = AILockedTargetRadius;
            }
        }
        // The current lock and the enforced ID are then cleared in every case, and IsEnemy returns
        // to its default.
        AILockedTargetController = null;
        AILockedTarget = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetPosition = Vector3.zero;
        IsEnemy = true;
        mEnforcementEnemyTarget = cCharacterManager.ErrorUniqueCharacterID;
    }

	/// <summary>
	/// Called once per frame by the helper. How often Think is paced depends on the character and
	/// AI state; the safe-move countdown runs on its own.
	/// </summary>
	public void Update()
	{
		//执行思考节奏:注:怪物播死亡动作时会进入IDLE状态,所以限定为FRIEND,不然死亡动作播一半时就会卡在第一帧画面
		if (Master.IDLE && Master.Friend)
		{
			// The counter grows only while it is at or below ThinkPeriod; on the frame after it
			// passes, Think runs instead. With ThinkPeriod 0.2 and a steady deltaTime of 0.1, the
			// counter reads 0.1, 0.2, then 0.3, and Think fires on the fourth frame, about every
			// 0.4 s.
			if (m_fThinkTime <= ThinkPeriod)
			{
				m_fThinkTime += Time.deltaTime;
			}
			else
			{
				m_fThinkTime = 0;
				Think();
			}
		}
		// This block shares m_fThinkTime with the one above, so an idle friendly character in STBY
		// advances the counter twice in the same frame.
		if (STATE == AIState.State.AISTATE_STBY)
		{
			if (m_fThinkTime <= ThinkPeriod)
			{
				m_fThinkTime += Time.deltaTime;
			}
			else
			{
				m_fThinkTime = 0;
				Think();
			}
		}
		// In MOVE, Think is attempted on every frame with no pacing.
		if (STATE == AIState.State.AISTATE_MOVE)
		{
			m_fThinkTime = 0;
			Think();
		}

		//执行移动并攻击
                if (m_fThinkSafeMoveTime <= 0.0f && Master.mLockSkillID == 0)
		{
			// Reached once the two-second countdown has run out and the Master holds no locked
			// skill. While a skill is locked, the counter keeps falling below zero, so MoveSafe
			// runs on the first frame the lock is released.
			MoveSafe();
			m_fThinkSafeMoveTime = 2.0f; 
			m_ulSafeMoveTargetId = cCharacterManager.ErrorUniqueCharacterID;
		}
		else
		{
			m_fThinkSafeMoveTime -= Time.deltaTime;
		}
	}

	// 执行安全移动
	public void MoveSafe()
	{
		Vector3 safePos = Master.RootPosition;
		// Fleeing needs safe-move type 1, no ship skill in progress, a Master standing still, a
		// positive safe range, and GameWorld reporting an enemy alive for this MasterID.
		if (Config.AIDisposition_SafeMoveType == 1 && !GameSkillSelect.m_s_bIsExceShipSkill && Master != null && !Master.IsMove
			&& Config.AIDisposition_SafeRang > 0.0f && GameWorld.Instance.EnemyIsAlive(MasterID))
		{
			ulong nearestEnemyID = GameWorld.Instance.GetNearestEnemy(MasterID);
			if (nearestEnemyID != cCharacterManager.ErrorUniqueCharacterID)
			{
				iCharacterControllerBaseInterface enemy = cCharacterManager.Instance.GetCharacterInAllGroup(nearestEnemyID);
				if (enemy == null)
				{
					return;
				}
				Vector3 enemyPos = enemy.RootPosition;
				// Putting the enemy at the Master's height makes the range test horizontal.
				enemyPos.y = Master.RootPosition.y;
				// Flees when the gap is inside the safe range minus the Master's radius. Example:
				// SafeRang 5 and radius 1 give a threshold of 4, so an enemy 3 away triggers a
				// move and one 4.5 away does not.
				if (Config.AIDisposition_SafeRang - Master.Config.mCharacterRadius > Vector3.Distance(enemyPos, Master.RootPosition))
				{
					// The target lies SafeRang from the Master, directly away from the enemy. If
					// both positions coincide, the normalized direction is zero, and the 0.1 check
					// below rejects the result.
					safePos = Master.RootPosition - enemyPos;
					safePos = Master.RootPosition + safePos.normalized * Config.AIDisposition_SafeRang;
					// The height is raised before NavigationCommon.GetValidNavPosition resolves
					// the point. A result of SectionCell.ERRORPOSITIONVEC3 means no usable
					// position and ends the attempt.
					safePos.y = 1000.0f;

					Vector3 navPos = NavigationCommon.GetValidNavPosition(safePos);
					if (navPos == SectionCell.ERRORPOSITIONVEC3)
					{
						return;
					}

					Vector3 masterPos = Master.RootPosition;
					// Comparing at the nav point's height keeps the distance horizontal. A
					// resolved point within 0.1 of the Master produces no move.
					masterPos.y = navPos.y;
					float dis = Vector3.Distance(navPos, masterPos);
					if (dis <= 0.1f)
					{
						return;
					}

					// The move is issued as a manual command: ExecManualCommand is flagged before
					// MoveTo_Unity_ManualInputCommand is called.
					Master.ExecManualCommand = true;
					Master.MoveTo_Unity_ManualInputCommand(navPos);
				}
			}
		}
	}

    /// <summary>
    /// Forgets only the archived Pre_ targets; the current lock is untouched.
    /// </summary>
    public void ClearPreTargets()
    {
        AILockedTarget_PreEnemy = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius_PreEnemy = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTarget_PreFriend = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius_PreFriend = CharacterConfigDefine.DefaultCharacterRadius;
    }
    /// <summary>
    /// Clears the current lock without archiving it, unlike ResetAILockedTarget.
    /// </summary>
    public void ClearAITarget()
    {
        AILockedTargetController = null;
        AILockedTarget = cCharacterManager.ErrorUniqueCharacterID;
        AILockedTargetRadius = CharacterConfigDefine.DefaultCharacterRadius;
        AILockedTargetPosition = Vector3.zero;
        IsEnemy = true;
    }
	/// <summary>
	/// Targeting the Master itself also marks the skill as a self skill and is never hostile. For
	/// another ID, the lock changes only when cCharacterManager finds the character; otherwise the
	/// previous lock stays. Hostility comes from GameWorld.IsFriend.
	/// </summary>
	public void SetAITarget(ulong _characterID)
	{
		if (_characterID == Master.ID)
		{
			mSelfSkill = true;
			AITargetController = Master;
			AITarget = MasterID;
			AITargetPosition = Master.RootPosition;
			AITargetRadius = Master.CharacterRadius;
			IsEnemy = false;
		}
		else
		{
			iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(_characterID);
			if (character != null)
			{
				AITargetController = character;
				AITarget = _characterID;
				AITargetPosition = character.RootPosition;
				AITargetRadius = character.CharacterRadius;
				IsEnemy = !GameWorld.Instance.IsFriend(Master.ID, AITarget);
			}
		}
	}
    /// <summary>
    /// Uses the caller's position and radius instead of reading them from the character, and always
    /// replaces the lock. If the lookup returns null, the ID is still stored but AITargetIsValid
    /// stays false.
    /// </summary>
    public void SetAITarget(ulong _characterID, Vector3 _pos, float _radius)
    {
        if (_characterID == Master.ID)
        {
            mSelfSkill = true;
            AITargetController = Master;
            AITarget = MasterID;
            AITargetPosition = Master.RootPosition;
            AITargetRadius = Master.CharacterRadius;
            IsEnemy = false;
        }
        else
        {
            AITargetController = cCharacterManager.Instance.GetCharacterInAllGroup(_characterID);
            AITarget = _characterID;
            AITargetPosition = _pos;
            AITargetRadius = _radius;
            IsEnemy =!GameWorld.Instance.IsFriend(Master.ID, AITarget) ;
        }
    }
    /// <summary>
    /// Same as the overload above, but hostility is taken from _isEnemy instead of GameWorld.
    /// </summary>
    public void SetAITarget(ulong _characterID, Vector3 _pos, float _radius, bool _isEnemy)
    {
        if (_characterID == Master.ID)
        {
            mSelfSkill = true;
            AITargetController = Master;
            AITarget = MasterID;
            AITargetPosition = Master.RootPosition;
            AITargetRadius = Master.CharacterRadius;
            IsEnemy = false;
        }
        else
        {
            AITargetController = cCharacterManager.Instance.GetCharacterInAllGroup(_characterID);
            AITarget = _characterID;
            AITargetPosition = _pos;
            AITargetRadius = _radius;
            IsEnemy = _isEnemy;
        }
    }
    bool Enemy
    {
        get
        {
            return IsEnemy;
        }
    }
    public ulong AITarget
    {
        get { return AILockedTarget; }
        set { AILockedTarget = value; }
    }
    public iCharacterControllerBaseInterface AITargetController
    {
        get
        {
            return AILockedTargetController;
        }
        set
        {
            AILockedTargetController = value;
        }
    }
    public Vector3 AITargetPosition
    {
        get { return AILockedTargetPosition; }
        set { AILockedTargetPosition = value; }
    }
    public float AITargetRadius
    {
        get { return AILockedTargetRadius; }
        set { AILockedTargetRadius = value; }
    }
    public bool AITargetIsValid
    {
        get { return !(AILockedTarget == cCharacterManager.ErrorUniqueCharacterID || AILockedTargetController==null); }
    }
    /// <summary>
    /// False whenever the lock is invalid, even if the stored ID equals MasterID.
    /// </summary>
    public bool AITargetIsSelf
    {
        get { if (AITargetIsValid) { return MasterID == AILockedTarget; } return false; }
    }

    #region 运行期相关数据
    /// <summary>
    /// Restores movement defaults from the Master and empties the nearest-enemy cache, so it needs
    /// a bound Master.
    /// </summary>
    public void ResetRuntimeData()
    {
        mMoveDeltaDistance = MoveDefaultDeltaDistance;  //偏移距离默认值
        AIMoveSpeed = Master.Speed;       //移动速度置为角色默认值
        AIForceMoveAction = false;        //偏移移动设置为false
        mNearestEnemyID = cCharacterManager.ErrorUniqueCharacterID;
    }
    /// <summary>
    /// Queries GameWorld only while the cache holds the error ID. If that query itself returns the
    /// error ID, the next read asks again.
    /// </summary>
    public ulong NearestEnemy
    { 
        get {
            if (mNearestEnemyID == cCharacterManager.ErrorUniqueCharacterID)
            {
                mNearestEnemyID = GameWorld.Instance.GetNearestEnemy(MasterID); 
            }
            return mNearestEnemyID;
        } 
    }
    #endregion

    #region AI move
    public float MoveDelta
    {
        get { return mMoveDeltaDistance; }
        // Mathf.Clamp with the value itself as the upper bound acts as a floor: 0.01 becomes
        // MoveDefaultDeltaDistance (0.05), while 0.3 is kept.
        set { mMoveDeltaDistance = Mathf.Clamp(value, MoveDefaultDeltaDistance, value); }
    }
    public Vector3 MovePosition
    {
        get { return AIMoveTargetPosition; }
        set { AIMoveTargetPosition = value; }
    }
    public float MoveSpeed
    {
        get { return AIMoveSpeed; }
        set { AIMoveSpeed = value; }
    }
    public bool ForceMove
    {
        // AIConfigDataDefine.GlobalDisableAIRollSkill forces this true for every context whatever
        // the stored flag, and the setter cannot override it.
        get { return AIForceMoveAction || AIConfigDataDefine.GlobalDisableAIRollSkill; }
        set { AIForceMoveAction = value; }
    }
    private bool AIForceMoveAction = false;
    private float AIRotateToEulerY = 0.0f;
    public float Rotate
    {
        get { return AIRotateToEulerY; }
        set { AIRotateToEulerY = value; }
    }
    /// <summary>
    /// Tries the top-priority filter first, then falls back to the sub-priority filter with the
    /// same filter affix; true if either matches. Both filters come from the last successful
    /// SetAISkill and are FILTERTYPE_NOTARGET after ClearSkill.
    /// </summary>
    public bool MatchSkillTargetCondition(ulong _targetID, bool _isEnemy)
    {
		if (SkillControllerContextConfigData.MatchSkillTargetCondition(Master.ID, _targetID, TopPriority, TargetFilterAffix, _isEnemy))
		{
			return true;
		}
		else
		{
			if (SkillControllerContextConfigData.MatchSkillTargetCondition(Master.ID, _targetID, SubPriority, TargetFilterAffix, _isEnemy))
			{
				return true;
			}
		}
		return false;
    }
	/// <summary>
	/// Same two-step fallback, using the strict matcher.
	/// </summary>
	public bool MatchSkillTargetConditionStrict(ulong _targetID, bool _isEnemy)
	{
		if (SkillControllerContextConfigData.MatchSkillTargetConditionStrict(Master.ID, _targetID, TopPriority, TargetFilterAffix, _isEnemy))
		{
			return true;
		}
		else
		{
			if (SkillControllerContextConfigData.MatchSkillTargetConditionStrict(Master.ID, _targetID, SubPriority, TargetFilterAffix, _isEnemy))
			{
				return true;
			}
		}
		return false;
	}
	public bool TargetIsSelf(ulong _targetID)
	{
		return _targetID == Master.ID;
	}
    #endregion

	#region AI skill
	/// <summary>
	/// The error ID returns early and changes nothing. Otherwise the skill manager writes the type,
	/// distances, flags, filters and minimum limit straight into the fields by reference. AISkill
	/// is set only when that lookup reports success; otherwise it becomes the error ID.
	/// </summary>
	public void SetAISkill(int _skillTemplate)
	{
		if (_skillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
		{
			return;
		}
		if (SkillControllerContextManager.Instance.GetSkillConfigData(_skillTemplate, ref mAISkillType,
            ref mAISkillMaxDistance, ref mAISkillPerfectDistance, ref mSkillForceNewTarget, ref mSkillAutoMove, ref mManualFroceExec, 
			ref mTopPriorityTarget, ref mSubPriorityTarget, ref mTargetFilterAffixValue, ref mAISkillMinDistanceLimit))
		{
			AISkill = _skillTemplate;
		}
		else
		{
			AISkill = SkillControllerContextManager.ErrorSkillTemplateID;
		}
		mLastSkillPerfectDistance = mAISkillPerfectDistance;
	}

    public float BindNormalSkillDistance 
    {
        get { return Master.BindNormalSkillDistance; }
    }
    public float LastSkillPerfectDistance
    {
        get { return mLastSkillPerfectDistance; }
    }
	public SkillControllerContextConfigData.TargetFilterType TopPriority
	{
        get { return mTopPriorityTarget; }
	}
    public SkillControllerContextConfigData.TargetFilterType SubPriority 
    {
        get { return mSubPriorityTarget; }
    }
    public SkillControllerContextConfigData.SkillType AISkillType
    {
        get { return mAISkillType; }
    }
	public int TargetFilterAffix
	{
		get { return mTargetFilterAffixValue; }
    }
    public bool ForceNewTarget
    {
        get { return mSkillForceNewTarget; }
    }

    /// <summary>
    /// Setting this directly skips SetAISkill, so the distance and filter fields keep the values of
    /// whichever skill set them last.
    /// </summary>
    public int AISkill
    {
        get { return mAISkillID; }
        set { mAISkillID = value; }
    }
	public bool SelfSkill
	{
		get { return mSelfSkill; }
		set { mSelfSkill = value; }
	}
	public bool ValidMultiSkill
	{
		get { return mValidMultiSkill; }
		set { mValidMultiSkill = value; }
	}
	public float AISkillMaxDistance
	{
		get { return mAISkillMaxDistance; }
		set { mAISkillMaxDistance = value; }
	}
	public bool ManualForceExec { get { return mManualFroceExec; } }
    public float AISkillPerfectDistance
    {
        get { return mAISkillPerfectDistance; }
        set { mAISkillPerfectDistance = value; }
    }
	//技能最小距离限制
	public float AISkillMinLimit
	{
		get { return mAISkillMinDistanceLimit; }
	}
	/// <summary>
	/// A limit of 0, the value ClearSkill restores, means no minimum distance.
	/// </summary>
	public bool AISkillHasMinLimit
	{
		get { return mAISkillMinDistanceLimit > 0.0f; }
	}
    public bool AISkillAutoMove
    {
        get { return mSkillAutoMove; }
    }  
    public bool SkillIsValid
    {
        get { return !(AISkill == SkillControllerContextManager.ErrorSkillTemplateID); }
	}

	/// <summary>
	/// Resets the skill ID, flags, filters and minimum limit. The skill type, max and perfect
	/// distances and the force-new-target flag keep their last values until the next SetAISkill.
	/// </summary>
	public void ClearSkill()
	{
		mAISkillID = SkillControllerContextManager.ErrorSkillTemplateID;
        mSelfSkill = false;
        mSkillAutoMove = true;
        mValidMultiSkill = false;
		mManualFroceExec = false;
		mTopPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
		mSubPriorityTarget = SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET;
		mAISkillMinDistanceLimit = 0.0f;
	}

    //is valid
    public bool ValidExecSkill
    {
        // A skill can run when it is set and it either has a valid target, targets the Master, or
        // is marked as multi-target.
        get { return SkillIsValid && (AITargetIsValid || SelfSkill || ValidMultiSkill); }
    }
	#endregion 

	#region 受击事件

    public bool ValidHostHitedEvent
    {
        get { return !(HitHostAttackerID == cCharacterManager.ErrorUniqueCharacterID); }
    }
    public ulong HitHostID
    {
        get { return HitHostAttackerID; }
    }
    /// <summary>
    /// Only the latest attacker is kept; a second hit before the next think overwrites the first.
    /// </summary>
    public void AIEventHostHited(ulong attackerID)
    {
        HitHostAttackerID = attackerID;
    }
    public void AIEventLocalPlayerHited(ulong attackerID)
    {
        HitLocalPlayerAttackerID = attackerID;
    }
    public void AIEventFriendHited(ulong _friendID, ulong attackerID)
    {
        HitedFriendID = _friendID;
        HitFriendAttackerID = attackerID;
    }

    public void ResetHitedEvent()
    {
        HitedFriendID = cCharacterManager.ErrorUniqueCharacterID;
        HitHostAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        HitLocalPlayerAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        HitFriendAttackerID = cCharacterManager.ErrorUniqueCharacterID;
    }
    #endregion

    #region auto manual
    public bool HostManual
    {
        get { return Master.Manual; }
    }
    public bool HostAuto
    {
        get { return Master.Auto; }
    }
    #endregion

    #region AI Command Interface
    //执行ai决策节点任务
    public void ExecAIDecisionNode(AIDecisionNodeBaseInterface _nextNode)
    {
        if (_nextNode == null)
        {
            return;
        }

        // Each node is entered, decides, then applies its result, always in that order. A null
        // node is skipped above.
        _nextNode.__EnterNode();
        _nextNode.__ExecDecisionProcess();
        _nextNode.__ExecDecisionResult();
    }

	/// <summary>
	/// Both state groups queue the same fire-skill command; any other state queues the empty
	/// command. Unlike the other AICommand_* setters, this one dispatches at once through
	/// ExecAICommand_STATE_STBY, without the ExecAI, ValidCommand and state checks that
	/// ExecAICommand applies.
	/// </summary>
	public void AICommand_ExecSkillLocal(int SkillTemplateID)
    {
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                AICommand_Command = AICommand.Command.AICommand_FireSkill_Local;
                AICommand_SkillID = SkillTemplateID;
                break;
            case AIState.State.AISTATE_SKILL:
            case AIState.State.AISTATE_WAIT_EXEC_COMMAND:
                AICommand_Command = AICommand.Command.AICommand_FireSkill_Local;
                AICommand_SkillID = SkillTemplateID;
                break;
            default:
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                break;
        }

        ExecAICommand_STATE_STBY();
    }
    /// <summary>
    /// Same pattern as AICommand_ExecSkillLocal, also storing the target position.
    /// </summary>
    public void AICommand_ExecSkillPosition(int SkillTemplateID, Vector3 Position)
    {
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                AICommand_Command = AICommand.Command.AICommand_FireSkill_ToPosition;
                AICommand_SkillID = SkillTemplateID;
                AICommand_Position = Position;
                break;
            case AIState.State.AISTATE_SKILL:
            case AIState.State.AISTATE_WAIT_EXEC_COMMAND:
                AICommand_Command = AICommand.Command.AICommand_FireSkill_ToPosition;
                AICommand_SkillID = SkillTemplateID;
                AICommand_Position = Position;
                break;
            default:
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                break;
        }
        ExecAICommand_STATE_STBY();
    }
    /// <summary>
    /// Same pattern with a target character. The dispatcher fires only if that character passes
    /// SkillValidCharacter.
    /// </summary>
    public void AICommand_ExecSkillCharacter(int SkillTemplateID, ulong targetID)
    {
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                AICommand_Command = AICommand.Command.AICommand_FireSkill_ToCharacter;
                AICommand_SkillID = SkillTemplateID;
                AICommand_CharacterID = targetID;
                break;
            case AIState.State.AISTATE_SKILL:
            case AIState.State.AISTATE_WAIT_EXEC_COMMAND:
                AICommand_Command = AICommand.Command.AICommand_FireSkill_ToCharacter;
                AICommand_SkillID = SkillTemplateID;
                AICommand_CharacterID = targetID;
                break;
            default:
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                break;
        }

        ExecAICommand_STATE_STBY();
    }

    /// <summary>
    /// Queues a move without dispatching it; ExecAICommand sends it later. A negative distance is
    /// clamped to 0, and this store happens even when the method returns early below.
    /// </summary>
    public void AICommand_Move(Vector3 Position, float _speed, float _distance = 0)
    {
        AICommand_MoveDistance = Mathf.Clamp( _distance, 0.0f, _distance);
        Vector2 tempPos2;
        tempPos2.x = Position.x; tempPos2.y = Position.z;
        // A ground height of -100 at the target's XZ point makes the call return with the pending
        // command unchanged.
        if (NavigationCommon.GetGroundHeight(tempPos2) == -100f)
        {
            return;
        }

        Vector2 tempPos1 = Vector2.zero;
        float dis = 0;
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
                {
                    tempPos1.x = Master.RootPosition.x; tempPos1.y = Master.RootPosition.z;
                    dis = Vector2.Distance(tempPos2, tempPos1);
                    // In STBY the threshold is measured from where the Master stands. If the
                    // target is closer than that, the pending command is left as it was.
                    if (dis > MOVEACTION_MINDELTA_DISTANCE)
                    {
                        AICommand_Command = AICommand.Command.AICommand_Move;
                        AICommand_Position = Position; AICommand_MoveSpeed = _speed;
                    }
                }
                break;
            case AIState.State.AISTATE_MOVE:
                {
                    // In MOVE the new target is compared with the previously queued move position
                    // instead, so small re-targets during a move are ignored. Example: with a
                    // threshold of 0.5, a target 0.3 from the last queued point keeps the old
                    // command.
                    tempPos1.x = AICommand_Position.x; tempPos1.y = AICommand_Position.z;
                    dis = Vector2.Distance(tempPos2, tempPos1);
                    if (dis > MOVEACTION_MINDELTA_DISTANCE)
                    {
                        AICommand_Command = AICommand.Command.AICommand_Move;
                        AICommand_Position = Position; AICommand_MoveSpeed = _speed;
                    }
                }
                break;
            // In any other state the move is refused by queuing the empty command.
            default:
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                break;
        }
    }
    public void AICommand_Sprint(Vector3 Position)
    {
        // The target height is replaced by the ground height at its XZ point before queuing. Only
        // STBY and MOVE accept a sprint.
        Position.y = NavigationCommon.GetGroundHeight(Position.x, Position.z);
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                AICommand_Command = AICommand.Command.AICommand_Sprint;
                AICommand_Position = Position;
                break;
            default:
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                break;
        }

    }
    /// <summary>
    /// Queued only from STBY; every other state queues the empty command.
    /// </summary>
    public void AICommand_RotateTo(float _eulerY, float _rotateSpeed = 30.0f)
    {
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
                {
                    AICommand_Command = AICommand.Command.AICommand_RotateTo;
                    AICommand_EulerY = _eulerY;
                }
                break;
            default:
                AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                break;
        }
    }
    /// <summary>
    /// Outside STBY and MOVE the call does nothing and leaves any pending command in place, whereas
    /// the other setters clear it.
    /// </summary>
    public void AICommand_DirectSyncPosition(Vector3 _SyncPosition)
    {
        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
            case AIState.State.AISTATE_MOVE:
                AICommand_Command = AICommand.Command.AICommand_DirectSyncPosition;
                AICommand_Position = _SyncPosition;
                break;
            default:
                break;
        }
    }
    public void AICommand_Empty()
    {
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    //set get
    //command
    AICommand.Command AICommand_Command
    {
        get
        {
            return mAICommand_Command;
        }
        set
        {
            mAICommand_Command = value;
        }
    }

    public Vector3 AICommand_MovePosition
    {
        get { return AICommand_Position; }
    }
    //command manager
    void BackupAICommand()
    {
        // Copies every argument field, not just those of the current command, so the snapshot
        // holds whatever the setters last wrote.
        Pre_AICommand_Command = AICommand_Command;
        Pre_AICommand_Position = AICommand_Position;
        Pre_AICommand_CharacterID = AICommand_CharacterID;
        Pre_AICommand_SkillID = AICommand_SkillID;
        Pre_AICommand_BuffID = AICommand_BuffID;
        Pre_AICommand_SpecialActionName = AICommand_SpecialActionName;
        Pre_AICommand_EulerY = AICommand_EulerY;
        Pre_AICommand_MoveDistance = AICommand_MoveDistance;
        Pre_AICommand_MoveSpeed = AICommand_MoveSpeed;
    }
    void ClearCommand()
    {
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    /// <summary>
    /// Seven commands count. The empty command, SpecialAction and the buff commands do not, so
    /// ExecAICommand returns without acting on them.
    /// </summary>
    public bool ValidCommand
    {
        get
        {
            return
            (AICommand_Command == AICommand.Command.AICommand_FireSkill_Local ||
            AICommand_Command == AICommand.Command.AICommand_FireSkill_ToCharacter ||
            AICommand_Command == AICommand.Command.AICommand_FireSkill_ToPosition ||
            AICommand_Command == AICommand.Command.AICommand_Move ||
            AICommand_Command == AICommand.Command.AICommand_Sprint ||
            AICommand_Command == AICommand.Command.AICommand_RotateTo ||
            AICommand_Command == AICommand.Command.AICommand_DirectSyncPosition)
            ;
        }
    }
    /// <summary>
    /// Dispatches the pending command only when the AI may execute and ValidCommand accepts it. In
    /// states other than STBY and MOVE the command is discarded instead.
    /// </summary>
    public void ExecAICommand()
    {
        if (!ExecAI)
        {
            return;
        }
        if (!ValidCommand)
        {
            return;
        }

        switch (STATE)
        {
            case AIState.State.AISTATE_STBY:
                {
                    ExecAICommand_STATE_STBY();
                }
                break;
            case AIState.State.AISTATE_MOVE:
                {
                    ExecAICommand_STATE_MOVE();
                }
                break;
            default:
                {
                    AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
                }
                break;
        }
    }

    /// <summary>
    /// Every handled command is backed up first. Commands that reach the Master switch STATE to
    /// AISTATE_WAIT_EXEC_COMMAND before the call, so a state change the Master makes during that
    /// call is not overwritten. The pending command is emptied at the end, so each command is sent
    /// at most once.
    /// </summary>
    private void ExecAICommand_STATE_STBY()
    {
        switch (AICommand_Command)
        {
            case AICommand.Command.AICommand_FireSkill_Local:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.Attack_AICommand(AICommand_SkillID);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToPosition:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.Attack_AICommand(AICommand_SkillID, AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToCharacter:
                {
                    BackupAICommand();
                    // An invalid target character is still backed up and then discarded, and STATE
                    // stays where it was.
                    if (cCharacterManager.SkillValidCharacter(AICommand_CharacterID))
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                        Master.Attack_AICommand(AICommand_SkillID, AICommand_CharacterID);
                    }
                }
                break;
            case AICommand.Command.AICommand_SpecialAction:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToSelf:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToCharacter:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_Move:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.MoveTo_Logic_AICommand(AICommand_Position, AICommand_MoveSpeed, AICommand_MoveDistance);
                }
                break;
            case AICommand.Command.AICommand_Sprint:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.Sprint_ManualCommand(AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_RotateTo:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_DirectSyncPosition:
                {
                    BackupAICommand();
                    // Position sync goes straight to the Master and leaves STATE unchanged.
                    Master.DirectSyncPosoition_AICommand(AICommand_Position);
                }
                break;
        }
        // Emptying happens for every command value, including ones with no case above.
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }

    /// <summary>
    /// Mirrors the STBY handler, except that SpecialAction and RotateTo have no case here and are
    /// only emptied.
    /// </summary>
    private void ExecAICommand_STATE_MOVE()
    {
        switch (AICommand_Command)
        {
            case AICommand.Command.AICommand_FireSkill_Local:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.Attack_AICommand(AICommand_SkillID);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToPosition:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.Attack_AICommand(AICommand_SkillID, AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_FireSkill_ToCharacter:
                {
                    BackupAICommand();
                    if (cCharacterManager.SkillValidCharacter(AICommand_CharacterID))
                    {
                        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                        Master.Attack_AICommand(AICommand_SkillID, AICommand_CharacterID);
                    }
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToSelf:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_AttachBuff_ToCharacter:
                {
                    BackupAICommand();
                }
                break;
            case AICommand.Command.AICommand_Move:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.MoveTo_Logic_AICommand(AICommand_Position, AICommand_MoveSpeed, AICommand_MoveDistance);
                }
                break;
            case AICommand.Command.AICommand_Sprint:
                {
                    BackupAICommand();
                    STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
                    Master.Sprint_ManualCommand(AICommand_Position);
                }
                break;
            case AICommand.Command.AICommand_DirectSyncPosition:
                {
                    BackupAICommand();
                    Master.DirectSyncPosoition_AICommand(AICommand_Position);
                }
                break;
        }
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
    }
    #endregion

    #region Think
    /// <summary>
    /// Setting the same state again keeps the previous-state record intact.
    /// </summary>
    public AIState.State STATE
    {
        get
        {
            return mActivedState;
        }
        set
        {
            if(mActivedState!=value)
            {
                mPreActivedState = mActivedState;
                mActivedState = value;
            }
        }
    }
    /// <summary>
    /// Thinking needs STBY or MOVE, ExecAI, no challenge settlement in progress and the global AI
    /// switch. Heroes then follow HeroExecAI, and every other character follows EnemyExecAI.
    /// </summary>
    public bool ValidThink
    {
        get
        {
            bool result = false;
            if (STATE == AIState.State.AISTATE_STBY || STATE == AIState.State.AISTATE_MOVE)
            {
                if (ExecAI && !cGameChiefDispatcher.mChallengeSellteIsProcessing && AIDecisionManager.GlobalExecAI)
                {
                    result = Master.Hero ? AIDecisionManager.HeroExecAI : AIDecisionManager.EnemyExecAI;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
    }


    /// <summary>
    /// The setter writes only mExecAIProcess, so AIActived is still needed for ExecAI to read true.
    /// </summary>
    public bool ExecAI
    {
        get
        {
            return mExecAIProcess && IsAIActivedState;
        }
        set
        {
            mExecAIProcess = value;
        }
    }
    /// <summary>
    /// Activation and deactivation only toggle the flag; repeated calls change nothing.
    /// </summary>
    public void AIActived()
    {
        if (IsAIActivedState)
        {
            return;
        }
        IsAIActivedState = true;
    }
    public void AIDeactived()
    {
        if(!IsAIActivedState)
        {
            return;
        }
        IsAIActivedState = false;
    }

    /// <summary>
    /// Non-positive times are ignored. A positive time is capped at 3.4028235e+37 and added to
    /// Time.time; for example, 1.5 at Time.time 10 stores 11.5.
    /// </summary>
    public void AICoolDown(float _coolDownTime)
    {
        if (_coolDownTime > 0.0f)
        {
            _coolDownTime = Mathf.Clamp(_coolDownTime, 0.0f, 3.4028235e+37f);
            mLastThinkTime = Time.time + _coolDownTime;
        }
    }

    /// <summary>
    /// Runs the whole tree once from its root, then clears hit events. Does nothing when ValidThink
    /// is false or no tree was bound.
    /// </summary>
    public void Think()
    {
        if (!ValidThink)
        {
            return;
        }

        if (ThinkTreeRoot != null)
        {
            mLastThinkTime = Time.time;
            ExecAIDecisionNode(ThinkTreeRoot);
            ResetHitedEvent();
        }
    }
    /// <summary>
    /// With bIsForce true the ValidThink gate is skipped, so the tree runs in any state as long as
    /// a root exists. With the default false it behaves like Think.
    /// </summary>
    public void ForceThink(bool bIsForce = false)
    {
		if (!bIsForce && !ValidThink)
        {
            return;
        }

        if (ThinkTreeRoot != null)
        {
            mLastThinkTime = Time.time;
            ExecAIDecisionNode(ThinkTreeRoot);
            ResetHitedEvent();
        }
    }
    #endregion

    #region 基本设置
    #region 角色属性
    public ulong MasterID
    {
        get { return BindCharacterUniqueID; }
    }
    /// <summary>
    /// Returns 0 when no character is bound, instead of the error ID used elsewhere.
    /// </summary>
    public ulong CharacterUUID
    {
        get
        {
            if (mMaster == null)
            {
                return 0;
            }
            return mMaster.CharacterUUID;
        }
    }
    public CharacterCamp Camp
    {
        get { return mCamp; }
    }
    #endregion

    #region 对象关系
    public iCharacterControllerBaseInterface Master
    {
        get { return mMaster; }
    }
    /// <summary>
    /// _master must be non-null. Binding resets the state to STBY, empties the pending and
    /// backed-up commands, clears all locks, hit events and the nearest-enemy cache, and applies
    /// _activeAI to both activation flags. Only then does it show the Helper and start its think
    /// loop.
    /// </summary>
    public void BindCharacter(iCharacterControllerBaseInterface _master, bool _activeAI = true)
    {
        mMaster = _master;
        BindCharacterUniqueID = mMaster.ID;
        BindCharacterTemplateID = mMaster.TemplateID;
        mCamp = _master.Camp;
        AIConfig = _master.Config.AIConfig;
        mActivedState = AIState.State.AISTATE_STBY;
        mPreActivedState = AIState.State.AISTATE_STBY;
        AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
        Pre_AICommand_Command = AICommand.Command.AICommand_EmptyCommand;
		ClearAllLockedTargetData();
        mLastSkillPerfectDistance = SkillControllerContextConfigData.DefaultBestAttackDis;
        HitedFriendID = cCharacterManager.ErrorUniqueCharacterID;
        HitHostAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        HitLocalPlayerAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        HitFriendAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        mNearestEnemyID = cCharacterManager.ErrorUniqueCharacterID;
        IsAIActivedState = _activeAI;
        mExecAIProcess = _activeAI;
        mLastThinkTime = float.MinValue;
        Helper.gameObject.SetActive(true);
        Helper.StartThink(); 
    }
    /// <summary>
    /// Stops the Helper before clearing state. Hit events, commands, Camp and Config keep their
    /// last values until the next BindCharacter.
    /// </summary>
    public void UnbindCharacter()
    {
        Helper.StopThink();
        Helper.gameObject.SetActive(false);
        BindCharacterUniqueID = cCharacterManager.ErrorUniqueCharacterID;
        BindCharacterTemplateID = 0;
        mActivedState = AIState.State.AISTATE_UNKOWN;
        mPreActivedState = AIState.State.AISTATE_UNKOWN;
        IsAIActivedState = false;
        mExecAIProcess = false;
        ClearSkill();
        ClearAllLockedTargetData();
        mMaster = null;
    }

    private void ClearCustomData()
    {
    }
    #endregion

    #region AI状态设置
    public void AI_Enter_STBY()
    {
        STATE = AIState.State.AISTATE_STBY;
    }
    public void AI_Enter_SKILL()
    {
        STATE = AIState.State.AISTATE_SKILL;
    }

    public void AI_Enter_MOVE()
    {
        STATE = AIState.State.AISTATE_MOVE;
    }
    public void AI_Enter_EXCEPTION()
    {
        STATE = AIState.State.AISTATE_EXCEPTION;
    }
    public void AI_Enter_PAUSE()
    {
        STATE = AIState.State.AISTATE_PAUSE;
    }
    public void AI_Enter_WAIT_EXEC_COMMAND()
    {
        STATE = AIState.State.AISTATE_WAIT_EXEC_COMMAND;
    }
    #endregion

    #region 对象控制
    /// <summary>
    /// Depends on the Helper created by InitObject.
    /// </summary>
    public Transform Transform
    {
        get
        {
            return Helper.gameObject.transform;
        }
    }
    public AIConfigDataDefine Config
    {
        get
        {
            return AIConfig;
        }
    }
    #endregion
    #endregion

	#region 生命周期

	/// <summary>
	/// Builds the think tree through AIDecisionManager and binds all its nodes before creating the
	/// Helper. When the manager returns no tree, the method stops early and no Helper exists. The
	/// Helper stays inactive until BindCharacter.
	/// </summary>
	public override void InitObject()
	{
		AIDecisionNodeBaseInterface __thinkTree = AIDecisionManager.Instance.CreateAIDecisionThinkTree();
		if (__thinkTree == null)
		{
			return;
		}
		BindAIDecisionNodeThinkTree(__thinkTree);
		Helper = CreateHelper();
        Helper.Master = this;
        Helper.gameObject.SetActive(false);
	}

    /// <summary>
    /// Unbinds every recorded node from this context and empties the set, then passes ThinkTreeRoot
    /// to AIDecisionManager.DiscardThinkTree and clears the field.
    /// </summary>
    void DiscardAIDecisionNode()
    {
        if (BindAINodeSet.Count > 0)
        {
            AIDecisionNodeBaseInterface nodeInstance;
            var iter = BindAINodeSet.GetEnumerator();
            while (iter.MoveNext())
            {
                nodeInstance = iter.Current;
                nodeInstance.__UnbindHostContext(this);
            }
            BindAINodeSet.Clear();
        }

        AIDecisionManager.Instance.DiscardThinkTree(ThinkTreeRoot);
        ThinkTreeRoot = null;
    }

    void BindAIDecisionNodeThinkTree(AIDecisionNodeBaseInterface _thinkStartNode)
    {
        if (_thinkStartNode == null)
        {
            return;
        }

        // Only a node identified as AIDECISION_START becomes the root. Any other node leaves
        // ThinkTreeRoot as it was, and parsing then starts from that existing value, which may be
        // null.
        if (_thinkStartNode.IDENTIFIER == AIDecisionNodeDefine.AIDecision.AIDECISION_START)
        {
            ThinkTreeRoot = _thinkStartNode;
        }
        else
        {
            // 这里不应该进入
        }

        ParseAIDecisionNodeThinkTree(ThinkTreeRoot);
    }
    /// <summary>
    /// Depth-first walk over Links(): each node is bound before its children, and nodes already in
    /// BindAINodeSet are skipped. Example: if A links B then C and both link D, D is bound once,
    /// while walking B.
    /// </summary>
    void ParseAIDecisionNodeThinkTree(AIDecisionNodeBaseInterface _node)
    {
        if (_node != null)
        {
            BindAIDecisionNode(_node);
            List<AIDecisionNodeBaseInterface> NodeList = _node.Links();
            if (NodeList != null)
            {
                for (int i = 0; i < NodeList.Count; ++i)
                {
                    if (!NodeIsBinded(NodeList[i]))
                    {
                        ParseAIDecisionNodeThinkTree(NodeList[i]);
                    }
                }
            }
        }
    }

    bool NodeIsBinded(AIDecisionNodeBaseInterface _nodeInstance)
    {
        return BindAINodeSet.Contains(_nodeInstance);
    }
    void BindAIDecisionNode(AIDecisionNodeBaseInterface _nodeInstance)
    {
        if (_nodeInstance == null)
        {
            return;
        }
        if (!NodeIsBinded(_nodeInstance))
        {
            _nodeInstance.__BindHostContext(this);
            BindAINodeSet.Add(_nodeInstance);
        }
    }
    /// <summary>
    /// Destroys the Helper GameObject, unbinds the recorded nodes, then clears skill and lock data.
    /// Afterwards BindAINodeSet is null.
    /// </summary>
    public override void Destroy()
    {
        if (Helper != null)
        {
            UnityEngine.Object.Destroy(Helper.gameObject);
        }
        ThinkTreeRoot = null;
        DiscardAIDecisionNode();
        BindAINodeSet = null;
        ClearSkill();
        ClearAllLockedTargetData();
    }

    /// <summary>
    /// Creates a new GameObject, passes it to UnityLayerAndTags.ProcessLogicGameObjectSetting with
    /// AIContextHelperName, parents it under AIDecisionManager.Root, then adds and returns the
    /// helper component.
    /// </summary>
    public static AIDecisionRuntimeContextHelper CreateHelper()
    {
        GameObject runtimeContextObject = new GameObject();
		UnityLayerAndTags.ProcessLogicGameObjectSetting(runtimeContextObject, AIContextHelperName);
        runtimeContextObject.transform.parent = AIDecisionManager.Root.transform;

        AIDecisionRuntimeContextHelper runtimeContext = runtimeContextObject.AddComponent<AIDecisionRuntimeContextHelper>();
        return runtimeContext;
    }

    #endregion
}

#endregion
