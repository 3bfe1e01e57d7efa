/*
 * Drives one battle character on top of a pooled Unity model. InitObject fetches the model and
 * wires up the agent components (animation, command interface, hit receiver, position sync,
 * environment data sync, skill execution) and the FSMs found on its CharacterConfigDataDesc.
 * BindToCharacter then resets per-spawn state, applies config, camp and position, and activates
 * the chosen PlayMaker FSM. After binding, the lifecycle runs through Actived_Command/Deactived,
 * Dead_Command/Revive_Command, UnbindCharacter and Destroy, and mIsDeadState and mIsDeactivedState
 * feed ProcessCommand, the gate that most command wrappers and animation-event relays check.
 * Public manual and AI commands clear targets and skill locks, then hand off to virtual Inner_
 * hooks that are empty here and filled in by derived controllers.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class iCharacterControllerBaseInterface : iManagedObjectInterface {
	/// <summary>
	/// Clears the three public lock fields to false and zero. mLockSkillTemplate, the manual skill
	/// lock used by LockManualSkill and HasLockedSkill, is a separate field and is left alone.
	/// </summary>
	public void ResetLockSkillStata()
	{
		m_IsLockMoveToEnemy = false;
		mLockSkillID = 0;
		mLockEnemy = 0;
	}

    /// <summary>
    /// Backs the UUID that CreateHeadName passes to the head UI and that SyncLocalPosition sends.
    /// SetCharacterUUID writes the same field, and a value of 0 stops SyncLocalPosition from
    /// sending anything.
    /// </summary>
    public ulong CharacterUUID
    {
        get { return mCharacterUUID; }
        set { mCharacterUUID = value; }
    }
    /// <summary>
    /// Read-only view of the head bar component that CreateHeadName adds to the model root; it
    /// stays null until a head name has been created.
    /// </summary>
    public RoleHeadBar RoleHeadbar
    {
        get { return mRoleHeadbar; }
    }
    /// <summary>
    /// The base controller reports 0; derived controllers can override it with their own action
    /// code.
    /// </summary>
    public virtual short RemotePlayerAction
    {
        get { return 0; }
    }
    /// <summary>
    /// Also written by AddCharacterTrigger with the trigger component it adds to the pick agent,
    /// and set back to null in Destroy.
    /// </summary>
    public CharacterTrggerBase CharTriggerBase
    {
        get { return mCharTriggerBase; }
        set { mCharTriggerBase = value; }
    }

	#region @Dash+Item+Warrior
	/// <summary>
	/// 闪现待机滞留时间
	/// 
	/// v 2014.01.08
	/// </summary>
    public static readonly float ManualMoveAICoolDownTime = 0.5F;
    #endregion 
    #region @pluseConst
    /// <summary>百分比基准点</summary>
    static readonly float _mPercent = 100.0f;
	#endregion
    #region DefaultClass
	public bool m_bIsKnock = false;
	private ulong mCharacterUUID;
    /// <summary>警示特效名称</summary>
    private const string m_strPoliceEffect = "Effect_gantanhao";
    /// <summary>
    /// Lock fields written by outside modules and cleared together by ResetLockSkillStata; nothing
    /// else in this class reads them.
    /// </summary>
    public bool m_IsLockMoveToEnemy;
    public uint mLockSkillID;
    public ulong mLockEnemy;
    private RoleHeadBar mRoleHeadbar;
    private CharacterTrggerBase mCharTriggerBase;
    /// <summary>
    /// Cache for the battle entity that the Entity getter looks up by ID. BindToCharacter and
    /// UnbindCharacter set it back to null, so a reused controller fetches the entity for its new
    /// ID.
    /// </summary>
    private GameBattleEntity kEntity;
    /// <summary>
    /// Filled lazily from cCharacterManager by prefab name on the first access to
    /// ActionSequenceUnitDict; mHitActionSequenceDesc on the next line works the same way through
    /// its own getter.
    /// </summary>
    private Dictionary<string, ActionSequenceUnit> mActionSequenceUnitDict;
    private HitActionSequenceDesc mHitActionSequenceDesc;
    public BloodBar mBloodBarRef;
    private bool mWithMaxHP;
    public bool m_bIsDrogEnd;
    public bool m_bIsInputMove;
    public bool m_bIsInputMoveFinash;
    /// <summary>
    /// Behaviour controller created anew in every BindToCharacter. KnockActionIsEnd and the
    /// MainControllerState setter use it, so both expect a bind to have happened first.
    /// </summary>
    public HayCharacterBehaveControl m_pBehaveControl;
    public bool AnimationEventRecived;
    /// <summary>
    /// Character config assigned in BindToCharacter and set to null in UnbindCharacter and Destroy.
    /// Several getters (Elite, SprintSkill, ConfigSpeed, TemplateID, TableType, IsSummon,
    /// HitEffectScale) dereference it without a null check, so they are only usable while the
    /// controller is bound.
    /// </summary>
    public CharacterConfigDefine mCharaceterConfig;
    /// <summary>
    /// Action-name-to-clip-length table, fetched from cCharacterManager by prefab name as the last
    /// step of InitObject. The AnimationLenght family of getters fall back to the manager's default
    /// or error constants when the table is null or lacks a name.
    /// </summary>
    private Dictionary<string, float> AnimationLenghtDict;
    /// <summary>
    /// Model root taken from HitedColorEffectManager by prefab name in InitObject, and handed back
    /// to that manager in Destroy or DiscardCharacterGameObject. Nearly every positional and visual
    /// member reads it, and several dereference it without a check.
    /// </summary>
    public GameObject mCharacterRootGameObjectRef;
    public GameObject mBloodDummyObjectRef;
    /// <summary>
    /// Indicator agents copied from the config descriptor in ProcessDummyObject, each given this
    /// controller as Owner; Destroy clears those Owner links again.
    /// </summary>
    public ManualIndicatorAgent[] ManualIndicatorAgents;
    /// <summary>
    /// The six agent references are read from ConfigDataDescRef in GetCharacterAgentComponent and
    /// cross-linked in ProcessComponentInnerRefence. Destroy calls Destory on each and then nulls
    /// them.
    /// </summary>
    public CharacterAnimationAgent AnimationModuleAgent;
    public CharacterCommandInterfaceAgent CommandInterfaceAgent;
    public CharacterHitedReceiverAgent HitedReceiverAgent;
    public CharacterPositionSyncAgent PositionSyncAgent;
    public EvniDataSupportSyncModuleAgent EvniDataSupportSyncModule;
    public SkillExecModuleAgent SkillExecModule;
    /// <summary>
    /// Ground-height fallback. SetPosition and the SyncPosition setter store each successful ground
    /// query here, and reuse the stored value when NavigationCommon reports -100 for a point.
    /// </summary>
    public float LastStandValidGroundHeight;
    public CharacterConfigDataDesc ConfigDataDescRef;
    public HitedColorEffect mHitedColorEffectRef;
    /// <summary>
    /// Numeric character ID behind the ID property. UnbindCharacter resets it to the error ID only
    /// after releasing a lock, because cCharacterManager.UnLocked needs the real value.
    /// </summary>
    public ulong mCharacterID;
    private GameSkillHandle mSkillHandle;
    /// <summary>
    /// Flag written by SetPause and read by IsPause. PauseAI and ResumeAI change AI.ExecAI instead
    /// and do not touch this field.
    /// </summary>
    private bool m_s_bIsPauseAi;
    private AIDecisionRuntimeContext LocalAI;
    private GameObject m_ObjPoliceEffect;
    private int mBindAIID;
    private bool mBindLocalAI;
    /// <summary>
    /// Boss-only ground effect. BindToCharacter creates it once per controller and parents it under
    /// the root; Dead_Command destroys it.
    /// </summary>
    private GameObject m_ObjFootEffect;
    /// <summary>
    /// Boss HP thresholds rebuilt in BindToCharacter from the boss's MonsterAction sections of type
    /// 3, each ActionPar divided by 100 with integer division.
    /// </summary>
    public List<int> m_n_listHp;
    /// <summary>
    /// Guard that makes AddToActivedDict and RemoveFromActivedDict idempotent, so cCharacterManager
    /// sees at most one add per removal.
    /// </summary>
    private bool mIsInActivedDict;
    private GameObject mProjectorController;
    public float mDeactivedTime;
    /// <summary>
    /// Position sync unit set by BindLocalSyncUnit overrides and released in UnbindLocalSyncUnit;
    /// ExecLocalPositionSyncAction requires it to be non-null.
    /// </summary>
    protected LocalEntityPositionSyncUnit mLocalPositionSyncUnit;
    public bool m_bIsAuto = true;
    /// <summary>
    /// Starts as Camp_Unkown and is overwritten by the _camp argument of BindToCharacter. The
    /// Friend setter can later switch it between Camp_Friend and Camp_Enemy.
    /// </summary>
    private CharacterCamp mCharacterCamp = CharacterCamp.Camp_Unkown;
    public bool mEnablePushed = true;
    public bool mEnableDamaged = true;
    public bool mEnableMoved = true;
    public bool mEnableAttack = true;
    /// <summary>
    /// World position written by SetPosition and ResetSyncPosition. The boss camera sync and the
    /// big-skill text placement read it.
    /// </summary>
    public Vector3 mWorldPosition = Vector3.zero;
    public Vector3 mWorldDirect = Vector3.forward;
    public string mCharacterPrefabName = string.Empty;
    /// <summary>
    /// Dummy-name-to-object table, filled from the descriptor in ProcessDummyObject or by
    /// GetAllDummyObject. Dictionary.Add throws on a repeated name, and Destroy empties the table.
    /// </summary>
    private Dictionary<string, GameObject> mDummyObjectDict = new Dictionary<string, GameObject>();
    /// <summary>
    /// Render objects copied from the descriptor; ProcessHidden walks this list to decide what to
    /// deactivate.
    /// </summary>
    private List<GameObject> mRenderObjectList = new List<GameObject>();
    /// <summary>
    /// Skin renderer objects keyed by GameObject name. ActivedSkinMesh swaps between entries, and
    /// ResetDefaultSkinMesh turns them all off before restoring the defaults.
    /// </summary>
    private Dictionary<string, GameObject> mSkinRenderObjectDict = new Dictionary<string, GameObject>();
    /// <summary>
    /// Skin objects that were active when ProcessRenderObject ran; ResetDefaultSkinMesh reactivates
    /// exactly these when the character is unbound.
    /// </summary>
    private List<GameObject> mDefaultSkinRenderObjects = new List<GameObject>();
    /// <summary>
    /// Timer node used by ShowPoliceEffect to hide the warning effect, and also by the big-skill
    /// branch of SkillIsExecuted to end the black screen.
    /// </summary>
    private ViTimeNode1 m_pClosePoliceEffect = new ViTimeNode1();
    /// <summary>
    /// Timer node that puts Time.timeScale back to 1 after the big-skill slow motion.
    /// </summary>
    private ViTimeNode1 m_pEndBigEffect = new ViTimeNode1();
    /// <summary>
    /// Drop item IDs queued by AddDropItem; DropAllItem spawns and then empties them on death, and
    /// BindToCharacter also clears the list.
    /// </summary>
    private List<int> DropItemList = new List<int>();
    /// <summary>
    /// Dead action name chosen in Dead_Command from the death type; PlayDeadEffect switches on it
    /// through the DeadAction property.
    /// </summary>
    private string mDeadActionName = string.Empty;
    #endregion

    #region mWeaponNamePrefix
    public static readonly string mWeaponNamePrefix = "Weapon_";
    #endregion
    #region HitCharacter
    /// <summary>武器拾取点名称</summary>
    public static readonly string mPickAgentObjectName = "PickAgent";
	/// <summary>伤害点</summary>
	public static readonly string mDamageObjectName = "DamageAgent";
	/// <summary>受击效果点</summary>
	public static readonly string mHitedEffectPositionObjectName = "HitedEffectAgent";
	/// <summary>攻击释放点</summary>
	public static readonly string mShootPositionAgentObjectName = "ShootAgent";
    #endregion
    #region Dummy
    /// <summary>点前缀</summary>
    public static readonly string mDummyObjectNamePrefix = "dummy_";
	/// <summary>根点</summary>
	public static readonly string mRootDummyObjectName = "Root";
	/// <summary>头部血条点</summary>
	public static readonly string mBloodDummyObjectName = "TopPoint";
	/// <summary>伤害显示点</summary>
	public static readonly string mDamageDummyObjectName = "top";
	/// <summary>治疗显示点</summary>
	public static readonly string mTreatDummyObjectName = "right";
	/// <summary>昵称显示点</summary>
	public static readonly string mNameDummyObjectName = "left";
	/// <summary>鼠标选取角色指示器</summary>
	public static readonly string mManualIndicatorName = "Effect_Checked";
	/// <summary>影子</summary>
	public static readonly string mCharacterShowName = "CharacterShow";
    #endregion
    #region HitedId
    /// <summary>角色伤害显示点</summary>
    public static int mUniqueHitedAgentID = 1;
	/// <summary>角色被动技能所绑定的受击点</summary>
	public static int mUniqueAttackAgentID = 1;
    #endregion

    #region Syn
    /// <summary>
    /// 位置同步允许的空间格子半径
    /// v 2014.01.15
    /// </summary>
    public static readonly float SpaceBlockPositionSyncDistanceMinLimit = 0.05F;
    #endregion

    #region [MainController]
    /// <summary>MainController - Controller</summary>
    public static readonly string[] mMainControllerName = new string[]{   "CharacterPrimaryController",
                                                                        "RemotePlayerPrimaryController",
                                                                        "FunctionNPCPrimaryController"};
    /// <summary>MainController Object Index</summary>
    public enum MainControllerTyper : int { MAINCONTROLLER = 0, REMOTEPLAYERCONTROLLER, FUNCTIONNPCCONTROLLER }
    /// <summary>命令交互模块名称</summary>
    public static readonly string MianControllerObjectName = "MainPrimaryController";
    #endregion
    #region @ManualIndicator
    /// <summary>默认技能释放点</summary>
    private static readonly Vector3 mDefaultSkillPosition = new Vector3(10000.0f, 100000.0f, 10000.0f);

	#endregion

    #region WIND
    /// <summary>
    /// These shaders are resolved once by Shader.Find when the class is first used, and Shader.Find
    /// gives null for a shader it cannot find. CheckW2Simplify compares material shaders against
    /// the first two and swaps in the third.
    /// </summary>
    private static Shader Shader_w_2 = Shader.Find("Galrolio_Sharder/w_2");
    private static Shader Shader_w_2_zgy = Shader.Find("Galrolio_Sharder/w_2_zgy");
    private static Shader Shader_w_2_simple = Shader.Find("Galrolio_Sharder/w_2_simple");

    #endregion
    #region DelayProcessSkill
    /// <summary>Deactived 操作延迟处理帧数[3 帧]</summary>
    public static readonly uint DelayProcessUnloadSkillBuffFrameCount = 3;
	#endregion
	#region DelayDeadAppendTime
	/// <summary>角色死亡后销毁时间延长时间[0.2秒]</summary>
	public static readonly float DeadTimeAppendEffectTime = 0.2F;
	#endregion
	#region StateMachineChannelName
	/// <summary>AI状态机控制渠道名称</summary>
	public static readonly string AI_MainControllerFsmName = "AI_MainController";
	/// <summary>Manual状态机控制渠道名称</summary>
	public static readonly string Manual_MainControllerFsmName = "Manual_MainController";
	/// <summary>Friend状态机控制渠道名称</summary>
	public static readonly string Friend_MainControllerFsmName = "Friend_MainController";
	#endregion
	#region DefaultRadialBlurSahderName
	/// <summary>默认径向变化模糊Shader名称</summary>
	public static readonly string RadialBlurShaderName = "Hidden/radialBlur";
	#endregion
	#region @角色死亡延时标准时间
	/// <summary>默认角色死亡延时标准时间(5秒)||G4一直都用默认值5</summary>
	public static readonly float mDefaultDeadDelayTime = 5.0f;
	/// <summary>角色死亡延时标准时间下限(0.2秒)</summary>
	public static readonly float mDeadMinDelayTime = 0.2f;
	#endregion

    #region EnableMove
    /// <summary>
    /// Move gate. The manual move commands and both MoveTo_Logic_AICommand overloads return early
    /// while it is false; SetEnableMoved writes it and BindToCharacter resets it to true.
    /// </summary>
    private bool enableMoved = true;
    public bool EnableMove
    {
        get
        {
            return enableMoved;
        }
    }
    #endregion

    #region GhostOnlyTrueHint
    /// <summary>
    /// 追击状态缓存
    /// </summary>
    private ulong m_ulPreFarTargetId = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary>
    /// Together with m_ulPreFarTargetId, a two-slot memory for AddFarTargetCacth holding the
    /// current chase target and the one before it; both start at the error ID.
    /// </summary>
    private ulong m_ulFarTargetId = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// 追击状态信息
    /// </summary>
    /// <param name="ulCharacterID">当前执行对象</param>
    /// <param name="refulTargetID">传出的正确对象</param>
    /// <returns>判断是否有追击特效:true 有特效 false 没有特效</returns>
    public bool AddFarTargetCacth(ulong ulCharacterID, ref ulong refulTargetID)
    {
        // Returns true when the given ID becomes a new chase target. Trace from empty: A sets
        // far=A and returns true; A again returns false; B moves A into pre, sets far=B and
        // returns true; A now matches pre and returns false with the ref still B; C makes pre=B,
        // far=C and returns true.
        bool bIsGhost = false;

        // An empty cache takes the ID directly and forgets any previous target.
        if (m_ulFarTargetId == cCharacterManager.ErrorUniqueCharacterID)
        {
            m_ulFarTargetId = ulCharacterID;
            m_ulPreFarTargetId = cCharacterManager.ErrorUniqueCharacterID;
            bIsGhost = true;
            refulTargetID = m_ulFarTargetId;
        }
        else if (m_ulPreFarTargetId == ulCharacterID ||
                 ulCharacterID == m_ulFarTargetId)
        {
            // Repeating the current target, or going back to the previous one, reports no new
            // effect and leaves the cache as it was.
            bIsGhost = false;
            refulTargetID = m_ulFarTargetId;
        }
        else
        {
            // Any other ID shifts the current target into the previous slot before taking its
            // place.
            m_ulPreFarTargetId = m_ulFarTargetId;
            m_ulFarTargetId = ulCharacterID;
            bIsGhost = true;
            refulTargetID = m_ulFarTargetId;
        }

        return bIsGhost;
    }

    #endregion

    #region PlayMovieCameras
    #region -BossCameraController
    /// <summary>绑定的Boss摄像机名称</summary>
    private string mBindBossCameraName;
    /// <summary>绑定Boss摄像机参数</summary>
    /// <param name="_bossCameraName">Boss摄像机参数名称</param>
    public void BindBossCameraParameter(string _bossCameraName)
	{
        // Empty names, and names that CameraControlParameterContainer.ValidBossCameraParameter
        // rejects, leave any earlier binding untouched.
        if (string.IsNullOrEmpty(_bossCameraName))
            return;

        if (!CameraControlParameterContainer.ValidBossCameraParameter(_bossCameraName))
            return;


        mBindBossCameraName = _bossCameraName;
        if (!string.IsNullOrEmpty(mBindBossCameraName))
        {
            // Right after binding, the container receives this character's radius for the named
            // boss camera.
            CameraControlParameterContainer.SetBossRadius(mBindBossCameraName, CharacterRadius);
        }
	}
	/// <summary>强制与地面同步</summary>
	public void SyncBossCameraPosition()
	{
        // Does nothing until BindBossCameraParameter has stored a name. SyncHeroPosition calls it
        // for a living boss.
        if (string.IsNullOrEmpty(mBindBossCameraName))
            return;

        Vector3 _pos = mWorldPosition;
        // Uses the stored ground height instead of the current y of mWorldPosition.
        _pos.y = LastStandValidGroundHeight;
        CameraControlParameterContainer.SyncBossPosition(mBindBossCameraName, _pos);
	}

    /// <summary>
    /// Derived controllers return true here to allow the auto free-space action; the base allows
    /// none.
    /// </summary>
    public virtual bool EnableExecAutoFreeSpaceAction
    {
        get { return false; }
    }
    public bool ExecAutoFreeSpaceAction
    {
        get
        {
            // Main city mode blocks the action regardless of what the derived class allows.
            if (cGameChiefDispatcher.IsMainCityMode)
                return false;

            return EnableExecAutoFreeSpaceAction;
        }
    }
    public bool ValidExecPushTarget
    {
        // A push target must be alive, auto-lockable, active and in battle mode. For camps other
        // than friend and unknown, BattleMode is always true, so only the first three checks vary
        // for them.
        get { return !IsDead && AutoLocked && IsActived && BattleMode; }
    }

	/// <summary>解绑Boss摄像机参数</summary>
	public void UnbindBossCameraParameter()
	{
        // Tells the container to release the camera before forgetting the name; Deactived and
        // Dead_Command both call this.
        if (string.IsNullOrEmpty(mBindBossCameraName))
            return;

        CameraControlParameterContainer.UnbindBossCamera(mBindBossCameraName);
        mBindBossCameraName = null;
	}
	/// <summary>终止Boss摄像机操作</summary>
	public void TerminateBossCameraParameter()
	{
        // Forgets the bound name without notifying the container, unlike
        // UnbindBossCameraParameter.
        mBindBossCameraName = null;
    }
    #endregion
    #endregion
    #region - Execing Skill Data

    /// <summary>
    /// Puts both skill-history slots back to the error template and float.MinValue.
    /// BindToCharacter, Deactived and Dead_Command call it, so a new life starts without history.
    /// </summary>
    public void ResetExecSkill()
    {
        mPreExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
        mPreExecSkillTime = float.MinValue;
        mCurrentExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
        mCurrentExecSkillTime = float.MinValue;
    }

    #endregion
    #region - Extend - LookOrMer
    /// <summary>
    /// 外部模块技能执行标记
    /// </summary>
    /// <param name="_skillTemplate">技能模板ID</param>
    public void ExportSkillExecEvent(int _skillTemplate)
    {
        // Error templates are ignored; otherwise the current slot shifts into the previous one.
        // Example: after skill 7 at time 3.0 and then skill 9 at time 4.5, current holds 9/4.5 and
        // previous holds 7/3.0.
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            mPreExecSkill = mCurrentExecSkill;
            mPreExecSkillTime = mCurrentExecSkillTime;
            mCurrentExecSkill = _skillTemplate;
            mCurrentExecSkillTime = Time.time;
        }
    }
    /// <summary>
    /// Writes the previous skill and its time through the refs. _skillValid is false while the
    /// previous slot still holds the error template, which is the case until two real skills have
    /// been recorded.
    /// </summary>
    public void PreSkill(ref bool _skillValid, ref int _preSkillTemplate, ref float _preSkillTime)
    {
        _skillValid = mPreExecSkill != SkillControllerContextManager.ErrorSkillTemplateID;

        _preSkillTemplate = mPreExecSkill;
        _preSkillTime = mPreExecSkillTime;
    }

    /// <summary>
    /// Entity上次执行的技能
    /// </summary>
    private int mPreExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    /// <summary>
    /// Entity上次技能执行时间
    /// </summary>
    private float mPreExecSkillTime = float.MinValue;

    /// <summary>
    /// Entity当前执行的技能
    /// </summary>
    private int mCurrentExecSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    /// <summary>
    /// Entity当前技能执行时间
    /// </summary>
    private float mCurrentExecSkillTime = float.MinValue;

    #endregion
    #region - Extend - Eight
    private CharacterGhostEffectHelper mGhostHelper;
    /// <summary>
    /// Finds the ghost helper on the model root, or adds one, on first use. It returns null while
    /// there is no root, which makes the three ghost wrappers below do nothing.
    /// </summary>
    public CharacterGhostEffectHelper GhostHelper
    {
        get
        {
            if (mGhostHelper == null && mCharacterRootGameObjectRef != null)
            {
                mGhostHelper = mCharacterRootGameObjectRef.GetComponent<CharacterGhostEffectHelper>();
                if (mGhostHelper == null)
                    mGhostHelper = mCharacterRootGameObjectRef.AddComponent<CharacterGhostEffectHelper>();
            }
            return mGhostHelper;
        }
    }
    /// <summary>
    /// One-shot ghost effect with colour, delay, keep and fade-in times, forwarded to the helper.
    /// </summary>
    public void GhostOnec(Color _ghostColor,float _delayTime,float _keepTime, float _fadeInTime)
    {
        if (GhostHelper != null)
        {
            GhostHelper.GhostOnce(_ghostColor, _delayTime, _keepTime, _fadeInTime);
        }
    }
    /// <summary>
    /// Repeating ghost effect over _totalTime with _tickerTime between ghosts; StopGhost below ends
    /// it early.
    /// </summary>
    public void Ghost(Color _ghostColor, float _totalTime,float _tickerTime, float _delayTime, float _keepTime, float _fadeInTime)
    {
        if (GhostHelper != null)
        {
            GhostHelper.Ghost(_ghostColor, _totalTime, _tickerTime, _delayTime, _keepTime, _fadeInTime);
        }
    }
    public void StopGhost()
    {
        if (GhostHelper != null)
        {
            GhostHelper.StopGhost();
        }
    }
    #endregion

    #region Indictor
    /// <summary>
    /// Activates the indicator object first, then tints it through its ManualIndicatorAgent.
    /// Without such an agent the object is still left active, just untinted.
    /// </summary>
    public void ShowIndicator(Color _maskColor)
    {
        if (ManualIndicator == null) return;

        if (!ManualIndicator.activeSelf)
        {
            ManualIndicator.SetActive(true);
        }

        ManualIndicatorAgent _agent = ManualIndicator.GetComponent<ManualIndicatorAgent>();
        if (_agent == null) return;

        _agent.ShowIndicator(_maskColor);
    }
    /// <summary>
    /// Only deactivates the object; the tint set by ShowIndicator stays as it was.
    /// </summary>
    public void HideIndicator()
    {
        if (ManualIndicator == null) return;

        if (ManualIndicator.activeSelf)
        {
            ManualIndicator.SetActive(false);
        }
    }
    /// <summary>
    /// Set from the descriptor in ProcessDummyObject or, in GetAllDummyObject, from a node named by
    /// mManualIndicatorName.
    /// </summary>
    public GameObject ManualIndicator;

    #endregion 

    #region Locked:手动模式下主角当前的移动状态 v 2013.12.17
    /// <summary>
    /// 手动模式下主角当前的移动状态、Invincible:角色是否带有无敌状态、ForcePlayIdleAndRun:组队结束的动画切换、InBigSkill：是否处于大招状态
    /// </summary>
    public bool mFreeManualMoveState = false;

    public bool Invincible = false;

    /// <summary>
    /// 主角当前的移动状态
    /// </summary>
    public bool mManualMoveState = false;

    /// <summary>
    /// Manual move flag, also set by EnterManualMove and ExitManualMove; Deactived and Dead_Command
    /// clear it.
    /// </summary>
    public bool ManualMove
    {
        get { return mManualMoveState; }
        set { mManualMoveState = value; }
    }

    /// <summary>
    /// Buff control flag behind BuffControl, EnterBuffControl and ExitBuffControl; BindToCharacter
    /// resets it to false.
    /// </summary>
    private bool mBuffControlMode = false;

	public void EnterManualMove()
	{
		mManualMoveState = true;
	}
	public void ExitManualMove()
	{
		mManualMoveState = false;
	}
	#endregion

    #region PlayActionSequence
    /// <summary>
    /// Both calls dereference AnimationModuleAgent directly, so they need InitObject to have found
    /// the agent.
    /// </summary>
    public void PauseActionSequence()
    {
        AnimationModuleAgent.PauseActionSequence();
    }
    public void ResumeActionSequence()
    {
        AnimationModuleAgent.ResumeActionSequence();
    }
    #endregion

    #region Shunyi
    public bool BuffControl
	{
		get { return mBuffControlMode; }
		set { mBuffControlMode = value; }
	}
	public void EnterBuffControl()
	{
		mBuffControlMode = true;
	}
	public void ExitBuffControl()
	{
		mBuffControlMode = false;
	}
	#endregion

    #region HitAction
    /// <summary>
    /// Hit action flag toggled by EnterHitAction and ExitHitAction for outside callers.
    /// </summary>
    private bool mHitActionIsProcess = false;
    public bool HitActionIsProcess
    {
        get { return mHitActionIsProcess; }
        set { mHitActionIsProcess = value; }
    }
    public void EnterHitAction()
    {
        mHitActionIsProcess = true;
    }
    public void ExitHitAction()
    {
        mHitActionIsProcess = false;
    }
    #endregion

    #region ReSetSpecialPostion
    /// <summary>
    /// Characters with a formation slot report their root position to HeroPositionSyncManager. A
    /// living boss also moves its bound boss camera to the ground under it.
    /// </summary>
    public void SyncHeroPosition()
    {
        if (HeroPos != HeroPosEnum.Inf)
        {
            HeroPositionSyncManager.SyncPosition(HeroPos, RootPosition);
        }
        if (Boss && !IsDead)
        {
            SyncBossCameraPosition();
        }
    }

    /// <summary>
    /// Characters without a slot return at once. The slot is used as (int)HeroPos into
    /// SceneFlagObjectManager.HeroPosFlagNames, so the enum order and that array have to line up.
    /// </summary>
    public void ResetToSpecialPosition(int _groupID, ulong _lookTargetID)
    {
        if (HeroPos == HeroPosEnum.Inf)
            return;

        string _flag = SceneFlagObjectManager.HeroPosFlagNames[(int)HeroPos];

        Vector3 _pos = Vector3.zero;
        float _displace = 0.0f;

        string _targetID = string.Empty;

        // When the group has no flag of that name, the character stays where it is.
        if (!SceneFlagObjectManager.Information(_groupID, _flag, ref _pos, ref _displace, ref _targetID))
            return;

        // A moving character is relocated through DirectSyncPosoition_AICommand and so through the
        // derived Inner_DirectSyncPosition_AICommand. A standing one is placed with SetPosition,
        // which also snaps it to the ground.
        if (IsMove)
        {
            DirectSyncPosoition_AICommand(_pos);
        }
        else
        {
            SetPosition(_pos);
        }

        // After the move, the root faces the last enemy group position known to
        // ManualAutoPlayModuleManager.
        Root.transform.LookAt(ManualAutoPlayModuleManager.LastEnemyGroupPos);
    }

    /// <summary>
    /// Sends slot POS2 to the first formation position and POS3 and POS4 to the second; other slots
    /// do not move. The move goes through MoveTo_Unity_ManualCommand, so all of its gates apply.
    /// </summary>
    public void ResetToStandardPosition()
    {
        if (HeroPos == HeroPosEnum.Inf)
            return;

        // The camera position is captured before the move, and each case turns the root toward it
        // right after issuing the move order.
        Vector3 _CameraPos = cMainCameraManager.Instance.MainCameraTransform.position;

        switch (HeroPos)
        {
            case HeroPosEnum.POS2:
                MoveTo_Unity_ManualCommand(FormationManager.Position_1st);
                Root.transform.LookAt(_CameraPos);
                break;
            case HeroPosEnum.POS3:
                MoveTo_Unity_ManualCommand(FormationManager.Position_2nd);
                Root.transform.LookAt(_CameraPos);
                break;
            case HeroPosEnum.POS4:
                MoveTo_Unity_ManualCommand(FormationManager.Position_2nd);
                Root.transform.LookAt(_CameraPos);
                break;
        }
    }

    /// <summary>
    /// 是否锁定手动操作
    /// </summary>
    private bool mExecManualCommand = true;
    /// <summary>
    /// Gate for manual commands: while false, the manual moves, sprint, normal attacks and the
    /// target-ID FiredSkill_Command return at once. BindToCharacter, activation, deactivation,
    /// death and revival all set it back to true.
    /// </summary>
    public bool ExecManualCommand
    {
        set
        {
            mExecManualCommand = value;
        }
        get
        {
            return mExecManualCommand;
        }
    }

    /// <summary>
    /// Formation slot. Inf means none, which makes Hero false and turns both position reset methods
    /// into no-ops.
    /// </summary>
    private HeroPosEnum mHeroPos = HeroPosEnum.Inf;
    public HeroPosEnum HeroPos
    {
        set 
        {
            // Every assignment also resets Speed to the config speed. This replaces any speed
            // computed from buff or skill factors until one of those factors changes again.
            mHeroPos = value;
            Speed = ConfigSpeed;
        }
        get 
        { 
            return mHeroPos;
        }
    }
    #endregion

    #region gotHittedDown
    /// <summary>
    /// Reads Config without a null check, so it needs a bound config.
    /// </summary>
    public float HitDownIdleTimeLenght
    {
        get
        {
            return Config.HitDownIdleTimeLenght;
        }
    }
    #endregion
    #region Hitdown
    /// <summary>
    /// Turns the capsule collider off whenever one was found; BindRootRigidbodyController calls it
    /// right after looking the collider up.
    /// </summary>
    public void SetColiderVisble(bool bIsShow)
    {
        if (null == m_pColider)
            return;

        m_pColider.enabled = false;
    }

    /// <summary>
    /// Assigns a rigidbody mass by monster type: Boss 100000, Elite 40000, Normal 3000, Hero 200.
    /// Other types and a missing config leave the mass unchanged. BindToCharacter calls it after
    /// setting the collider radius.
    /// </summary>
    public void ResetRigidodyMss()
    {
        if (null != Config)
        {
            switch (Config.ChararcterType)
            {
                case CharacterConfigDefine.MonsterType.MonsterType_Boss:
                    {
                        SetRigidbodyMass(100000.0f);
                    }
                    break;
                case CharacterConfigDefine.MonsterType.MonsterType_Elite:
                    {
                        SetRigidbodyMass(40000.0f);
                    }
                    break;
                case CharacterConfigDefine.MonsterType.MonsterType_Normal:
                    {
                        SetRigidbodyMass(3000.0f);
                    }
                    break;
                case CharacterConfigDefine.MonsterType.MonsterType_Hero:
                    {
                        SetRigidbodyMass(200.0f);
                    }
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Without an argument the mass becomes half of float.MaxValue. Nothing happens until
    /// BindRootRigidbodyController has found a controller with a rigidbody.
    /// </summary>
    public void SetRigidbodyMass(float fMass = float.MaxValue / 2.0f)
    {
        if (null != mRootRigidbodyController && mRootRigidbodyController.mRigidbody != null)
        {
            mRootRigidbodyController.mRigidbody.mass = fMass;
        }
    }

    /// <summary>
    /// Copies a radius onto the capsule collider found at bind time; with no collider nothing
    /// changes.
    /// </summary>
    public void SetColiderRadiu(float fRadiu)
    {
        if (null != m_pColider)
        {
            m_pColider.radius = (float)fRadiu;
        }
    }
    #endregion

    #region @HitDown
    /// <summary>
    /// Set by KnockActionIsEnd so that readers of ForceReCalcGround recalculate the ground after a
    /// knock; they reset it through the setter.
    /// </summary>
    private bool mForceReCalcGroundFlag = false;
    public bool ForceReCalcGround
    {
        get { return mForceReCalcGroundFlag; }
        set { mForceReCalcGroundFlag = value; }
    }


    /// <summary>
    /// True from StartKnockAction until KnockActionIsEnd; BindRootRigidbodyController also resets
    /// it.
    /// </summary>
    private bool mKnockActionIsProcessing = false;
    public bool KnockActionIsProcessing
    {
        get
        {
            return mKnockActionIsProcessing;
        }
    }

    /// <summary>
    /// Starts the hit-down part only while a knock is running and a rigidbody controller exists.
    /// </summary>
    public virtual void StartHitDownInKnockAction()
    {
        if (KnockActionIsProcessing && null != mRootRigidbodyController)
        {
            mRootRigidbodyController.HitDownAction();
        }
    }

    /// <summary>
    /// Returns 0 outside a knock or without a controller.
    /// </summary>
    public float GetKnockDonwLoopTime()
    {
        if (null != mRootRigidbodyController && mKnockActionIsProcessing)
        {
            return mRootRigidbodyController.GetKnockDownLoop();
        }

        return 0.0f;
    }

    private RootRigidbodyController mRootRigidbodyController;
    /// <summary>
    /// The processing flag is only raised when a controller exists. Without one the knock is
    /// ignored and KnockActionIsProcessing stays false.
    /// </summary>
    public virtual void StartKnockAction(float _height, float _backDistance, float fKnockTime, float fKnockLoopTime)
    {
		if (null != mRootRigidbodyController)
		{
			mKnockActionIsProcessing = true;
            mRootRigidbodyController.StartKnockAction(_height, _backDistance, fKnockTime, fKnockLoopTime);
        }
    }

    /// <summary>
    /// Ends a knock in this order: clear the flag, request a ground recalculation, disable the
    /// rigidbody controller, send the push-end event to the active FSM, then record a knock-down
    /// hit and attach the hit state on the behaviour control. It dereferences
    /// mRootRigidbodyController and m_pBehaveControl directly, so it needs both InitObject and
    /// BindToCharacter to have run.
    /// </summary>
    public void KnockActionIsEnd()
    {
        mKnockActionIsProcessing = false;
        mForceReCalcGroundFlag = true;

        if (mRootRigidbodyController.enabled)
        {
            mRootRigidbodyController.enabled = false;
        }
       
        PMHelper.SendEvent(AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_PushActionIsEnd_Event);
        m_pBehaveControl.SetHitBehaveData(EnCharacterHit.En_KnockDown);
        m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    private UnityEngine.CapsuleCollider m_pColider = null;
    /// <summary>
    /// Called at the end of InitObject. It takes the controller from the descriptor, makes this
    /// character its owner, initialises it and looks up the capsule collider on the same object.
    /// </summary>
    public virtual void BindRootRigidbodyController()
    {
		mKnockActionIsProcessing = false;
        
        if (null != ConfigDataDescRef)
        {
            mRootRigidbodyController = ConfigDataDescRef.RootRigibodyControllerRef;
            mRootRigidbodyController.Owner = this;
            mRootRigidbodyController.Init();
            m_pColider = mRootRigidbodyController.gameObject.GetComponent<UnityEngine.CapsuleCollider>();
            SetColiderVisble(false);
        }
    }

    /// <summary>
    /// Shuts the controller off and drops ownership; Destroy calls it before base.Destroy.
    /// </summary>
    public virtual void UnbindRootRigidbodyController()
    {
		
		if (null != mRootRigidbodyController)
		{
	        mRootRigidbodyController.ShutOff();
	        mRootRigidbodyController.Owner = null;

	        if (mRootRigidbodyController.enabled)
	        {
	            mRootRigidbodyController.enabled = false;
	        }
		}
    }
    #endregion

    #region AntiMoveRepeat

    /// <summary>
    /// Delegates to the bound space section unit. Unbound characters get
    /// SectionCell.ERRORPOSITIONVEC3, which callers need to test for.
    /// </summary>
    public Vector3 GetVacantValidPosition( float _distance, iCharacterControllerBaseInterface _client, bool _includeFirstCell = false)
    {
        if (SectionUnit != null)
        {
            return SectionUnit.GetVacantValidPosition(_distance, _client, false);
        }

        return SectionCell.ERRORPOSITIONVEC3;
    }
    /// <summary>
    /// Unbound characters report no occupation.
    /// </summary>
    public bool IsIsOccupied(float _distance, iCharacterControllerBaseInterface _client)
    {
        if (SectionUnit != null)
        {
            return SectionUnit.IsOccupied(_distance, _client);
        }

        return false;
    }
    /// <summary>
    /// Same delegation as above, with the error position when unbound.
    /// </summary>
    public Vector3 GetValidPosition(float _distance, iCharacterControllerBaseInterface _client)
    {
        if (SectionUnit != null)
        {
            return SectionUnit.GetValidPosition(_distance, _client);
        }
        return SectionCell.ERRORPOSITIONVEC3;
    }
    
    /// <summary>
    /// Write-only switch forwarded to the section unit's ExecCalc; it is ignored while unbound.
    /// </summary>
    public bool SectionUnitExec
    {
        set 
        {
            if (SectionUnit != null)
            {
                SectionUnit.ExecCalc = value;
            }         
        }
    }

    public SpaceSectionUnit mSpaceSectionUnit = null;
    public SpaceSectionUnit SectionUnit
    {
        get
        {
            return mSpaceSectionUnit;
        }
    }

    /// <summary>
    /// Releases a held unit before asking the manager for a new one, so repeated binds hold one
    /// unit at a time.
    /// </summary>
    public void BindSpaceSectionUnit()
    {
        if (mSpaceSectionUnit != null)
        {
            SpaceSectionUnitManager.Instance.UnbindSpaceSectionUnit(mSpaceSectionUnit);
            mSpaceSectionUnit = null;
        }

        if (mSpaceSectionUnit == null)
        {
            mSpaceSectionUnit = SpaceSectionUnitManager.Instance.BindSpaceSectionUnit(this);
        }
    }

    public void UnbindSpaceSectionUnit()
    {
        if (mSpaceSectionUnit != null)
        {
            SpaceSectionUnitManager.Instance.UnbindSpaceSectionUnit(mSpaceSectionUnit);
        }        
        // When no unit is held, the call only sets the field to null.
        mSpaceSectionUnit = null;
    }

    #endregion   

	#region LastSkillData
	/// <summary>
	/// Chase hooks for derived controllers; the base does nothing.
	/// </summary>
	public virtual void StartTraceTarget(ulong _id)
	{
	}
	public virtual void StopTraceTarget()
	{
	}
	/// <summary>上次技能释放目标有效</summary>
	public bool LastSkillExportTargeIsValid
	{
		get
		{
			// Valid while LastSkillExportTarget holds anything other than the error ID.
			return LastSkillExportTargetID != cCharacterManager.ErrorUniqueCharacterID;
		}
	}
	/// <summary>上次技能释放目标 - 非Extern的Get方法</summary>
	private ulong LastSkillExportTargetID = cCharacterManager.ErrorUniqueCharacterID;
	/// <summary>上次技能释放目标</summary>
	public ulong LastSkillExportTarget
	{
        get { return LastSkillExportTargetID; }
		set
		{
			// Targeting itself is stored as the error ID, so a self-cast does not count as a
			// remembered target. Example: with ID 12, writing 12 leaves
			// LastSkillExportTargeIsValid false, while writing 30 makes it true.
			if (value != ID)
			{
				LastSkillExportTargetID = value;
			}
			else
			{
				LastSkillExportTargetID = cCharacterManager.ErrorUniqueCharacterID;
            }
		}
    }
    #endregion
    #region ManualTargetID
    /// <summary>手动状态下的技能目标ID</summary>
    private ulong ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary>手动状态下的技能目标ID</summary>
    public ulong ManualTarget
    {
        // Manual skill target. NormalAttack_ManualCommand and SelectAttackTarget_ManualCommand
        // write it; manual moves, friend skill locks, ground selection, deactivation and death
        // clear it.
        get { return ManualTargetID; }
        set { ManualTargetID = value; }
    }
    public bool HasManualTarget
    {
        get { return ManualTargetID != cCharacterManager.ErrorUniqueCharacterID; }
    }
    public void ReleaseManualTarget()
    {
        ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
    }
    /// <summary>
    /// Fills position and radius only when the target exists in cCharacterManager and
    /// AvailableTarget is true. Otherwise the target is cleared, so the next call returns false at
    /// once.
    /// </summary>
    public bool ValidManualTarget(ref Vector3 _pos, ref float _radius)
    {
        if (ManualTargetID == cCharacterManager.ErrorUniqueCharacterID)
            return false;
        iCharacterControllerBaseInterface _target = cCharacterManager.Instance.GetCharacterInAllGroup(ManualTargetID);
        if (_target != null)
        {
            if (_target.AvailableTarget)
            {
                _pos = _target.RootPosition;
                _radius = _target.CharacterRadius;
                return true;
            }
            else
            {
                ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
                return false;
            }
        }
        else
        {
            ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
            return false;
        }
    }
    #endregion

    #region - Extend - Bow
    /// <summary>途径副本/跳转地图应该调用的方法</summary>
    /// <param name="_position"></param>
    public virtual void EnterBattlefield(Vector3 _position, float eulerAngleY = 0, int BattleSkill = 0, bool isManual = false)
    {

    }
    /// <summary>途径副本/跳转地图应该调用的方法</summary>
    public virtual void ExitBattlefield()
    {

    }

    #endregion
    #region ManualSkill
    /// <summary>手动技能 - Totem中获取Sprint属性(场景技能,技能的Type怎么定义)</summary>
    public bool SprintSkillIsValid
    {
        // False unless the config has a sprint skill and a skill handle is bound; then
        // GameSkillSelect decides whether the roll skill can be used now. Config is read without a
        // null check.
        get
        {
            //默认属性为关闭
            if (Config.HasSprintSkill)
            {
                if (SkillHandle != null)
                    return GameSkillSelect.Instance.RollSkillCanVaild(SkillHandle, SprintSkill);

                return false;
            }

            return false;
        }
    }
    public float SprintSkillMinDistance
    {
        get
        {
            if (Config.HasSprintSkill)
            {
                return SkillControllerContextManager.Instance.GetSkillMinAttackDistanceLimit(SprintSkill);
            }

            // Characters without a sprint skill report float.MaxValue, which is larger than any
            // finite distance.
            return float.MaxValue;
        }
    }

    #region ManualSkill - value
    public int ManualSkill
    {
        get { return mLockSkillTemplate; }
    }
    /// <summary>存储锁定技能的数据</summary>
    private int mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    /// <summary>
    /// A lock exists whenever mLockSkillTemplate holds something other than the error template.
    /// </summary>
    public bool HasLockedSkill
    {
        get { return mLockSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID; }
    }
    /// <summary>当前Skill数据是否是友方Skill</summary>
    private bool mLockSkillIsFriend = false;
    /// <summary>当前Skill数据是否是友方Skill</summary>
    public bool LockedSkillIsFriendSkill
    {
        get
        {
            // Reports false while nothing is locked, even if mLockSkillIsFriend still holds an
            // older value. That happens after ExecLockedSkillFailed, which clears only the
            // template.
            if (mLockSkillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
                return false;
            return mLockSkillIsFriend;
        }
    }
    #endregion

    //UnityEngine.Vector3 测试坐标
    UnityEngine.Vector3 m_v3ShunYiPos = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
    /// <summary>
    /// Stores a position for outside use; its initial value has every component at float.MaxValue.
    /// </summary>
    public void SetShunYiPos(UnityEngine.Vector3 v3Pos)
    {
        m_v3ShunYiPos = v3Pos;
    }
    public UnityEngine.Vector3 GetShunYiPos()
    {
        return m_v3ShunYiPos;
    }
    /// <summary>平A技能释放距离</summary>
    private float mBindNormalSkillDistance = float.MinValue;


    /// <summary>
    /// Invalid template IDs are ignored. An existing lock is released first through
    /// ManualForceUnlockSkill, which reports it to GameSkillSelect as failed. A friend-targeted
    /// skill also drops the manual enemy target; then the new template is stored and passed to
    /// GameSkillSelect.LockSkill when a handle exists.
    /// </summary>
    public void LockManualSkill(int _skillTemplate)
    {
        if (SkillControllerContextManager.Instance.Valid(_skillTemplate))
        {
            if (HasLockedSkill)
            {
                ManualForceUnlockSkill();
            }

            mLockSkillIsFriend = SkillControllerContextManager.Instance.FriendSkill(_skillTemplate);

            if (mLockSkillIsFriend)
            {
                if (HasManualTarget)
                {
                    ReleaseManualTarget();
                }
            }

            mLockSkillTemplate = _skillTemplate;
            if (SkillHandle != null)
            {
                GameSkillSelect.Instance.LockSkill(SkillHandle, _skillTemplate);
            }
        }
    }
    /// <summary>
    /// Acts only while a lock is held. It reports the passed template as failed, clears the lock
    /// and shows the failure reason on the battle HUD. The reported template can differ from the
    /// locked one, and mLockSkillIsFriend is left as it was.
    /// </summary>
    public void ExecLockedSkillFailed(int _skillTemplate, SkillControllerContextConfigData.SkillExecFailType _failType = SkillControllerContextConfigData.SkillExecFailType.INVALIDTARGET)
    {
        if (mLockSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillHandle != null)
            {
                GameSkillSelect.Instance.SkillFail(SkillHandle, _skillTemplate);
            }
            mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;

            // The HUD message is skipped when the battle window has no HUD component.
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.ShowSkillFailMessage(ID, (uint)_skillTemplate, _failType);
            }
        }
    }
    /// <summary>
    /// Called by the manual move, sprint and normal attack commands once their early gates pass,
    /// and on deactivation, death and unbind. With a lock held, it tells GameSkillSelect the skill
    /// failed and clears both the template and the friend flag.
    /// </summary>
    public void ManualForceUnlockSkill(bool _manualUnlocked = true)
    {
        if (mLockSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillHandle != null)
            {
                GameSkillSelect.Instance.SkillFail(SkillHandle, mLockSkillTemplate);
            }

            mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
            mLockSkillIsFriend = false;
        }
    }
    /// <summary>判断技能</summary>
    /// <param name="_SkillTemplate"></param>
    /// <returns></returns>
    public bool IsLockedManualSkill(int _SkillTemplate)
    {
        // With no lock held nothing matches, including a caller passing the error template itself.
        if (mLockSkillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
            return false;

        return (_SkillTemplate == mLockSkillTemplate);
    }

	/// <summary>
	/// Public switch read through IsCheckAttackTarget; Deactived sets it back to true.
	/// </summary>
	private bool m_bIsCheckAttackTarget = true;
    public bool IsCheckAttackTarget()
    {
        return m_bIsCheckAttackTarget;
    }
    public void SetCheckAttackTarget(bool bIsCheckAttackTarget)
    {
        m_bIsCheckAttackTarget = bIsCheckAttackTarget;
    }
    /// <summary>
    /// Records an executed skill. For any real template it starts the cooldown wait and notifies
    /// GameSkillSelect, then branches on camp and template range. Templates from 400000 to 500000
    /// inclusive are handled as ship skills and all others as character skills, and non-normal or
    /// big skills feed ship anger and the skill-text UI. It ends by clearing a matching manual lock
    /// and telling the battle entity the spell started, which also happens for the error template.
    /// </summary>
    public void SkillIsExecuted(int _skillTemplate)
    {
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {

            CDManager.Instance.ExecWait(ID, (uint)_skillTemplate);
            if (SkillHandle != null)
            {
                // Spell data is read from the sealed table by template; the branches below rely on
                // its SkillType, IsBigSkill, ID and Name.
                SpellStruct3 SpellConfig = ViSealedDB<SpellStruct3>.Data(_skillTemplate);
                GameSkillSelect.Instance.SkillIsExecuted(SkillHandle, _skillTemplate,this);
                // A friendly non-normal skill adds its caster to the manual ship's skill list.
                if (SpellConfig.SkillType != (int)SpellStruct3.SkillTypeEnum.Normal && Friend)
                {
                    if (cCharacterManager.m_s_pManualSkillShip != null)
                    {
                        cCharacterManager.m_s_pManualSkillShip.AddSkillPerson((uint)SpellConfig.ID);
                    }
                    // Both ship objects must exist, and the attack anger then goes to the manual
                    // ship.
                    if (cCharacterManager.m_s_pPlayerSkillShip != null && cCharacterManager.m_s_pManualSkillShip != null)
                    {
                        cCharacterManager.m_s_pManualSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_AttackAdd, SpellConfig.ID);
                    }

                }
                if (SpellConfig.IsBigSkill == 1 && Friend)
                {
                    // Only big skills outside the ship range trigger the slow-motion black screen;
                    // ship skills are handled in the next block.
                    if (_skillTemplate < 400000 || _skillTemplate > 500000)
                    {
                        // Time runs at 0.8 speed, and m_pEndBigEffect puts it back to 1.0 after
                        // 0.6 seconds.
                        Time.timeScale = 0.8f;
                        ViTimerInstance.SetTime(m_pEndBigEffect, 0.6f, OnEndBigSkillEffect);
                        InBigSkill = true;
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SKILLTEXT);
                        AllWndInstance.Instance.SkillTextWndInstance.SetSkillText(SpellConfig.Name, mWorldPosition);
                        // The camera switches to a solid clear colour with the scene hidden, and
                        // the HP window is hidden as well; OnCloseSKillEffect undoes all three.
                        cMainCameraManager.MainCamera.clearFlags = CameraClearFlags.SolidColor;
                        cMainCameraManager.Instance.CameraShowScene(false);
                        AllWndInstance.Instance.HPWndWndInstance.Hide();
                        // The big-skill effect is taken from the dynamic effect pool, placed at
                        // the root and played once.
                        EffectInstanceController _effeckCtrl = DynamicEffectManager.Instance.GetObject(ConstValue.BigSkillEffectName.Value, ResType.T_SkillEffect);

                        GameSkillData _data = AllWndInstance.Instance.BattleWndInstance.skillData(_skillTemplate, ID);
                        _effeckCtrl.gameObject.transform.position = RootPosition;
                        _effeckCtrl.gameObject.SetActive(true);
                        _effeckCtrl.PlayEffectOnce(1.0f);
                        
                        float fTimer = 0.0f;
                        // The black-screen length comes from the BigSkillBlackScreenLenth
                        // constant; if that does not parse as a float, 1 second is used.
                        if (!float.TryParse(ConstValue.BigSkillBlackScreenLenth.Value, out fTimer))
                        {
                            fTimer = 1.0f;
                        }

                        ViTimerInstance.SetTime(m_pClosePoliceEffect, fTimer, OnCloseSKillEffect);
                        
                    }

                }
                // A friendly ship skill: it is popped from the ship queue when ship skills are
                // locked, the manual ship's anger and caster list are reset, the skill handle is
                // unlocked, this character is hidden, the skill is registered with the scene,
                // anger is seeded for the next queued ship skill and the view switches to the ship
                // camera.
                if (Friend && _skillTemplate >= 400000 && _skillTemplate <= 500000)
                {
                    if (LevelMainLogicModule.mShipSkillIsLock)
                    {
                        BattleShipSkillMgr.Instance.PopShipSkill(_skillTemplate);
                    }
                    if (cCharacterManager.m_s_pManualSkillShip != null)
                    {
                        cCharacterManager.m_s_pManualSkillShip.ClearAnger();
                        cCharacterManager.m_s_pManualSkillShip.ClearSKillPerson();
                        // The handle is only unlocked when the manual ship exists.
                        this.SkillHandle.UnLock();
                    }

                    Hidden();
                    GameWorld.Instance.Scene.AddOnFightShipSkill(_skillTemplate);
                    InitNextShipSkillAnger();

                    ShipSkillSwitchCamera();
                }
                else if (Players && _skillTemplate >= 400000 && _skillTemplate <= 500000)
                {
                    BattleShipSkillMgr.Instance.PopEnemyShipSkill(_skillTemplate);
                }


                // Opposing players' non-normal skills feed the player ship's caster list and
                // anger.
                if (SpellConfig.SkillType != (int)SpellStruct3.SkillTypeEnum.Normal && Players)
                {
                    if (cCharacterManager.m_s_pPlayerSkillShip != null)
                    {
                        cCharacterManager.m_s_pPlayerSkillShip.AddSkillPerson((uint)SpellConfig.ID);
                        cCharacterManager.m_s_pPlayerSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_AttackAdd, SpellConfig.ID);
                    }

                }
                // Opposing big skills show only the skill text, without slow motion or black
                // screen.
                if (SpellConfig.IsBigSkill == 1 && Players)
                {
                    if (_skillTemplate < 400000 || _skillTemplate > 500000)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SKILLTEXT);
                        AllWndInstance.Instance.SkillTextWndInstance.SetSkillText(SpellConfig.Name, mWorldPosition);
                    }


                }

            }

            // A manual lock is consumed once its own skill executes.
            if (_skillTemplate == mLockSkillTemplate)
            {
                mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }

        // The entity is told about every call, including the error template cast to uint.
        if (Entity != null)
        {
            Entity.StartSpell((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// Places the ship camera's look-at object on the manual character (not necessarily this one)
    /// with its yaw turned by -90 degrees. The battle ship camera goes 10 units behind that
    /// object's forward and 6 units up, and rendering switches from the main camera to the ship
    /// camera.
    /// </summary>
    private void ShipSkillSwitchCamera()
    {
        cMainCameraManager.ShipCamara.LookAtObj.transform.position = cCharacterManager.Instance.Manual.Root.transform.position;
        cMainCameraManager.ShipCamara.LookAtObj.transform.eulerAngles = cCharacterManager.Instance.Manual.Root.transform.eulerAngles + new Vector3(0, -90, 0);

        cMainCameraManager.BattleShipCamarac.transform.position = cMainCameraManager.ShipCamara.LookAtObj.transform.position - cMainCameraManager.ShipCamara.LookAtObj.transform.forward.normalized * 10 + new Vector3(0, 6, 0);
        cMainCameraManager.MainCamera.enabled = false;
        cMainCameraManager.ShipCamara.mMainCamara.enabled = true;

        cMainCameraManager.ShipCamara.MaxLenthTime = 2F;
        cMainCameraManager.ShipCamara.ShowShipSky(true);
    }
    /// <summary>
    /// Reads the first queued ship skill, looks up the ship and the friend that own it, and adds
    /// the base anger of the talent node at the friend's talent level to the manual ship. With an
    /// empty queue it does nothing.
    /// </summary>
    private void InitNextShipSkillAnger()
    {
        if (BattleShipSkillMgr.Instance.OnFightSkillList.Count > 0)
        {
            SpellStruct3 _spell = BattleShipSkillMgr.Instance.OnFightSkillList[0];
            FriendshipStruct _structData = LocalPlayerControler.Instance.GetShipIdBySkill(_spell.ID);

            FriendshipProperty _friend = LocalPlayerControler.Instance.GetFriendByid(_structData.ID);

            cCharacterManager.m_s_pManualSkillShip.AddAnger(_structData.FriendTalentSkillNodeList[_friend.TalentLevel].BaseAngerValue);
        }
    }


    /// <summary>
    /// Clears this character's big-skill flag. Scene, skybox and HP window are restored only when
    /// no other character is still in a big skill, so overlapping big skills keep the black screen
    /// until the last one closes.
    /// </summary>
    private void OnCloseSKillEffect(ViTimeNodeInterface k)
    {
        InBigSkill = false;

        if (!cCharacterManager.Instance.InBigSkill())
        {
            cMainCameraManager.Instance.CameraShowScene(true);
            cMainCameraManager.MainCamera.clearFlags = CameraClearFlags.Skybox;
            AllWndInstance.Instance.HPWndWndInstance.Show();
        }
    }

    private void OnEndBigSkillEffect(ViTimeNodeInterface k)
    {

        // Ends the slow motion started in SkillIsExecuted.
        Time.timeScale = 1.0f;
    }
    #endregion
    /// <summary>技能重置刷新</summary>
    public void ReflushSkills()
    {
        // Asks GameSkillSelect to refresh the bound handle; without a handle nothing happens.
        if (SkillHandle != null)
        {
            GameSkillSelect.Instance.RefreshSkillHandle(SkillHandle);
        }
    }

    /// <summary>
    /// Looked up by ID on first use and cached. A null result is not cached, so the lookup repeats
    /// until the entity exists.
    /// </summary>
    public GameBattleEntity Entity
    {
        get
        {
            if (kEntity == null)
            {
                kEntity = GameEntityManager.Get(ID);
            }
            return kEntity;
        }
    }

    /// <summary>
    /// The four skill-event methods forward chant and channel start and end to the battle entity
    /// when one exists.
    /// </summary>
    public void SkillEvent_ChantStart(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.BeginSing((uint)_skillTemplate);
        }
    }
    public void SkillEvent_ChantEnd(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.EndSing((uint)_skillTemplate);
        }
    }

    public void SkillEvent_LeadingStart(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.BeginLeading((uint)_skillTemplate);
        }
    }
    public void SkillEvent_LeadingEnd(int _skillTemplate)
    {
        if (Entity != null)
        {
            Entity.EndLeading((uint)_skillTemplate);
        }
    }

    /// <summary>
    /// Notifies GameSkillSelect that chanting ended, for real templates and with a handle bound.
    /// </summary>
    public void SkillChantIsEnd(int _skillTemplate)
    {
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillHandle != null)
            {               
                GameSkillSelect.Instance.SkillChantIsEnd(SkillHandle, _skillTemplate);
			}
        }
    }
    /// <summary>
    /// Releases the attacker in GameSkillSelect for real templates, then ends the spell on the
    /// entity regardless of the template.
    /// </summary>
    public void SkillReleaseAttacker(int _skillTemplate)
    {
        if (_skillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillHandle != null)
			{                
                GameSkillSelect.Instance.ReleaseAttacker(SkillHandle, _skillTemplate);
			}
		}

        if (Entity != null)
        {
            Entity.EndSpell((uint)_skillTemplate);
        }
    }
    /// <summary>
    /// Computed once per bind and cached, since BindToCharacter resets the cache to float.MinValue.
    /// Without a skill handle the default best distance is returned and nothing is cached.
    /// </summary>
    public float BindNormalSkillDistance
    {
        get
        {
            if (SkillHandle != null)
            {
                if (mBindNormalSkillDistance == float.MinValue)
                {
                    // The maximum normal attack length plus half a section cell is truncated to an
                    // int and clamped to at least 1; for example a sum of 0.7 becomes 0 and then
                    // 1.
                    float _distance = (int)(GameSkillSelect.Instance.NormalSkillMaxAtkLength(SkillHandle) + SectionCell.SECTIONCELLLENGTHHALF);
                    _distance = Mathf.Clamp(_distance, 1.0f, _distance);
                    // The clamped value is scaled by the best-attack factor, truncated again, and
                    // offset by the half-cell delta.
                    mBindNormalSkillDistance = (int)(_distance * SkillControllerContextConfigData.BestAttackDistanceFactor) + SectionCell.SECTIONCELLLENGTHHALFDELTA;
                }
                return mBindNormalSkillDistance;
            }


            return SkillControllerContextConfigData.DefaultBestAttackDis;
        }
    }
	/// <summary>
	/// Asks GameSkillSelect for a usable skill of the given type; without a handle the error
	/// template is returned.
	/// </summary>
	public int Skill(int _skillType)
	{
		if (SkillHandle != null)
		{
			return GameSkillSelect.Instance.GetUsebleSkill(SkillHandle, _skillType);
		}
		return SkillControllerContextManager.ErrorSkillTemplateID;
	}

    #region Expand - Man
    public bool BattleMode
    {
        get
        {
            // Only friendly and unknown camps keep a real flag. Every other camp reads as in
            // battle, which matters because ProcessCommand requires BattleMode.
            if (Camp == CharacterCamp.Camp_Friend ||
                Camp == CharacterCamp.Camp_Unkown)
                return isBattleMode;
            else
                return true;


        }
        set
        {
            // Writes from other camps are dropped.
            if ( Camp == CharacterCamp.Camp_Friend ||
                Camp == CharacterCamp.Camp_Unkown)
                isBattleMode = value;
        }
    }

    /// <summary>
    /// Starts false, so a friendly or unknown-camp character rejects gated commands until
    /// BattleMode is set to true.
    /// </summary>
    private bool isBattleMode;

    /// <summary>
    /// Free mode flag; bind, activation, deactivation, death and revival all set it back to false.
    /// </summary>
    public bool FreeMode
    {
        get
        {
            return isFreeMode;
        }
        set
        {
            isFreeMode = value;
        }
    }

    private bool isFreeMode;
#endregion

    #region ActionSequence
    public Dictionary<string, ActionSequenceUnit> ActionSequenceUnitDict
    {
        get
        {
            if (mActionSequenceUnitDict == null)
            {
                mActionSequenceUnitDict = cCharacterManager.Instance.GetActionSequenceUnitDict(PrefabName);
            }
            return mActionSequenceUnitDict;
        }
    }
    public HitActionSequenceDesc HitActionSequenceDesc
    {
        get
        {
            if (mHitActionSequenceDesc == null)
            {
                mHitActionSequenceDesc = cCharacterManager.Instance.GetHitActionSequenceDesc(PrefabName);
            }
            return mHitActionSequenceDesc;
        }
    }
    #endregion

    #region AI_Enter_Command
    /// <summary>
    /// AI state entry hooks for derived controllers; empty in the base.
    /// </summary>
    public virtual void AI_Enter_STBY() 
    {
    }
    public virtual void AI_Enter_SKILL() 
    {
    }
    public virtual void AI_Enter_MOVE()
    {
    }
    public virtual void AI_Enter_EXCEPTION() 
    {
    }
    #endregion

    #region [StateMachine]
    /// <summary>AI状态机处理</summary>
    public PlayMakerFSM AcitvedFsmController;
    /// <summary>AI状态机</summary>
    public PlayMakerFSM AI_FsmController;
    /// <summary>手动操作状态机</summary>
    public PlayMakerFSM Manual_FsmController;
    /// <summary>好友操作状态机</summary>
    public PlayMakerFSM Friend_FsmController;
    #endregion

    #region MechineEvent
    public void AIEventFriendHited(ulong attackerID)
    {
        // Events with the error attacker ID are dropped, as are events for dead or deactivated
        // characters and for characters without an AI context.
        if (attackerID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        if ((!IsDead) && (IsActived))
        {
            if (AI != null)
            {
                AI.AIEventFriendHited(ID, attackerID);
            }
        }
    }

    /// <summary>
    /// Same filtering as AIEventFriendHited, forwarding only the attacker ID.
    /// </summary>
    public void AIEventLocalPlayerHited(ulong attackerID)
    {
        if (attackerID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        if ((!IsDead) && (IsActived))
        {         
			if (AI != null)
			{
                AI.AIEventLocalPlayerHited(attackerID);
			}
        }
    }

    /// <summary>
    /// Further hooks that derived controllers override; empty here.
    /// </summary>
    public virtual void AIEventHostHited(ulong attackerID) { } 
    public virtual void StartManualCommand() { }
    public virtual void StopManualCommand(){}
    public virtual void BossHited(Vector3 Position, ulong bossID) { }
    public virtual void AutoCommand() { }
    #endregion
    #region LevelUp

    public virtual void LevelUp()
    {

    }
    #endregion

    #region MainControllerOfActionSequence
    /// <summary>
    /// 是否有效角色的处理器
    /// </summary>
    public bool MainControllerState
    {
        // Reports the main controller object's active state, or true when there is none.
        get {
            if (MainControllerObject != null)
            {
                return MainControllerObject.activeSelf;
            }

            return true;           
        }
        set {
           

            // In the debug main-control test mode, for non-neutral characters with a behaviour
            // control, turning the controller on stops manual command and attaches the idle state.
            // Turning it off starts manual command and attaches the dead state.
            if (HayDebug.m_s_bIsTestMainControl && Camp != CharacterCamp.Camp_Neutral && m_pBehaveControl != null)
            {
                if (value)
                {
                    StopManualCommand();

                    m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_IDLE, true);
                }
                else
                {
                    StartManualCommand();
                    m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_DEAD, true);
                }
            }
            

            // The object is only toggled when its state differs from the requested one.
            if (MainControllerObject != null && MainControllerObject.activeSelf != value)
            {
               MainControllerObject.SetActive(value);
            }
       }
    }
    #endregion

    #region [BossActionController]
    public virtual void EnterMovieControl() 
	{

	}

	public virtual void ExitMovieControl() 
	{
	} 
	#endregion
	#region [CharacterController - 角色施放技能后的镜头表现方式]
    /// <summary>
    /// Locked characters get their HP and max HP mirrored to the boss HUD by SetHP and SetMaxHP.
    /// ProcessDead and UnbindCharacter release the lock through cCharacterManager.UnLocked.
    /// </summary>
    public void Locked()
    {
        IsLocked = true;
    }

    public void Unlocked()
    {
        IsLocked = false;
    }
    #region PlayNewAction
    public virtual void PlayAction(string actionName)
	{
	}
	public void HideBloodBar()
	{
        AllWndInstance.Instance.HPWndWndInstance.HideFriendHP(ID);
	}
    /// <summary>
    /// The base ignores the transition and normalised times and just plays the action by name.
    /// </summary>
    public virtual void CrossFadeAction(string actionName, float transitionTime, float normalizeTime)
    {
        PlayAction(actionName);
    }
    #endregion
	#region CharacterState_JudgeState

	public bool IDLE
	{
		get
		{
			// In the debug test mode, idle is read from the animator's current state name.
			// Otherwise it is read from the active FSM's two idle states, and having no FSM counts
			// as idle.
			if (HayDebug.m_s_bIsTestMainControl)
			{
				string _curAni = HayAnimatorPlayByFSMHelp.GetcurAniName(Root);
				if (_curAni == MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle])
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (AcitvedFsmController != null)
				{
					return FSMStateDefine.
					MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_IdleState)
					|| FSMStateDefine.
					MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_IdleStateWithSmoothLook);
				}
				return true;
			}

		}
	}
    //新架构使用
    public bool KnockState
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // True while the active FSM sits in any of the listed push, heavy-hit, hit-down or
                // knock states; false with no active FSM.
                return FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_Push_FaceToAttacker) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayPushAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_WaitPushTimeIsEnd) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_WaitReturnIdleFromPush) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HeavyHit_FaceToAttacker) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_WaitReturnIdleFromHeavyHitStand) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillToHited) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillActionSequenceToHit) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_FroceBuffReleaseBufferToPush) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PushFromLookToTarget) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PushFromManualMove) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PushFromMove) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopActionSequenceToPush) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillActionSequenceToPush) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillToPush) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StartExecBuffWithOutControlToPush) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownFromLookToTarget) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayHitDownAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDown_FaceToAttacker) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillToHitDown) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillActionSequenceToHitDown) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownFromMove) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownFromManualMove) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopActionSequenceToHitDown) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_FroceBuffReleaseBufferToHitDown) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HeavyHit_FaceToAttacker) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HeavyHit_FromHitDown) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayKnockAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayKnockHitActionInKnockAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayKnockDownAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_KnockDownActionState) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayHitDownHitAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownHitActionState) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownIdleActionState) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayKnockStandAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HeavyHitFromLookToTarget) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HeavyHitFromManualMove) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HeavyHitFromMove) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopActionSequenceToHeavyHit) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillActionSequenceToHeavyHit) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StartExecBuffWithOutControlToHeavyHit) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopSkillToHeavyHit);
			}
            return false;
        }
    }
    public bool BUFF
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // The buff states are the buff-execute and stop-buff FSM states.
                return FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_BuffExecute) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_StopBuff);
            }
            return false;
        }
    }
    public string GetFsmState()
    {
        if (AcitvedFsmController != null)
        {
            // Debug text in the form "FsmName - ActiveStateName", or an empty string without an
            // FSM.
            return AcitvedFsmController.FsmName + " - " + AcitvedFsmController.ActiveStateName;
        }
        return string.Empty;
    }

    public bool DamagedAction
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                // Combines the hit and push checks below.
                return HitAction || PushAction;
            }
            return false;
        }
    }
    public bool HitAction
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                return FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayHitedAction);
            }
            return false;
        }
    }
    public bool HitDownIdleAction
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                return FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_HitDownIdleActionState);
            }
            return false;
        }
    }
    public bool PushAction
    {
        get
        {
            if (AcitvedFsmController != null)
            {
                return FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_PlayPushAction) ||
                       FSMStateDefine.MatchState(AcitvedFsmController, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator.FsmState_WaitReturnIdleFromPush);
            }
            return false;
        }
    }
    #endregion
    #endregion

    #region SceneDirect
    /// <summary>本地玩家 - 否则是Remote网络玩家</summary>
    private bool mIsLocalPlayer = false;
    /// <summary>
    /// 本地玩家 - 处于摄像机看到的范围内(通过与Hud同步控制)
    /// </summary>
    public bool LocalPlayer
    {
        get { return mIsLocalPlayer; }
        set
        {
            // Besides storing the flag, this mirrors it into the position sync agent and updates
            // cCharacterManager.PlayerCenter. A local player points it at its "center" dummy, for
            // which GetDummyObject falls back to the root; writing false clears it.
            mIsLocalPlayer = value;
            PositionSyncAgent.mIsLocalPlayer = value;

            if (value)
            {
				GameObject dummyObject = GetDummyObject("center");
				if ( dummyObject != null )
				{
					cCharacterManager.PlayerCenter = dummyObject;
				}
				else
				{
					cCharacterManager.PlayerCenter = Root;
				}
            }
            else
            {
				cCharacterManager.PlayerCenter = null;
            }
        }
    }
    /// <summary>主城模式 - 角色和远端逻辑有差别</summary>
    private bool mIsMainCityMode = false;
    public bool MainCityMode
    {
        get { return mIsMainCityMode; }
        set
        {
            // Every write runs a mode switch hook, including writes of the current value.
            mIsMainCityMode = value;

            if (value)
            {
                SwitchToMainCityMode();
            }
            else
            {
                SwitchToChallengeMode();
			}
        }
    }
    #endregion


    #region AI,Manual Control
    /// <summary>是否被锁定</summary>
    public bool Auto
    {
        // The getter reports auto only while global auto-play and manual control are both on. The
        // setter stores nothing: it informs GameSkillSelect and stops an ongoing move when auto is
        // turned off.
        get
        {
            return (ManualAutoPlayModuleManager.AutoPlay && Manual);
        }
        set
        {
            if (SkillHandle != null)
            {
                GameSkillSelect.Instance.IsAutoManual(SkillHandle, value);
            }

            if (value == false && this.IsMove)
            {
                TerminateMove_AICommand();
            }
        }
    }
    private bool IsLocked = false;
    public bool Manual
    {
        get
        {
            return mIsManualControl;
        }
        set
        {
            // Only transitions act. Enabling sets the flag before StartSync and
            // SwitchToManualControl; disabling runs SwitchToAIControl and StopSync before clearing
            // the flag, so both hooks run while Manual still reads true.
            if (value)
            {
                if (!mIsManualControl)
                {
                    mIsManualControl = true;
                    StartSync();
                    SwitchToManualControl();
                }
            }
            else
            {
                if (mIsManualControl)
                {
                    SwitchToAIControl();
                    StopSync();
                    mIsManualControl = false;
                }
            }
        }
    }
    /// <summary>
    /// Control and mode switch hooks for derived controllers; the base does nothing.
    /// </summary>
    public virtual void SwitchToManualControl() { }
    public virtual void SwitchToAIControl() { }
    public virtual void SwitchToMainCityMode() { }
    public virtual void SwitchToChallengeMode() { }
    private bool mIsManualControl = false;
    #endregion
    #region Derict
	public virtual void StartSync() {}
	public virtual void StopSync() {}
	/// <summary>
	/// Read from the position sync agent, which must already be wired.
	/// </summary>
	public virtual bool IsMove
	{
		get
		{
			return PositionSyncAgent.Moving;
		}
    }
    #endregion

    #region ShowAndIndictor
    #region Hide/Show
    /// <summary>
    /// Set by ProcessHidden and cleared by ProcessShow; Hidden and Show check it, so repeated calls
    /// do nothing.
    /// </summary>
    private bool HidenState = false;
    public void Hidden()
    {
        if (HidenState)
        {
            return;
        }

        ProcessHidden();
    }
    public void Show()
    {
        if (!HidenState)
        {
            return;
        }

        ProcessShow();
    }
    public virtual void ProcessHidden()
    {
        // The root is kept active and only renderers and the projector are turned off. Each object
        // that was active is remembered in mActivedGameObject, so ProcessShow restores exactly
        // those, and objects that were already hidden stay hidden.
        mActivedGameObject.Clear();

        if (mCharacterRootGameObjectRef != null && !mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(true);
        }

        if (mRenderObjectList.Count > 0)
        {
            for (int i = 0; i < mRenderObjectList.Count; ++i)
            {
                if (mRenderObjectList[i] != null && mRenderObjectList[i].gameObject != null && mRenderObjectList[i].gameObject.activeSelf)
                {
                    mActivedGameObject.Add(mRenderObjectList[i].gameObject);
                    mRenderObjectList[i].gameObject.SetActive(false);
                }
            }
        }

        if (ProjectorController != null && ProjectorController.activeSelf)
        {
            mActivedGameObject.Add(ProjectorController);
            ProjectorController.SetActive(false);
        }

        // Weapon effects are switched off together with the model.
        ToggleWeaponEffect(false);
        HidenState = true;
    }

    /// <summary>
    /// Reactivates the remembered objects, empties the list and turns weapon effects back on.
    /// </summary>
    public virtual void ProcessShow() 
    {
        if (!HidenState)
        {
            return;
        }

        if (mCharacterRootGameObjectRef != null && !mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(true);
        }

        if (mActivedGameObject.Count > 0)
        {
            for (int i = 0; i < mActivedGameObject.Count; ++i)
            {
                if (mActivedGameObject[i] != null && !mActivedGameObject[i].gameObject.activeSelf)
                {
                    mActivedGameObject[i].SetActive(true);
                }
            }
        }

        mActivedGameObject.Clear();

        ToggleWeaponEffect(true);
        HidenState = false;
    }

    private void ToggleWeaponEffect(bool show)
    {
        // Uses Unity's object truth test, so a destroyed root or component counts as absent.
        if (Root)
        {
            WeaponEffectController effectController = Root.GetComponent<WeaponEffectController>();
            if (effectController)
                effectController.ToggleEffect(show);
        }
    }

    /// <summary>已经显示的游戏对象</summary>
    private List<GameObject> mActivedGameObject = new List<GameObject>();
    #endregion

    #region DummyPointForUI

    /// <summary>
    /// Uses the helper transform, a child of the root. It is moved onto the dummy, its local
    /// rotation is zeroed so it shares the root's rotation, and the offset is added in the root's
    /// local space. An empty name leaves both outputs unchanged.
    /// </summary>
    public void GetDummyPositionAndEuler(string _DummyObjectName, Vector3 _offset, bool _isGround, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        if (string.IsNullOrEmpty(_DummyObjectName))
        {
            return;
        }

        _position = Root.transform.position;
        GameObject _dummyObject = GetDummyObject(_DummyObjectName);


        CalcHelper.position = _dummyObject.transform.position;
        CalcHelper.localEulerAngles = Vector3.zero;
        CalcHelper.localPosition += _offset;

        _position = CalcHelper.position;
        if (_isGround)
        {
            // Grounded requests take the navigation ground height at the resulting x/z and add the
            // offset's y on top.
            _position.y = NavigationCommon.GetGroundHeight(_position.x, _position.z) + _offset.y;
        }

        // The returned angles are the helper's, which equal the root's world rotation after the
        // reset above.
        _eulerAngle = CalcHelper.eulerAngles;
    }
    public bool HasDummyObject(string _DummyObjectName)
    {
        // Null and empty names report false without touching the table.
        if (string.IsNullOrEmpty(_DummyObjectName))
        {
            return false;
        }

        return mDummyObjectDict.ContainsKey(_DummyObjectName);
    }

    /// <summary>
    /// Unknown names fall back to the model root, so callers receive the root rather than null; a
    /// null name makes ContainsKey throw.
    /// </summary>
    public GameObject GetDummyObject(string _DummyObjectName)
    {
        if (mDummyObjectDict.ContainsKey(_DummyObjectName))
        {
            return mDummyObjectDict[_DummyObjectName];
        }

        return mCharacterRootGameObjectRef;
    }
    #endregion
    #endregion

    #region  InitBloodBar
    private bool _IsEnemyServant(ulong id)
    {
       
        return LocalPlayerControler.Instance.IsEnemyServant(id);
    }

    /// <summary>
    /// Enemies in arena or grab spaces always get a red indicator; elsewhere only elite enemies do,
    /// and other enemies have it hidden. Non-enemy camps, player included, show red only for elite
    /// types and otherwise leave the indicator untouched.
    /// </summary>
    private void InitIndicator()
    {
        switch (Camp)
        {
            case CharacterCamp.Camp_Player:
                break;
            case CharacterCamp.Camp_Enemy:
                if (GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsGrabSpace())
                {
                    ShowIndicator(Color.red);
                }
                else
                {
                    InitEnemyIndicatorInStorySpace();
                }
                return;
        }
        switch (mCharaceterConfig.ChararcterType)
        {
            case CharacterConfigDefine.MonsterType.MonsterType_Elite:
                ShowIndicator(Color.red);
                break;
        }
    }
    private void InitEnemyIndicatorInStorySpace() 
    {
        switch (mCharaceterConfig.ChararcterType)
        {
            case CharacterConfigDefine.MonsterType.MonsterType_Elite:
                ShowIndicator(Color.red); 
                break;

            default:
                HideIndicator();
                break;
        }
    }
    /// <summary>
    /// Skips main-city NPCs, traps, lobby modes and StaticNoDamagedAttackable_EnemyNPC. Otherwise
    /// it finds or adds a BloodBar on the root and picks a style and colour by servant status, camp
    /// and monster type.
    /// </summary>
    private void InitBloodBar()
    {
        if (Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_MainCityNPC)
        {
            return;
        }

        if (Camp == CharacterCamp.Camp_Trap || Camp == CharacterCamp.Camp_AllTrap)
        {
            return;
        }

        if (cGameChiefDispatcher.IsJiangHuLobbyMode || cGameChiefDispatcher.IsJiangHuLobbyLoadingMode)
            return;
        if (this is StaticNoDamagedAttackable_EnemyNPC)
            return;
        mBloodBarRef = mCharacterRootGameObjectRef.GetComponent<BloodBar>();
        if (mBloodBarRef == null)
        {
            mBloodBarRef = mCharacterRootGameObjectRef.AddComponent<BloodBar>();
        }
        mBloodBarRef.mCharacterID = ID;
        mBloodBarRef.mBloodDummyObject = mBloodDummyObjectRef;
        mBloodBarRef.Elite = Elite;
        // Enemy servants take precedence over the camp switch and get an elite-style bar with
        // colour index 2.
        if (_IsEnemyServant(mCharacterID))
        {
            mBloodBarRef.CreateBloodBar(HPStyleEnum.Elite);
            mBloodBarRef.SetColorStyle("[FFFFFF]{0}[-]", 2);
        }
        else
        {
            switch (Camp)
            {
                case CharacterCamp.Camp_Player:
                    {
                        mBloodBarRef.CreateBloodBar(HPStyleEnum.Elite);
                        mBloodBarRef.SetColorStyle("[00FF00]{0}[-]", 0);
                    }
                    break;
                case CharacterCamp.Camp_Friend:
                    {
                        mBloodBarRef.CreateBloodBar(HPStyleEnum.Elite);
                        mBloodBarRef.SetColorStyle("[FFFFFF]{0}[-]", 1);
                    }
                    break;
                // Neutral characters keep the component, but no bar is created.
                case CharacterCamp.Camp_Neutral:
                    {

                    }
                    break;
                case CharacterCamp.Camp_ProTected:
                    {
                        mBloodBarRef.CreateBloodBar(HPStyleEnum.Elite);
                        mBloodBarRef.SetColorStyle("[FFFFFF]{0}[-]", 1);
                    }
                    break;
                case CharacterCamp.Camp_GuardFrend:
                    {
                        mBloodBarRef.CreateBloodBar(HPStyleEnum.Elite);
                        mBloodBarRef.SetColorStyle("[FF0000]{0}[-]", 3);
                    }
                    break;
                default:
                    {
                        // Outside tower space, enemies in a level-activity formation during the
                        // tower battle activity get a boss bar whose layer count is the scene
                        // boss's HPMax property.
                        if (!GameWorld.Instance.IsTowerSpace())
                        {
                            if (AllWndInstance.Instance.FormationWndInstance.space != null


                                && AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_LEVEL_ACTIVITY

                                && GameWorld.Instance.activitySpace != null
                                && GameWorld.Instance.activitySpace.ActivityType.Value == SpaceEventActivityType.EM_BABELTOWERBATTLE
                                && Camp == CharacterCamp.Camp_Enemy)
                            {

                                mBloodBarRef.CreateBloodBar(HPStyleEnum.Boss);
                                ServantInPlayerProperty _property = GameWorld.Instance.Scene.GetBoss();
                                mBloodBarRef.SetColorStyle("[FF0000]{0}[-]", 2);

                                mBloodBarRef.SetHPLayCount((int)BattlePropertyHelper.GetValue(PropertyIndex.HPMax, _property.BattleProperty, _property.BaseBattleProperty));

                                break;
                            }
                        }

                        // Other camps fall through to the monster type. Bosses get a boss bar with
                        // HPNum layers from their MonsterBasic row, elites get an elite bar, and
                        // normal, hero and unlisted types get a plain bar.
                        switch (mCharaceterConfig.ChararcterType)
                        {
                            case CharacterConfigDefine.MonsterType.MonsterType_Boss:
                                {	// Boss血条
                                    mBloodBarRef.CreateBloodBar(HPStyleEnum.Boss);
                                    MonsterBasic _config = ViSealedDB<MonsterBasic>.Data(mCharaceterConfig.mCharacterTemplateID);
                                    mBloodBarRef.SetColorStyle("[FF0000]{0}[-]", 2);

                                    mBloodBarRef.SetHPLayCount(_config.HPNum);
                                }
                                break;
                            case CharacterConfigDefine.MonsterType.MonsterType_Normal:
                                {
                                    mBloodBarRef.CreateBloodBar(HPStyleEnum.Plain);
                                    mBloodBarRef.SetColorStyle("[FF0000]{0}[-]", 2);
                                }
                                break;
                            case CharacterConfigDefine.MonsterType.MonsterType_Elite:
                                {
                                    mBloodBarRef.CreateBloodBar(HPStyleEnum.Elite);
                                    mBloodBarRef.SetColorStyle("[FF0000]{0}[-]", 2);
                                }
                                break;
                            case CharacterConfigDefine.MonsterType.MonsterType_MainCityNPC:
                                break;
                            case CharacterConfigDefine.MonsterType.MonsterType_Hero:
                            default:
                                {
                                    mBloodBarRef.CreateBloodBar(HPStyleEnum.Plain);
                                    mBloodBarRef.SetColorStyle("[FF0000]{0}[-]", 2);
                                }
                                break;
                        }
                    }
                    break;
            }
        }
    }

    #endregion

    #region HeadName
    public void SetCharacterUUID(ulong characterUUID)
    {
        mCharacterUUID = characterUUID;
    }

    /// <summary>
    /// Destroys any current head through DestroyRoleHeadBar, adds a RoleHeadBar to the root and
    /// binds the head UI object created for this UUID, so the UUID must be set first.
    /// </summary>
    public void CreateHeadName(string name, Color color, int fontSize = 0, int titleId = 0, int vipLevel = 0)
    {
        DestroyRoleHeadBar();
        mRoleHeadbar = mCharacterRootGameObjectRef.AddComponent<RoleHeadBar>();
        GameObject _headObject = AllWndInstance.Instance.RoleHeadWndInstance.CreateHead(mCharacterUUID, name, color, fontSize, titleId, vipLevel);
        mRoleHeadbar.SetBindUIGameObject(_headObject);
    }

    /// <summary>
    /// Same sequence for a titled head built from a list of entries.
    /// </summary>
    public void CreateHeadName(string title, List<RoleHeadBaseData> list)
    {
        DestroyRoleHeadBar();
        mRoleHeadbar = mCharacterRootGameObjectRef.AddComponent<RoleHeadBar>();
        GameObject _headObject = AllWndInstance.Instance.RoleHeadWndInstance.CreateHead(title, list);
        mRoleHeadbar.SetBindUIGameObject(_headObject);
    }

    /// <summary>
    /// Renames the existing head; nothing happens before a head has been created.
    /// </summary>
    public void ModifyHeadName(string name)
    {
        if (mRoleHeadbar != null)
        {
            mRoleHeadbar.ModifyHeadName(name);
        }
    }
    #endregion

    #region BloodBar
    /// <summary>
    /// HP state mirrored into the blood bar. The max and name are plain values, while the current
    /// HP is kept as an EncInt32 and exposed as a float through HP.
    /// </summary>
    protected int mCharacterMaxHP;
    protected string mCharacterName = string.Empty;
    protected int mElement = 0;
    protected EncInt32 mCharacterHP = (EncInt32)0;

    /// <summary>设置角色的元素类型</summary>
    public void SetElement(int type)
    {
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetElementType(type);
        }

        // The element is stored even when no blood bar exists yet.
        mElement = type;
    }

    /// <summary>设置角色的名称</summary>
    /// <param name="_name"></param>
    public void SetCharacterName(string _name)
    {
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetName(_name);
        }

        mCharacterName = _name;
    }

    public void SetTitle(string title)
    {
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetTitle(title);
        }
       
    }

    /// <summary>激活角色的血条</summary>
    public void SetHPActive(bool bActive)
    {
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetHPActive(bActive);
        }
    }

    public bool ActivedBuff
    {
        set
        {
            if (mBloodBarRef != null)
            {
                mBloodBarRef.ActivedBuff = value;
            }
        }
    }

    public void SetUIEffectParameter(int _value, int _max)
    {
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetUIEffectParameter(_value, _max);
        }
    }

    /// <summary>设置角色表现的Max HP属性值 - 网络传来了角色基础血量值</summary>
    public void SetMaxHP(int maxhp)
    {
        // Updates the bar and stores the value. Local players stop there; a locked character also
        // sends its ID as the boss ID to the battle window and UIBattleWndDAL.
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetMaxHP(maxhp);
        }

        mCharacterMaxHP = maxhp;
        mWithMaxHP = true;

        if (LocalPlayer)
        {
            return;
        }

        if (IsLocked)
        {
            AllWndInstance.Instance.BattleWndInstance.SetBossID(mCharacterID);
            UIBattleWndDAL.Instance.SetBossID(mCharacterID);
        }
    }

    /// <summary>获取角色血量数据</summary>
    public float  HP
    {
        get {
            return (float)mCharacterHP;
        }
    }
    public float MaxHP
    {
        get
        {
            return mCharacterMaxHP;
        }
    }

    /// <summary>设置角色血量</summary>
    public void SetHP(int hp)
    {
        // The battle window receives the hero HP for this ID on every call. Locked non-local
        // characters also push the value to the boss HUD when it exists.
        if (mBloodBarRef != null)
        {
            mBloodBarRef.SetCurrentHP(hp);
        }
        
        AllWndInstance.Instance.BattleWndInstance.SetHeroHP(mCharacterID, hp);
        mCharacterHP = (EncInt32)hp;

        if (LocalPlayer)
        {
            return;
        }

        if (IsLocked)
        {
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossHP(hp);
            }
        }
    }
    #endregion

    #region FutterText
    /// <summary>
    /// TOP, RIGHT and LEFT map to the damage, treatment and name dummies, each falling back to the
    /// root through GetDummyObject; any other type gives Vector3.zero.
    /// </summary>
    public Vector3 GetDummyPoint(FutterTextType _kType)
    {
        switch (_kType)
        {
            case FutterTextType.TOP:
                return GetDummyObject(mDamageDummyObjectName).transform.position;
            case FutterTextType.RIGHT:
                return GetDummyObject(mTreatDummyObjectName).transform.position;
            case FutterTextType.LEFT:
                return GetDummyObject(mNameDummyObjectName).transform.position;
            default:
                return Vector3.zero;
        }
    }

    public virtual void HitDamage(int _damageValue, string _skillName = "" ,FutterTextType _type = FutterTextType.TOP)
    {
    }
    #endregion

    #region DropItem
    protected void DropIcon(Vector3 wordPos)
    {

    }
    #endregion

    #region WeaponController
	/// <summary>获取主手武器绑定点[主手执行属性动作:FSM_Character_Variable_Name.mFsmCharacterEquipWeaponVariableName,FSM_Character_Variable_Name.mFsmCharacterUnEquipWeaponVariableName,FSM_Character_Variable_Name.mFsmCharacterDefaultWeaponVariableName - 装备,卸载指装角色手持本身,默认指装备的武器切换为默认配置武器]</summary>
	public virtual GameObject GetRightHandWeaponLinkDummy() { return Root; }
	/// <summary>获取副手武器绑定点</summary>
	public virtual GameObject GetLeftHandWeaponLinkDummy() { return Root; }
	/// <summary>加载并使用主手武器</summary>
	public virtual void LoadAndActiveRightHandWeapon(string weaponName) { }
	/// <summary>加载并使用副手武器</summary>
	public virtual void LoadAndActiveLeftHandWeapon(string weaponName) { }
	/// <summary>加载并使用主手武器</summary>
	public virtual void LoadAndActiveRightHandWeapon(int weaponID) { }
	/// <summary>加载并使用副手武器</summary>
	public virtual void LoadAndActiveLeftHandWeapon(int weaponID) { }
	/// <summary>卸载主手武器</summary>
	public virtual void UnloadRightHandWeapon() { }
	/// <summary>卸载副手武器</summary>
	public virtual void UnloadLeftHandWeapon() { }
	/// <summary>使用主手武器[FSM_Character_Variable_Name.mFsmCharacterActivedWeaponVariableName - 激活武器状态绑定处理方法]</summary>
	public virtual void ActivedRightHandWeapon() { }
	/// <summary>使用副手武器</summary>
	public virtual void ActivedLeftHandWeapon() { }
	/// <summary>隐藏主手武器</summary>
	public virtual void DeactivedRightHandWeapon() { }
	/// <summary>隐藏副手武器</summary>
	public virtual void DeactivedLeftHandWeapon() { }
	/// <summary>换装武器[换装公共属性动作:FSM_Character_Variable_Name.mFsmCharacterChangeWeaponVariableName] - 装备指定武器状态(同时卸载旧武器)</summary>
	public virtual void ChangeWeapon(string _weaponName) { }
	/// <summary>将角色背后的武器变成显示的状态[FSM_Character_Variable_Name.mFsmCharacterDefaultWeaponVariableName - 执行默认武器(Standard APose的w_2的值)状态]</summary>
	public virtual void RestoreDefaultWeapon() { }

	/// <summary>开始拿武器攻击(Enable动作的武器模型 - 这个方法内同样注册创建技能特效)</summary>
	public virtual void EnableMeleeWeaponAttackObject(int _skillUniqueID, ulong _specialID, bool _enableHitSpcialID) { }
	/// <summary>终止拿武器攻击(Disable动作的武器模型)</summary>
	public virtual void DisableMeleeWeaponAttackObject() { }

    /// <summary>角色激活武器动作方法 - 播放动作播放时(主要近战) - 有状态(开)</summary>
	public virtual void SwitchOnWeapon() { }
    /// <summary>角色停止激活武器动作方法 - 动作结束停止播放时(主要近战) - 与SkillWndGetActivedWeapon对应(关)</summary>
	public virtual void SwitchOffWeapon() { }

	/// <summary>获取技能施放点[RangeTask中当 BindTarget - True & HasManualTarget的时候属性受到影响 - 需要重新设置］</summary>
	public virtual Transform GetSkillShootPosition(int _weaponIndex = 0) { return null; }
    #endregion

    #region @手动命令与AI命令
    //=========================手动命令( 角色控制逻辑 <最外壳> )==============================//
    #region [手动命令避免连续操作]
    public void MoveTo_Unity_ManualCommandNoClearTagert(Vector3 TargetPos)
    {
        // Unlike the other manual moves, this one leaves the AI's previous targets in place. Like
        // them, it unlocks any manual skill and clears the manual target before checking
        // ProcessCommand, so both are cleared even when the move itself is refused.
        if (!ExecManualCommand)
        {
            return;
        }

        if (!enableMoved)
        {
            return;
        }

        ManualForceUnlockSkill();

        ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

        if (ProcessCommand)
        {
            Inner_MoveTo_Unity_ManualCommand(TargetPos);
        }
    }
	/// <summary>
	/// Checks ExecManualCommand, clears AI pre-targets, checks enableMoved, unlocks the manual
	/// skill and clears the manual target, and forwards only if ProcessCommand holds. Pre-targets
	/// are cleared even when enableMoved then blocks the move.
	/// </summary>
	public void MoveTo_Unity_ManualInputCommand(Vector3 TargetPos)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }
        if (!enableMoved)
        {
            return;
        }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand)
		{
			Inner_MoveTo_Unity_ManualCommand(TargetPos);
		}		
    }
	/// <summary>
	/// Same gate sequence as MoveTo_Unity_ManualInputCommand.
	/// </summary>
	public void MoveTo_Unity_ManualCommand(Vector3 TargetPos)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }
        if (!enableMoved)
        {
            return;
        }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand)
		{
			Inner_MoveTo_Unity_ManualCommand(TargetPos);
		}		
    }
	/// <summary>
	/// Same sequence, then the derived NPC approach by character ID.
	/// </summary>
	public void MoveToNPC_ManualCommand(ulong npcID)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }
        if (!enableMoved)
        {
            return;
        }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand)
		{
			Inner_MoveToNPC_ManualCommand(npcID);
		}		
    }
	/// <summary>
	/// Approach to a flag position within a target radius, gated like the other manual moves.
	/// </summary>
	public void MoveToNPC_ManualCommand(Vector3 _targetPos, float _targetRadius, ulong flagID)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }

        if (!enableMoved)
        {
            return;
        }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand)
		{
			Inner_MoveToNPC_ManualCommand(_targetPos, _targetRadius, flagID);
		}		
    }
	/// <summary>
	/// Move toward the next area, gated like the other manual moves.
	/// </summary>
	public void MoveToNextArea_ManualCommand(Vector3 _targetPos)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }

        if (!enableMoved)
        {
            return;
        }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand)
		{
			Inner_MoveToNextArea_ManualCommand(_targetPos);
		}		
    }
	/// <summary>
	/// Move by 2D logic position, gated like the other manual moves.
	/// </summary>
	public void MoveTo_Logic_ManualCommand(Vector2 TargetPos)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }

        if (!enableMoved)
        {
            return;
        }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand)
		{
			Inner_MoveTo_Logic_ManualCommand(TargetPos);
		}		
    }
	/// <summary>
	/// Sprint skips the enableMoved gate. It needs a configured sprint skill, a skill handle and
	/// GameSkillSelect approval, and is then issued as a position attack, which snaps the target to
	/// the ground.
	/// </summary>
	public void Sprint_ManualCommand(Vector3 SprintToTarget)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }
        ManualForceUnlockSkill();
		ManualTargetID = cCharacterManager.ErrorUniqueCharacterID;

		if (ProcessCommand && SprintSkill != SkillControllerContextManager.ErrorSkillTemplateID)
        {
            if (SkillHandle != null)
            {
                if (GameSkillSelect.Instance.RollSkillCanVaild(SkillHandle, SprintSkill))
                {
                    Attack_AICommand(SprintSkill, SprintToTarget);
                }
			}
		}		
    }
	/// <summary>
	/// The target becomes the manual target before ProcessCommand is checked, and the enableMoved
	/// gate does not apply.
	/// </summary>
	public void NormalAttack_ManualCommand(ulong TargetCharacterID)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }
        ManualForceUnlockSkill();
		ManualTargetID = TargetCharacterID;
		if (ProcessCommand)
		{
			Inner_NormalAttack_ManualCommand(TargetCharacterID);
		}		
    }
	public void NormalAttackTarget_ManualCommand(Vector3 TargetPos)
	{
        if (!ExecManualCommand)
        {
            return;
        }

        if (AI != null) { AI.ClearPreTargets(); }
        ManualForceUnlockSkill();

		if (ProcessCommand)
		{
            
        }		
    }
	/// <summary>
	/// Not gated by ExecManualCommand; only ProcessCommand applies.
	/// </summary>
	public void SpecialSkillTarget_ManualCommand(int SkillTemplateID)
	{
		if (ProcessCommand)
		{
			Inner_SpecialSkillTarget_ManualCommand(SkillTemplateID);
		}		
    }
	/// <summary>
	/// The selection is stored as manual target even if ProcessCommand is false.
	/// </summary>
	public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID,Vector3 TargetCharacterPos,Vector3 TargetDamageObjectPos)
	{
        if (AI != null) { AI.ClearPreTargets(); }
        ManualTarget = TargetCharacterID;

		if (ProcessCommand)
		{
			Inner_SelectAttackTarget_ManualCommand(TargetCharacterID,TargetCharacterPos,TargetDamageObjectPos);
		}
    }
	/// <summary>
	/// Choosing a ground position clears the manual target before forwarding.
	/// </summary>
	public void SelectGroundPos_GroundCommand(Vector3 TargetPos)
	{
        if (AI != null) { AI.ClearPreTargets(); }
        ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
		if (ProcessCommand)
		{
			Inner_SelectGroundPos_ManualCommand(TargetPos);
        }		
    }
	#endregion

	#region [AICommand]
	public void TerminateMove_AICommand()
    {
        // The move-target flag is hidden only when this character was the last one clicked.
        if (cInputCommandDist.m_s_pPreClickCharacter != null)
        {
            if (cInputCommandDist.m_s_pPreClickCharacter.ID == this.ID)
            {
                UseInputFlagManager.HideMoveTargetFlag();
            }
        }
       
		Inner_TerminateMove_AICommand();
    }

    public void DirectSyncPosoition_AICommand(Vector3 _position)
    {
        Inner_DirectSyncPosition_AICommand(_position);
    }

    /// <summary>
    /// Speed is set before forwarding. Its setter clamps to at least 0.01 and also calls
    /// Inner_ResetMoveSpeed_AICommand, so a speed of 0 becomes 0.01.
    /// </summary>
    public void MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 1, float enddistance = 0.05f)
	{
        if (!enableMoved)
        {
            return;
        }

        if (ProcessCommand)
        {
            Speed = speed;
            Inner_MoveTo_Logic_AICommand(TargetPos, speed, enddistance);
        }
    }
    /// <summary>
    /// Path version, with the same gate and speed handling.
    /// </summary>
    public void MoveTo_Logic_AICommand(List<ViVector3> movePath, float speed = 1f)
    {
        if (!enableMoved)
        {
            return;
        }

        if (ProcessCommand)
        {
            Speed = speed;
            Inner_MoveTo_Logic_AICommand(movePath, speed);
        }
    }

    /// <summary>
    /// Forwards a target yaw and maximum turn speed to the derived handler.
    /// </summary>
    public void RotateTo_AICommand(float eulerAngles = 0, float MaxRotateSpeed = 30)
	{
        if (ProcessCommand)
		{
			Inner_RotateTo_AICommand(eulerAngles,MaxRotateSpeed);
        }
    }

    public void Attack_AICommand(int SkillTemplateID, ulong TargetCharacterID)
	{
        if (ProcessCommand)
		{
            // The target is recorded first; a self-target is stored as the error ID by the
            // property.
            LastSkillExportTarget = TargetCharacterID;
            Inner_Attack_AICommand(SkillTemplateID, TargetCharacterID);
        }
    }
	public void Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
	{
        if (ProcessCommand)
		{
            // The target keeps its x/z and takes the navigation ground height there as its y.
            Vector2 _keyPos;
            _keyPos.x = SkillTargetPosition.x;
            _keyPos.y = SkillTargetPosition.z;
            SkillTargetPosition.y = NavigationCommon.GetGroundHeight(_keyPos);
            Inner_Attack_AICommand(SkillTemplateID, SkillTargetPosition);
        }
    }
	public void Attack_AICommand(int SkillTemplateID)
	{
        if (ProcessCommand)
		{
			Inner_Attack_AICommand(SkillTemplateID);
        }
    }
	/// <summary>锁定技能的相关控制 - 由手动控制</summary>
	private bool mEnableManualSkillCommand = true;
	/// <summary>锁定技能的相关控制 - 由手动控制</summary>
	public bool EnableManualSkillCommand
	{
		get { return mEnableManualSkillCommand; }
		set { mEnableManualSkillCommand = value; }
	}
    /// <summary>技能命令[LastSkillExportTarget - 记录上次技能的执行对象]</summary>
    public void FiredSkill_Command(int SkillTemplateID, ulong TargetCharacterID)
    {
        // Skill fire by target requires ExecManualCommand, ProcessCommand and
        // EnableManualSkillCommand, and records the target as the last export target.
        if (!ExecManualCommand)
        {
            return;
        }

        if (ProcessCommand && mEnableManualSkillCommand)
		{
			LastSkillExportTarget = TargetCharacterID;
            Inner_FiredSkill_Command(SkillTemplateID, TargetCharacterID);
        }
    }

    /// <summary>
    /// The position overload is not gated by ExecManualCommand and records no target.
    /// </summary>
    public void FiredSkill_Command(int SkillTemplateID, Vector3 Pos)
    {
        if (ProcessCommand && mEnableManualSkillCommand)
        {
            Inner_FiredSkill_Command(SkillTemplateID, Pos);
        }
    }

    public void Demonstra_Command(ulong TargetCharacterID)
    {
        if (ProcessCommand)
        {
            Inner_Demonstra_Command(TargetCharacterID);
        }
    }


	public void LookTo_AICommand(ulong TargetCharacterID)
	{
        if (ProcessCommand)
		{
			Inner_LookTo_AICommand(TargetCharacterID);
        }
    }

	public void ResetMoveSpeed_AICommand(float _speed)
	{
        if (ProcessCommand)
		{
			// Assigning Speed already calls Inner_ResetMoveSpeed_AICommand with the clamped value.
			Speed = _speed;
        }
    }
	public void PlaySpecialAction_AICommand(string _actionName, Vector3 targetPosition)
	{
        if (ProcessCommand)
		{
			Inner_PlaySpecialAction_AICommand(_actionName, targetPosition);
        }
    }
	public void PlaySpecialAction_AICommand(string _actionName)
	{
        if (ProcessCommand)
		{
			// Without a target, the action aims at a point one unit along the root's forward.
			Vector3 targetPosition = RootPosition + Root.transform.forward * 1.0f;
			Inner_PlaySpecialAction_AICommand(_actionName, targetPosition);
        }
    }

	#endregion	
	public void ShutdownBuff(int BuffUniqueID,BuffControllerContextConfigData.BuffExitType _extype = BuffControllerContextConfigData.BuffExitType.NORMALEXIT)
	{
		// The three buff helpers delegate directly to the hit receiver agent, which must be wired.
		HitedReceiverAgent.StopBuff(BuffUniqueID, _extype);
	}
	public bool BuffIsValid(int BuffUniqueID)
	{
		return HitedReceiverAgent.BuffIsValid(BuffUniqueID);
	}
	public bool ReControlBuffIsValid(int BuffUniqueID)
	{
		return HitedReceiverAgent.ReControlBuffIsValid(BuffUniqueID);
	}
	/// <summary>
	/// Returns each pooled BuffInstanceData through Discard before emptying the list.
	/// </summary>
	private void CleanBuffData()
	{
		if ( BuffInstances.Count > 0 )
		{
			for ( int c = 0; c < BuffInstances.Count; ++c )
			{
				BuffInstanceData.Discard(BuffInstances[c]);
			}

			BuffInstances.Clear();
		}
	}

	private List<BuffInstanceData> BuffInstances = new List<BuffInstanceData>();
	/// <summary>
	/// Rebuilds BuffInstances from the entity's buffs, using the dictionary key as template ID and
	/// each buff's ID as unique ID. It then asks the hit receiver to re-control the character with
	/// the first buff whose template needs control, and returns that result. No entity, no buff
	/// table, an empty table or no controlling buff all give false, and the list is only rebuilt
	/// when the table has entries.
	/// </summary>
	public bool ForceFlushOwnBuff()
	{
		int Count = 0;

		if (Entity != null)
		{
            Dictionary<uint, List<Buff3>> _dictBuffs = Entity.Buffs;
			if (_dictBuffs != null)
			{
				if( _dictBuffs.Count > 0 )
				{
					CleanBuffData();

					foreach( KeyValuePair<uint, List<Buff3>> data in _dictBuffs )
					{
						if ( data.Value.Count > 0 )
						{
                            List<Buff3> td = data.Value;
							for ( int _index = 0; _index < td.Count; ++_index )
							{
								BuffInstances.Add(BuffInstanceData.Instance((int)data.Key, td[_index].GetID()));
							}
						}
					}

					if( BuffInstances.Count == 0 )
						return false;

					for ( int _index = 0; _index < BuffInstances.Count; ++_index )
					{
						if ( BuffControllerContextManager.Instance.BuffNeedControl( BuffInstances[_index].BuffTemplate ) )
							return HitedReceiverAgent.ForceBuffReControlCharacter( BuffInstances[ _index ].BuffUniqueID );
					}

					return false;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}

    //=========================buff调用( buff管理器对角色作用 )==============================//
    //
	/// <summary>
	/// buff对角色施放[内部 - 原有方法]
	/// </summary>
	/// <param name="BuffTemplateID">施法模版ID</param>
	/// <param name="OwnedSkillUniqueID">连接Skill</param>
	/// <param name="BuffUniqueID">BuffUniqueID</param>
	public void AttachBuffToCharacter(int BuffTemplateID, int OwnedSkillUniqueID, int BuffUniqueID, bool _isRestart = false)
    {
        // Buff attach is gated by ProcessCommand; the two Inner_ methods below forward to the hit
        // receiver and can be overridden.
        if (ProcessCommand)
        {
			Inner_AttachBuffToCharacter(BuffTemplateID, OwnedSkillUniqueID, BuffUniqueID, _isRestart);
        }
	}
	/// <summary>
	/// buff对角色施放[外部Extend <名称不是AttachBuffToCharacter的目的不是为了去掉施法实例>]
	/// </summary>
	/// <param name="BuffTemplateID">运行时ID</param>
	/// <param name="BuffUniqueID">BuffUniqueID</param>
	public void DirectAttachBuffToCharacter(int BuffTemplateID, int BuffUniqueID, bool _isRestart = false)
	{
		if (ProcessCommand)
		{
			Inner_DirectAttachBuffToCharacter(BuffTemplateID, BuffUniqueID, _isRestart);
		}
    }

	public virtual void Inner_AttachBuffToCharacter(int BuffTemplateID, int OwnedSkillUniqueID, int BuffUniqueID, bool _isRestart)
	{
		HitedReceiverAgent.AttachBuffToCharacter(BuffTemplateID, OwnedSkillUniqueID, BuffUniqueID, _isRestart);
	}
	public virtual void Inner_DirectAttachBuffToCharacter(int BuffTemplateID, int BuffUniqueID, bool _isRestart)
	{
		HitedReceiverAgent.DirectAttackBuffToCharacter(BuffTemplateID, BuffUniqueID, _isRestart);
    }

    //=========================≡ InputCommand Processor ≡==============================//

    #region [手动命令]
	public virtual void Inner_MoveTo_Unity_ManualCommand(Vector3 TargetPos)
	{
    }
	/// <summary>
	/// Inner_ handlers for the manual commands, all empty in the base; derived controllers fill
	/// them in, and the public wrappers above do all the gating.
	/// </summary>
	public virtual void Inner_MoveToNPC_ManualCommand(ulong TargetCharacterID)
	{
	}
	public virtual void Inner_MoveToNPC_ManualCommand(Vector3 _targetPos, float _targetRadius, ulong flagID)
	{
	}
	public virtual void Inner_MoveToNextArea_ManualCommand(Vector3 _targetPos)
	{
	}
	public virtual void Inner_MoveTo_Logic_ManualCommand(Vector2 TargetPos)
	{
    }
	public virtual void Inner_Sprint_ManualCommand(Vector3 SprintToTarget)
	{
    }
	public virtual void Inner_NormalAttack_ManualCommand(ulong TargetCharacterID)
	{
    }
	public virtual void Inner_NormalAttackTarget_ManualCommand(Vector3 TargetPos)
	{
    }
	public virtual void Inner_SpecialSkillTarget_ManualCommand(int SkillTemplateID)
	{
    }
    public virtual void Inner_SelectAttackTarget_ManualCommand(ulong TargetCharacterID,Vector3 TargetCharacterPos,Vector3 TargetDamageObjectPos)
    {
    }
	public virtual void Inner_SelectGroundPos_ManualCommand(Vector3 TargetPos)
	{
    }
	#endregion

	#region [AI命令]	
    /// <summary>
    /// Inner_ handlers for AI commands, empty in the base.
    /// </summary>
    public virtual void Inner_TerminateMove_AICommand()
    {
    }
	public virtual void Inner_MoveTo_Logic_AICommand(Vector2 TargetPos, float speed = 1)
	{
	}
    public virtual void Inner_MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 1, float enddistance = 0.05f)
    {
        
    }
    public virtual void Inner_MoveTo_Logic_AICommand(List<ViVector3> movePathVi, float speed = 0.2f)
    {

    }
    public virtual void Inner_RotateTo_AICommand(float eulerAngles = 0, float MaxRotateSpeed = 30)
	{
	}
	public virtual void Inner_Attack_AICommand(int SkillTemplateID, ulong TargetCharacterID)
	{
	}
	public virtual void Inner_Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
	{
	}
	/// <summary>[AI_Node命令最终流向调用]</summary>
	/// <param name="SkillTemplateID">SkillTemplateID</param>
	public virtual void Hay_Inner_Attack_AICommand(int SkillTemplateID)
	{
	}
	/// <summary>[AI - 角色最终流向调用]</summary>
	/// <param name="SkillTemplateID">SkillTemplateID</param>
	public virtual void Inner_Attack_AICommand(int SkillTemplateID)
	{
	}

	public virtual void Inner_FiredSkill_Command(int SkillTemplateID, ulong TargetCharacterID)
	{
	}

    public virtual void Inner_FiredSkill_Command(int SkillTemplateID, Vector3 Pos)
    {
    }

    public virtual void Inner_Demonstra_Command(ulong TargetCharacterID)
    {
    }

    public virtual void Inner_LookTo_AICommand(ulong TargetCharacterID)
	{
	}
	/// <summary>
	/// Called by the Speed setter on every assignment, with the clamped value.
	/// </summary>
	public virtual void Inner_ResetMoveSpeed_AICommand(float _speed)
	{
    }
    public virtual void Inner_PlaySpecialAction_AICommand(string _actionName, Vector3 targetPosition)
	{
    }

	public virtual void Inner_DirectSyncPosition_AICommand(Vector3 targetPosition)
	{
	}
	#endregion
	#endregion

	#region @Sprint
	public int SprintSkill
	{
		get
		{
			// Read without a config null check.
			return mCharaceterConfig.SprintSkill;
		}
    }
    #endregion
    #region @CharacterSpecialAnimationController
    /// <summary>获取角色特殊动作</summary>
    public virtual string SpecialAction
	{
		get
		{
			// The base special action is the idle state name.
			return MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle];
        }
    }
    #endregion

    #region @角色分类
    /// <summary>
    /// 获取角色类别:Player or AI,只有CATA_PLAYERCONTROL类型,才能接收输入命令
    /// </summary>
    public virtual CharacterConfigDefine.CharacterCategory Cate
	{
		get
		{
			// Unbound controllers report CATA_UNKOWN.
			if (mCharaceterConfig == null)
			{
				return CharacterConfigDefine.CharacterCategory.CATA_UNKOWN;
			}

			return mCharaceterConfig.mCharacterCategory;
		}
	}
    /// <summary>是否为Boss角色</summary>
    public bool Boss
	{
		get
		{
			if (mCharaceterConfig != null)
			{
				return mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss;
			}

			return false;
		}
    }
    /// <summary>是否为精英角色</summary>
    public bool Elite
    {
        get { return mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Elite; }
    }
    /// <summary>是否为普通角色NPC</summary>
    public bool Normal
    {
        // Anything that is neither boss nor elite counts as normal, including heroes and NPCs.
        get { return !(Boss || Elite); }
    }

    /// <summary> 是否为自己角色
    /// </summary>
    /// 
    public bool Friend
    {
        get
        {
            // Guard-friends count as friends as well.
            return (mCharacterCamp == CharacterCamp.Camp_Friend) || (mCharacterCamp == CharacterCamp.Camp_GuardFrend);
        }
        set
        {
            // Writes only act when they change the answer: true turns a non-friend into
            // Camp_Friend, and false turns a friend or guard-friend into Camp_Enemy. Example: true
            // on a Camp_GuardFrend character changes nothing, and so does false on a neutral one.
            if (value != Friend)
                mCharacterCamp = value ? CharacterCamp.Camp_Friend : CharacterCamp.Camp_Enemy;
        }
    }
    /// <summary>是否为玩家pvp中的另一方</summary>
    public bool Players
    {
        get
        {
            bool res = false;
            // True only for Playerview or Enemy camps in PvP or Judian spaces, and only while a
            // scene exists.
            if (mCharacterCamp == CharacterCamp.Camp_Playerview || mCharacterCamp == CharacterCamp.Camp_Enemy)
            {
                if (GameWorld.Instance.Scene != null)
                {
                    res = GameWorld.Instance.IsPvpSpace() || GameWorld.Instance.IsJudianSpace();
                }
            }
            return res;
        }

    }
    /// <summary>是否为敌方角色 - 怪物</summary>
    public bool Enemy
    {
        get{
        return mCharacterCamp == CharacterCamp.Camp_Enemy;
            }
    }
    /// <summary>是否有英雄站位</summary>
    public bool Hero

    {
        // True whenever a formation slot is set.
        get { if (HeroPos != HeroPosEnum.Inf)
            { return true; }
            else
            { return false; }
            
        }
    }
    /// <summary>获取角色归属属性标记</summary>
    public CharacterCamp Camp
    {
		get 
		{
			return mCharacterCamp;
    }
    }

    /// <summary>整体角色[警告用户不要频繁调用此方法(角色操作以mainController完成－内部统一由此组件衍生)]</summary>
    public GameObject Root
    {
		get
		{
			return mCharacterRootGameObjectRef;
		}
	}
	#endregion

    #region @BoundsPosition
    /// <summary>
    /// 是否为有效的地面
    /// </summary>
    /// <returns>bool isvalidFloor</returns>
    public bool IsValidFloor(out float outfHeight)
    {
        Vector2 _logicPos = Vector2.zero;
        _logicPos.x = RootPosition.x;
        _logicPos.y = RootPosition.z;
        outfHeight = NavigationCommon.GetGroundHeight(_logicPos);
		// A height of exactly -100 from NavigationCommon is treated as no valid ground; the height
		// is still returned through the out parameter.
		if ( outfHeight == -100.0f )
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>获取角色整体中心点</summary>
    public Vector3 RootPosition
	{
        get
        {
            // Without a model root the position reads as the origin, so callers cannot tell a
            // missing root from a character standing at zero.
            if (mCharacterRootGameObjectRef == null)
            {
                return Vector3.zero;
            }
			return mCharacterRootGameObjectRef.transform.position;
		}
    }
    public Vector3 ManualPosition
    {
        get
        {
            if (mCharacterRootGameObjectRef != null)
                return mCharacterRootGameObjectRef.transform.position;
            return Vector3.zero;
        }
    }
    public Vector2 ManualLogicPosition
    {
        get
        {
            // The x/z of the root as a 2D logic position; zero when unbound.
            if (mCharacterRootGameObjectRef != null)
                return new Vector2(mCharacterRootGameObjectRef.transform.position.x, mCharacterRootGameObjectRef.transform.position.z);
            return Vector2.zero;
        }
    }
    /// <summary>
    /// Derived classes can aim manual hits elsewhere; the base uses the root position.
    /// </summary>
    public virtual Vector3 ManualHitPosition
    {
        get
        {
            return ManualPosition;
        }
    }
    #endregion


    #region @CharacterLifeState
    /// <summary>指示角色已经死亡</summary>
    public bool IsDead
	{
		// Set by Dead_Command and UnbindCharacter, cleared by Revive_Command and BindToCharacter.
		get	{return mIsDeadState;}
    }
    
    public bool mIsDeadState = false;
    /// <summary>
    /// Set by Deactived and UnbindCharacter, cleared by Actived_Command and BindToCharacter;
    /// IsActived is its negation.
    /// </summary>
    public bool mIsDeactivedState = false;
    public bool mIsBornState = false;
    /// <summary>出生状态指定(出生后API会自动填入)</summary>
    public bool BornState
    {
        get
        {
            return mIsBornState;
        }
        // Hides the blood bar while in the born state and shows it again when the state ends.
        set
        {
            mIsBornState = value;
            if (value)
            {
                if (mBloodBarRef != null)
                {
                    mBloodBarRef.ShowBar = false;
                }
            }
            else
            {
                if (mBloodBarRef != null)
                {
                    mBloodBarRef.ShowBar = true;
                }
            }
        }
    }
    /// <summary>指示角色已经激活</summary>
    public bool IsActived
    {
        get { return !mIsDeactivedState; }
    }
    #endregion

    #region FullState
    public bool mIsSwitchState = false;
    public readonly bool SwitchState = false;
    #endregion


    #region @魔法buff施加速度[曼陀罗buff施加速度]
    /// <summary>
    /// Movement speed factors in percent, keyed by buff or skill unique ID. Both dictionaries are
    /// summed by CalcSpeedFactor and cleared on bind and unbind.
    /// </summary>
    private Dictionary<int, float> mBuffSpeedDict = new Dictionary<int, float>();
    private Dictionary<int, float> mSkillSpeedDict = new Dictionary<int, float>();

    /// <summary>
    /// Non-positive factors are rejected, and an unchanged value returns without recalculating.
    /// Example with config speed 4 and no other entries: a buff factor of 50 gives (100 + 50) / 100
    /// = 1.5 and a speed of 6.
    /// </summary>
    public void SetSpeedScaleFromBuff(int BuffUniqueID, float _speedFactor = 100.0f)
	{
        if (_speedFactor <= 0.0f)
            return;
        if (mBuffSpeedDict.ContainsKey(BuffUniqueID))
        {
            if (mBuffSpeedDict[BuffUniqueID] == _speedFactor)
                return;
            mBuffSpeedDict[BuffUniqueID] = _speedFactor;
        }
        else
        {
            mBuffSpeedDict.Add(BuffUniqueID, _speedFactor);
        }
        SetCharacterMoveSpeed(ConfigSpeed * CalcSpeedFactor());
    }

    /// <summary>
    /// Same rules, for skill factors.
    /// </summary>
    public void SetSpeedScaleFromSkill(int SkillUniqueID, float _speedFactor = 100.0f)
    {
        if (_speedFactor <= 0.0f)
            return;
        if (mSkillSpeedDict.ContainsKey(SkillUniqueID))
        {
            if (mSkillSpeedDict[SkillUniqueID] == _speedFactor)
                return;
            mSkillSpeedDict[SkillUniqueID] = _speedFactor;
        }
        else
        {
            mSkillSpeedDict.Add(SkillUniqueID, _speedFactor);
        }
        SetCharacterMoveSpeed(ConfigSpeed * CalcSpeedFactor());
    }

    /// <summary>
    /// Unknown IDs return without recalculating; a removal recomputes speed from the remaining
    /// entries.
    /// </summary>
    public void ResumeSpeedFromBuff(int BuffUniqueID)
	{
        if (mBuffSpeedDict.ContainsKey(BuffUniqueID))
        {
            mBuffSpeedDict.Remove(BuffUniqueID);
        }
        else
        {
            return;
        }
        SetCharacterMoveSpeed(ConfigSpeed * CalcSpeedFactor());
    }

    public void ResumeSpeedFromSkill(int SkillUniqueID)
    {
        if (mSkillSpeedDict.ContainsKey(SkillUniqueID))
        {
            mSkillSpeedDict.Remove(SkillUniqueID);
        }
        else
        {
            return;
        }
        SetCharacterMoveSpeed(ConfigSpeed * CalcSpeedFactor());
    }

    private void SetCharacterMoveSpeed(float _speed)
    {
        Speed = _speed;
    }

    /// <summary>
    /// Starts at 100, adds every buff and skill factor and divides by 100. Example: buff 20 plus
    /// skill 30 gives 150 / 100 = 1.5.
    /// </summary>
    private float CalcSpeedFactor()
    {
        float _speedFactor = 100.0f;
        if (mBuffSpeedDict.Count > 0)
        {
            foreach (KeyValuePair<int, float> _value in mBuffSpeedDict)
            {
                _speedFactor += _value.Value;
            }
        }
        if (mSkillSpeedDict.Count > 0)
        {
            foreach (KeyValuePair<int, float> _value in mSkillSpeedDict)
            {
                _speedFactor += _value.Value;
            }
        }
        return _speedFactor / _mPercent;
    }

    #endregion
    #region @角色的动态移动速度
	private float mSpeed = 0.0f;
	public float Speed
	{
		set
		{
            // Values below 0.01 are raised to 0.01, and the clamped value is stored and sent to
            // Inner_ResetMoveSpeed_AICommand.
            value = Mathf.Clamp(value, 0.01f, float.MaxValue);
			mSpeed = value;

			Inner_ResetMoveSpeed_AICommand(value);
		}
		get
		{
			return mSpeed;
        }
    }
    /// <summary>角色配置速度</summary>
    public float ConfigSpeed
    {
        get
        {
            return mCharaceterConfig.mCharacterBaseMoveSpeed;
        }
        // Writes the base speed into the config object; Speed itself is not updated here.
        set
        {
            mCharaceterConfig.mCharacterBaseMoveSpeed = value;
        }
    }
    #endregion
    #region @被击中缩放系数值
    public float HitEffectScale
	{
		get
		{
			return mCharaceterConfig.HitEffectScale;
		}
    }
    #endregion
    #region [虚方法 - 角色控制模式引导派生类可以redefine的域]
    /// <summary>发送方法的限制方式</summary>
    public bool ProcessCommand
    {
        get
        {
            // Alive, active and in battle mode; for camps other than friend and unknown the last
            // check always passes.
            return (!mIsDeadState) && (!mIsDeactivedState) && BattleMode;
        }
    }
    #endregion
    #region [ActionControllor]
    #region 命令方法[Only Player Control: SkillHandle(mCharaceterConfig.ExecAIState) < 内部指角色技能组 > - 默认(begin action <end action)]
    /// <summary>Current character act begin!</summary>
    public void ActionAnimationStart(string stringPar)
	{
		// Animation events reach the agents only while ProcessCommand holds. Start and stop go to
		// the command interface, skill execution and position sync, in that order.
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionAnimationStart(stringPar);
		SkillExecModule.ActionAnimationStart(stringPar);
        PositionSyncAgent.ActionAnimationStart(stringPar);
	}
	/// <summary>Current character act end!</summary>
	public void ActionAnimationStop(string stringPar)
	{
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionAnimationStop(stringPar);
		SkillExecModule.ActionAnimationStop(stringPar);
        PositionSyncAgent.ActionAnimationStop(stringPar);
    }
    /// <summary>当角色案件击中判定区攻击点时起作用[技能特效长按点也可以使用此方法 - cSkillsDefine.mSkillCommandParameterDefine_Shoot区分]</summary>
    public void ActionDamageStart(string stringPar)
	{
		// Damage windows are forwarded to the command interface and skill execution only; position
		// sync does not receive them.
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionDamageStart(stringPar);
		SkillExecModule.ActionDamageStart(stringPar);
    }
	/// <summary>当角色案件击中判定区攻击点时起作用[技能特效长按点也可以使用此方法 - cSkillsDefine.mSkillCommandParameterDefine_Shoot区分]-ActionDamageStop</summary>
	public void ActionDamageStop(string stringPar)
	{
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionDamageStop(stringPar);
		SkillExecModule.ActionDamageStop(stringPar);
    }
	/// <summary>当技能开始检查逻辑特效时激活的方法[技能特效长按点也可以使用此方法 - cSkillsDefine.mSkillCommandParameterDefine_Shoot区分]</summary>
	public void SkillShoot(string stringPar)
	{
		// Shoot and check-point events go to the same two agents.
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.SkillShoot(stringPar);
		SkillExecModule.SkillShoot(stringPar);
    }
    public void ActionCheckPoint(string stringPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        CommandInterfaceAgent.ActionCheckPoint(stringPar);
        SkillExecModule.ActionCheckPoint(stringPar);
    }
	#endregion

	#region 命令方法[Only Player Control: SkillHandle(mCharaceterConfig.ExecAIState) < 内部指角色技能组 > - 默认(begin action <end action)]
    /// <summary>Current character act begin!</summary>
    public void ActionAnimationStart(int intPar)
	{
		// The integer overloads mirror the string versions above.
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionAnimationStart(intPar);
		SkillExecModule.ActionAnimationStart(intPar);
        PositionSyncAgent.ActionAnimationStart(intPar);
	}
	/// <summary>Current character act end!</summary>
	public void ActionAnimationStop(int intPar)
	{
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionAnimationStop(intPar);
		SkillExecModule.ActionAnimationStop(intPar);
        PositionSyncAgent.ActionAnimationStop(intPar);
    }
    /// <summary>当角色案件击中判定区攻击点时起作用[技能特效长按点也可以使用此方法 - cSkillsDefine.mSkillCommandParameterDefine_Shoot区分]</summary>
    public void ActionDamageStart(int intPar)
	{
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionDamageStart(intPar);
		SkillExecModule.ActionDamageStart(intPar);
    }
	/// <summary>当角色案件击中判定区攻击点时起作用[技能特效长按点也可以使用此方法 - cSkillsDefine.mSkillCommandParameterDefine_Shoot区分]-ActionDamageStop</summary>
	public void ActionDamageStop(int intPar)
	{
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.ActionDamageStop(intPar);
		SkillExecModule.ActionDamageStop(intPar);
    }

    /// <summary>
    /// The numbered common events go only to the skill execution agent, each behind the same
    /// ProcessCommand gate.
    /// </summary>
    public void ActionCommonEvent01(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent01(intPar);
    }
    public void ActionCommonEvent02(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent02(intPar);
    }
    public void ActionCommonEvent03(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent03(intPar);
    }
    public void ActionCommonEvent04(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent04(intPar);
    }
    public void ActionCommonEvent05(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent05(intPar);
    }
    public void ActionCommonEvent06(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent06(intPar);
    }
    public void ActionCommonEvent07(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent07(intPar);
    }
    public void ActionCommonEvent08(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent08(intPar);
    }
    public void ActionCommonEvent09(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent09(intPar);
    }
    public void ActionCommonEvent10(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent10(intPar);
    }
    public void ActionCommonEvent11(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent11(intPar);
    }
    public void ActionCommonEvent12(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent12(intPar);
    }
    public void ActionCommonEvent13(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent13(intPar);
    }
    public void ActionCommonEvent14(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent14(intPar);
    }
    public void ActionCommonEvent15(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent15(intPar);
    }
    public void ActionCommonEvent16(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent16(intPar);
    }
    public void ActionCommonEvent17(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent17(intPar);
    }
    public void ActionCommonEvent18(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent18(intPar);
    }
    public void ActionCommonEvent19(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        SkillExecModule.ActionCommonEvent19(intPar);
    }


    /// <summary>当技能开始检查逻辑特效时激活的方法[技能特效长按点也可以使用此方法 - cSkillsDefine.mSkillCommandParameterDefine_Shoot区分]</summary>
    public void SkillShoot(int intPar)
	{
		if (!ProcessCommand)
		{
			return;
		}

		CommandInterfaceAgent.SkillShoot(intPar);
		SkillExecModule.SkillShoot(intPar);
    }
    public void ActionCheckPoint(int intPar)
    {
        if (!ProcessCommand)
        {
            return;
        }

        CommandInterfaceAgent.ActionCheckPoint(intPar);
        SkillExecModule.ActionCheckPoint(intPar);
    }
    #endregion
    #endregion

    #region ActionCallBack
    public virtual ResType CharacterResType
	{
		get
		{
            // Used by InitObject and GetCharacterGameObject to fetch the model from the pool;
            // derived controllers return their own resource type.
            return ResType.T_UnkownType;
		}
    }
    #endregion
    #region @Config

    public CharacterConfigDefine Config
	{
		get
		{
			return mCharaceterConfig;
		}
	}
	#endregion
	#region [ActionDataGet]
	#region 角色的模型数据信息[留给程序员使用的方法[默认返回-cCharacterManager.mErrorUniqueCharacterID]]
	/// <summary>是否含有某动作</summary>
	public bool HasAction(string actionName)
	{
		// False until InitObject has loaded the length table.
		if (AnimationLenghtDict == null)
		{
			return false;
		}

		return AnimationLenghtDict.ContainsKey(actionName);
	}
    /// <summary>获取角色当前动作剩余播放时间(出现异常返回：mDefaultCharacterAnimationLenght)</summary>
    /// <param name="actionName"></param>
    /// <returns></returns>
    public float AnimationRemain(string actionName, bool appendFrame = false)
    {
        // Falls back to the manager's default length when the animation agent is missing.
        if (AnimationModuleAgent != null)
            return AnimationModuleAgent.AnimationRemain(actionName, appendFrame);
        else
            return cCharacterManager.DefaultCharacterAnimationLenght;
    }

    /// <summary>获取角色动作时间长度[出现异常返回：mDefaultCharacterAnimationLenght]</summary>
    public float AnimationLenght(string actionName, bool appendFrame = false)
	{
        if (AnimationLenghtDict == null)
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }

        // With appendFrame, the manager's default length is added to the clip length. A missing
        // table or name returns the default length alone.
        if (AnimationLenghtDict.ContainsKey(actionName))
        {
            float _appendFrame = 0.0f;

            if (appendFrame == true)
            {
                _appendFrame = cCharacterManager.DefaultCharacterAnimationLenght;
            }

            return AnimationLenghtDict[actionName] + _appendFrame;
        }

        return cCharacterManager.DefaultCharacterAnimationLenght;
    }

    /// <summary>获取角色动作时间长度[出现异常返回(给SkillConfig使用)：mErrorCharacterAnimationLenght]</summary>
    public float AnimationLenghtWithError(string actionName, bool appendFrame = false)
    {
        // Returns the error length instead of the default, so callers can detect a missing action.
        if (AnimationLenghtDict == null)
        {
            return cCharacterManager.ErrorCharacterAnimationLenght;
        }

        if (AnimationLenghtDict.ContainsKey(actionName))
        {
            return AnimationLenghtDict[actionName];
        }

        return cCharacterManager.ErrorCharacterAnimationLenght;
    }

    /// <summary>获取技能动作时间长度</summary>
    public float SkillAnimationLenght(string actionName)
    {
        // Same lookup as AnimationLenghtWithError.
        if (AnimationLenghtDict == null)
        {
            return cCharacterManager.ErrorCharacterAnimationLenght;
        }

        if (AnimationLenghtDict.ContainsKey(actionName))
        {
            return AnimationLenghtDict[actionName];
        }

        return cCharacterManager.ErrorCharacterAnimationLenght;
    }

    #endregion
    #endregion

    #region @角色目标锁定可用性控制
    /// <summary>
    /// Reset to true on bind; ValidExecPushTarget requires it.
    /// </summary>
    private bool mEnableAutoLocked = true;
	/// <summary>角色目标锁定可用性控制 - 角色死活(goto killspace)，无敌，角色快速移动时管理(获取就近逻辑)</summary>
	public bool AutoLocked
	{
		get { return mEnableAutoLocked; }
		set { mEnableAutoLocked = value; }
    }
    #endregion
    #region hit

    private bool m_bIsAvailableTarget = true;
    public virtual bool AvailableTarget
    {
        get
        {
            return m_bIsAvailableTarget;
        }
        set
        {
            m_bIsAvailableTarget = value;

            // Only acts when ShowInvisibleEffect is set. A false write spawns an invincibility
            // effect at the "Root" dummy, scaled by Scale and bound to follow its position and
            // rotation, or discards the effect if one already exists. A true write discards any
            // existing effect.
            if (ShowInvisibleEffect && !m_bIsAvailableTarget)
            {
                if (InvisibleEffect != null)
                {
                    InvisibleEffect.DiscardImmediately();
                    InvisibleEffect = null;
                }
                else
                {
                    InvisibleEffect = DynamicEffectManager.Instance.GetObject("Effect_shadaoshouling_wudi", ResType.T_SkillEffect);

                    if (InvisibleEffect != null)
                    {
                        InvisibleEffect.gameObject.transform.position = GetDummyObject("Root").transform.position;
                        InvisibleEffect.transform.localScale = Vector3.one * this.Scale;
                        InvisibleEffect.gameObject.SetActive(true);
                        InvisibleEffect.transform.eulerAngles = GetDummyObject("Root").transform.eulerAngles;
                        InvisibleEffect.SetBindObjPos(GetDummyObject("Root"));
                        InvisibleEffect.SetBindObjRol(GetDummyObject("Root"));
                        InvisibleEffect.PlayEffectOnce(1000.0f);
                    }
                }
            }
            else if (m_bIsAvailableTarget && InvisibleEffect != null)
            {
                InvisibleEffect.DiscardImmediately();
                InvisibleEffect = null;
            }
        }
    }
    /// <summary>
    /// Reset to false on every bind, so it has to be set again for each spawn.
    /// </summary>
    public bool ShowInvisibleEffect = false;
    /// <summary>角色不可被选中的水仙特效</summary>
    private EffectInstanceController InvisibleEffect = null;

    public virtual bool IsResource
    {
        get
        {
            return false;
        }
    }
    #endregion
    #region @角色武器当前逻辑通过获取(GetRightHandWeaponLinkDummy[GetLeftHandWeaponLinkDummy])
    public virtual string ActivedWeapon
	{
		get
		{
			return string.Empty;
		}
    }
    #endregion

    #region ForceActionState
    /// <summary>
    /// 角色处于强制动作状态中
    /// </summary>
    public bool ForcePlayIdleAndRun = false;
	#endregion

	#region BigSkillState
	/// <summary>是否处于大招状态 BigSkillState</summary>
	public bool InBigSkill = false;
	#endregion  

	#region @CharacterControllorPrimary
	/// <summary>角色状态机控制结点</summary>
	public GameObject MainControllerObject;
    /// <summary>角色状态机结点</summary>
    public GameObject MainController { get { return MainControllerObject; } }
    #endregion

    #region @CalcHelp

    /// <summary>
    /// Helper object taken from CommonHelperObjectManager in InitObject, parented to the root, and
    /// returned to the same manager in Destroy.
    /// </summary>
    private GameObject CalcHelpObjectRef = null;
    /// <summary>创建计算对象位置</summary>
    public Transform CalcHelper
    {
        get
        {
            // Throws until InitObject has obtained the helper object, and again after Destroy has
            // returned it.
            return CalcHelpObjectRef.transform;
        }
    }
    #endregion

    #region @BlockHelp
    /// <summary>角色位置Node的位置</summary>
	public Vector3 mCharacterSyncPosition = Vector3.zero;
	/// <summary>角色位置同步使用的点(非计算临时点)</summary>
	public Vector3 SyncPosition
	{
		get
		{
			return mCharacterSyncPosition;
		}
		set
		{
            // The y is replaced by the ground height under x/z, falling back to the last valid
            // height when NavigationCommon returns -100. The result also becomes the new last
            // valid height.
            Vector3 _SyncPosition = value;

            _SyncPosition.y = NavigationCommon.GetGroundHeight(new Vector2(value.x, value.z));
            if (_SyncPosition.y == -100.0f)
            {
                _SyncPosition.y = this.LastStandValidGroundHeight;
            }
            this.LastStandValidGroundHeight = _SyncPosition.y;

            mCharacterSyncPosition = _SyncPosition;           
        }
    }
    public virtual void CalcSyncPositionPath() { }
    /// <summary>是指角色预定待移动到空格更新时间 - HALF_SECTION_CELL_LENGTH <= SECTION_CELLLENGTH(这样会有问题 向这个格子移动还没更新-但玩家已经走进去了)</summary>
    private float mFutureSectionCellUpdateTime = float.MaxValue;
    /// <summary>
    /// 是指角色预定待移动到空格更新时间 - HALF_SECTION_CELL_LENGTH &lt; SECTION_CELLLENGTH(这样会有问题 向这个格子移动还没更新-但玩家已经走进去了)
    /// </summary>
    public float FutureSectionCellTime
    {
        // Time of the last future-cell update; it starts at float.MaxValue.
        get { return mFutureSectionCellUpdateTime; }
        set { mFutureSectionCellUpdateTime = value; }
    }
    /// <summary>角色预定待移动到空格 - HALF_SECTION_CELL_LENGTH &lt;= SECTION_CELLLENGTH(这样会有问题 向这个格子移动还没更新-但玩家已经走进去了)</summary>
    private Vector3 mFutureSectionCellPosition = Vector3.zero;
    /// <summary>角色预定待移动到空格 - HALF_SECTION_CELL_LENGTH &lt;= SECTION_CELLLENGTH(这样会有问题 向这个格子移动还没更新-但玩家已经走进去了)</summary>
    public Vector3 FutureSectionCellPosition
    {
        get { return mFutureSectionCellPosition; }
        set { mFutureSectionCellPosition = value; }
    }
    /// <summary>
    /// 更新技能时间
    /// </summary>
    /// <param name="fTime">技能时间</param>
    public void UpdateSkilltime(float fTime)
    {
        // Advances the next skill time only while the handle's delay has not finished.
        if(null != SkillHandle)
        {
            if(!SkillHandle.IsFinshDelaTime())
            {
                SkillHandle.UpdateNextSkillTime(fTime);
            }
        }
    }

    /// <summary>角色该次预计位置 - 角色该次位置</summary>
    public Vector3 PresentSectionCellPosition
	{
		get
		{
			// The root position flattened to y = 0.
			Vector3 _position = RootPosition;
			_position.y = 0.0f;
			return _position;
		}
	}

	public void SyncFutureSectionCellPosition(Vector3 _pos, bool _forceNewPosition = false, bool _forceNewTime = false)
	{
		// The input is flattened; _forceNewTime stamps the current time even when the position is
		// not replaced.
		_pos.y = 0.0f;

		if (_forceNewTime)
		{
			mFutureSectionCellUpdateTime = Time.time;
		}

		// The stored point is replaced only after a move of more than
		// SpaceBlockPositionSyncDistanceMinLimit (0.05), or when forced. The stored y is the last
		// valid ground height, and the new point is forwarded to SyncLocalPosition.
		if (Vector3.Distance(_pos, mFutureSectionCellPosition) > SpaceBlockPositionSyncDistanceMinLimit || _forceNewPosition)
		{
			mFutureSectionCellPosition = _pos;
			mFutureSectionCellPosition.y = LastStandValidGroundHeight;
			mFutureSectionCellUpdateTime = Time.time;

			SyncLocalPosition(mFutureSectionCellPosition);
		}
    }
    #endregion

    #region RootController
    #region @ActiveController
    /// <summary>
    /// Takes the main controller object from the descriptor and activates it if it is inactive.
    /// </summary>
    private void InitMainController()
    {
        if (ConfigDataDescRef != null)
        {
            MainControllerObject = ConfigDataDescRef.MainControllerObjects;
        }

        if (MainControllerObject != null && !MainControllerObject.activeSelf)
        {
            MainControllerObject.SetActive(true);
        }
    }
    public virtual void AcitvedCharacterController()
    {
        // The base picks the AI FSM; derived controllers override this to choose manual or friend.
        // BindToCharacter calls it after setting the camp and before ActiveCharacter enables the
        // chosen FSM.
        AcitvedFsmController = AI_FsmController;
    }
    #endregion
    #region OverridePrimaryInterface
    /// <summary>
    /// One-time setup for a pooled model. An empty prefab name, a missing model or a missing main
    /// controller returns early with the agents unwired. After that the order matters: the helper
    /// object is parented first; dummies, render objects and effects are collected; agents are
    /// fetched before ProcessComponentInnerRefence links them; each agent's InitObject runs after
    /// linking; and the rigidbody controller and animation lengths come last.
    /// </summary>
    public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef)
    {
        mCharacterPrefabName = _characterPrefabName;

        if (_characterPrefabName == string.Empty)
        {
            return;
        }

        mCharacterRootGameObjectRef = HitedColorEffectManager.Instance.GetObject(_characterPrefabName, CharacterResType);
        
        if (mCharacterRootGameObjectRef == null)
        {
            return;
        }
        ConfigDataDescRef = mCharacterRootGameObjectRef.GetComponent<CharacterConfigDataDesc>();
        InitMainController();
        if (MainControllerObject == null)
        {
            return;
        }
        // Ensures the main controller carries a BindContextActionInterfaceAgent; Destroy calls
        // Unbind on it.
        BindContextActionInterfaceAgent _serCriptRef = MainControllerObject.GetComponent<BindContextActionInterfaceAgent>();
        if (_serCriptRef == null)
        {
            MainControllerObject.AddComponent<BindContextActionInterfaceAgent>();
        }
        // Helper transform used by GetDummyPositionAndEuler. Parenting it to the root makes its
        // local offsets follow the character.
        CalcHelpObjectRef = CommonHelperObjectManager.Instance.GetInstance();
        CalcHelpObjectRef.transform.parent = mCharacterRootGameObjectRef.transform;
        PorcessPickAgentObject();
        ProcessDamageObjects();
        ProcessDummyObject();
        GetBloodDummyObject();
        GetCameraMovie();
        ProcessRenderObject();
        ProcessCharacterHitedEffect();
        ProcessRootMoveRigibody();
        ProcessAnimationEventSystem();
        ProcessDeadActionController();
        GetCharacterAgentComponent();
        ProcessComponentInnerRefence();
        ProcessEvniDataSupportExecutor();
        ProcessSkillExecExecutor();
        ProcessBuffEffectExecutor();
        ProcessCharacterHitedReceiverExcutor();
        ProcessCharacterCommandInterfaceExecutor();
        ProcessCharacterAnimationExecutor();
        ProcessCharacterPositionSyncExecutor();
        AgentInitObject();
        InitComponentData();
        AddToLookBackDict();
        BindRootRigidbodyController();
        ProcessCharacterGhostTiled();
        AnimationLenghtDict = cCharacterManager.Instance.GetAnimationLenghtDict(mCharacterPrefabName);
    }

    #region SkillAndAI
    public GameSkillHandle SkillHandle
    {
        get { return mSkillHandle; }
        set { mSkillHandle = value; }
    }

    public virtual void BindSkills()
    {
    }

    /// <summary>
    /// Releases skills by ID in GameSkillSelect and drops the handle; without a handle nothing
    /// happens.
    /// </summary>
    public void UnbindSkills()
    {
        if (SkillHandle != null)
        {
            GameSkillSelect.Instance.UnbindSkills(ID);
            SkillHandle = null;
        }
    }

    public void ManualThink()
    {
        if (AI != null)
        {
            // Forces one AI decision pass with the argument false.
            AI.ForceThink(false);
        }
    }

    public AIDecisionRuntimeContext AI
    {
        get { return LocalAI; }
        set { LocalAI = value; }
    }

    /// <summary>
    /// Stops AI execution. SetPause below only records a flag and does not change the AI.
    /// </summary>
    public void PauseAI()
    {
        if (AI != null)
        {
            AI.ExecAI = false;
        }
    }

    public void SetPause(bool bIsPauseAi)
    {
        m_s_bIsPauseAi = bIsPauseAi;
    }

    public bool IsPause()
    {
        return m_s_bIsPauseAi;
    }

    public void ResumeAI()
    {
        // Ignored while a ship skill is executing. Enemies resuming AI show the warning effect for
        // 4 seconds.
        if (AI != null)
        {
            if (GameSkillSelect.m_s_bIsExceShipSkill)
            {
                return;
            }

            AI.ExecAI = true;
            if (mCharacterCamp == CharacterCamp.Camp_Enemy)
            {
                ShowPoliceEffect(4.0f);
            }
        }
    }

    /// <summary>
    /// Derived controllers create the AI context here; BindToCharacter calls it when localAI is set
    /// and the bind is not a preload.
    /// </summary>
    public virtual void BindLocalAI()
    {
    }

    public void UnbindLocalAI()
    {
        if (LocalAI != null)
        {
            // Returns the context to AIDecisionManager and clears it, so IsBindLocalAI becomes
            // false.
            AIDecisionManager.Instance.UnbindAIContext(LocalAI);
            LocalAI = null;
        }
    }

    public bool IsBindLocalAI
    {
        get { return AI != null; }
    }
    #endregion

    #region PoliceEffect
    public void ShowPoliceEffect(float fDealyTime)
    {
        // Shows the warning effect and schedules OnClosePoliceEffect on m_pClosePoliceEffect after
        // the given delay.
        if (null != m_ObjPoliceEffect)
        {
            m_ObjPoliceEffect.SetActive(true);
        }

        ViTimerInstance.SetTime(m_pClosePoliceEffect, fDealyTime, OnClosePoliceEffect);
    }

    private void OnClosePoliceEffect(ViTimeNodeInterface k)
    {
        if (null != m_ObjPoliceEffect)
        {
            m_ObjPoliceEffect.SetActive(false);
        }
    }

    private void InitPolicEffect()
    {
        // Created only once per controller, under the "Move/Root/dummy_top" child of the root, at
        // zero local position.
        if (null == m_ObjPoliceEffect && null != Root)
        {
            m_ObjPoliceEffect = LevelMainLogicModule.CreateSceneEffectObject(m_strPoliceEffect);
            Transform _topDummy = Root.transform.Find("Move/Root/dummy_top");
            m_ObjPoliceEffect.transform.parent = _topDummy;
            m_ObjPoliceEffect.transform.localPosition = Vector3.zero;
        }
    }
    #endregion

    #region BindCharacter
    /// <summary>
    /// Loads the controller prefab, parents it under the descriptor's main controller objects,
    /// activates it and returns its PlayMakerFSM.
    /// </summary>
    private PlayMakerFSM LoadPrimaryControllerFsm(string _controllerName)
    {
        GameObject _controller = ResourceModule.LoadGameObject(_controllerName, global::ResType.T_DynamicScenePrefab);
        _controller.transform.parent = ConfigDataDescRef.MainControllerObjects.transform;
        _controller.SetActive(true);
        return _controller.GetComponent<PlayMakerFSM>();
    }

    private void SetupPlaymakerController(CharacterConfigDefine config, CharacterCamp camp)
    {
        if (!HayDebug.m_s_bIsTestMainControl)
        {
            // FSMs are loaded once per model. If any is already present, this returns without the
            // agent refresh at the end.
            if (AI_FsmController != null || Manual_FsmController != null || Friend_FsmController != null)
            {
                return;
            }

            PlayMakerFSM _manualFsm = null;
            PlayMakerFSM _friendFsm = null;
            PlayMakerFSM _aiFsm = null;

            // Arena and activity spaces load all three controllers. Non-enemy heroes and main-city
            // NPCs get manual and friend. Everyone else gets AI only.
            if (GameWorld.Instance.Scene.GetSenceType() == (int)SpaceType.ARENA_SPACE || GameWorld.Instance.Scene.GetSenceType() == (int)SpaceType.ACTIVITY_SPACE)
            {
                _manualFsm = LoadPrimaryControllerFsm("PrimaryController_Manual");
                _friendFsm = LoadPrimaryControllerFsm("PrimaryController_Friend");
                _aiFsm = LoadPrimaryControllerFsm("PrimaryController_AI");
            }
            else if ((config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Hero ||
                      config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_MainCityNPC) &&
                     camp != CharacterCamp.Camp_Enemy)
            {
                _manualFsm = LoadPrimaryControllerFsm("PrimaryController_Manual");
                _friendFsm = LoadPrimaryControllerFsm("PrimaryController_Friend");
            }
            else
            {
                _aiFsm = LoadPrimaryControllerFsm("PrimaryController_AI");
            }

            // Stored on the descriptor so that the GetCharacterAgentComponent call below reads the
            // same FSMs back. All loaded FSMs start disabled, and ActiveCharacter later enables
            // the chosen one.
            ConfigDataDescRef.AI_FSM = _aiFsm;
            ConfigDataDescRef.Manual_FSM = _manualFsm;
            ConfigDataDescRef.Friend_FSM = _friendFsm;
            AI_FsmController = _aiFsm;
            Manual_FsmController = _manualFsm;
            Friend_FsmController = _friendFsm;

            if (AI_FsmController != null && AI_FsmController.enabled)
            {
                AI_FsmController.enabled = false;
            }

            if (Manual_FsmController != null && Manual_FsmController.enabled)
            {
                Manual_FsmController.enabled = false;
            }

            if (Friend_FsmController != null && Friend_FsmController.enabled)
            {
                Friend_FsmController.enabled = false;
            }
        }

        // Re-reads and relinks the agents and FSMs, which also pushes the root and agents into the
        // FSM variables.
        GetCharacterAgentComponent();
        ProcessComponentInnerRefence();
    }

    public virtual GameObject GetCharacterGameObject()
    {
        return HitedColorEffectManager.Instance.GetObject(mCharacterPrefabName, CharacterResType);
    }

    /// <summary>
    /// Deactivates the model, returns it to the pool and forgets it.
    /// </summary>
    public virtual void DiscardCharacterGameObject()
    {
        if (mCharacterRootGameObjectRef != null)
        {
            if (mCharacterRootGameObjectRef.activeSelf)
            {
                mCharacterRootGameObjectRef.SetActive(false);
            }

            HitedColorEffectManager.Instance.Discard(mCharacterRootGameObjectRef);
            mCharacterRootGameObjectRef = null;
        }
    }

    public virtual ResType ResType
    {
        get { return global::ResType.T_NPC; }
    }

    /// <summary>
    /// Per-spawn setup. The FSMs, warning effect and skill history come first. Then every per-life
    /// field is reset before camp, config, scale and speed are applied, the model is positioned and
    /// the agents are bound; UI, AI, skills, section unit, indicator, registrations, physics and
    /// render quality follow.
    /// </summary>
    public virtual void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, bool isBattle = false, int _aiBindID = 0, bool localAI = false, bool _isPreLoad = false)
    {
        AnimatorCullingMode _cullingMode = AnimatorCullingMode.BasedOnRenderers;
        // Neutral characters keep animating when off screen; all others let Unity cull animation
        // by renderer visibility.
        if (_camp == CharacterCamp.Camp_Neutral)
        {
            _cullingMode = AnimatorCullingMode.AlwaysAnimate;
        }

        if (Root != null)
        {
            Animator[] _animators = Root.GetComponentsInChildren<Animator>(true);
            if (_animators.Length > 0)
            {
                foreach (Animator _animator in _animators)
                {
                    _animator.updateMode = AnimatorUpdateMode.Normal;
                    _animator.cullingMode = _cullingMode;
                }
            }
        }

        SetupPlaymakerController(config, _camp);
        InitPolicEffect();
        ResetExecSkill();
        kEntity = null;
        mBindNormalSkillDistance = float.MinValue;
        ShowInvisibleEffect = false;
        mLockSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        mLockSkillIsFriend = false;
        mExecManualCommand = true;
        mHeroPos = HeroPosEnum.Inf;
        mBindAIID = _aiBindID;
        mBindLocalAI = localAI;
        mIsManualControl = false;
        mIsBornState = false;
        mBuffControlMode = false;
        mManualMoveState = false;
        mBindBossCameraName = null;
        mFreeManualMoveState = false;
        mEnableManualSkillCommand = true;
        ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
        LastSkillExportTargetID = cCharacterManager.ErrorUniqueCharacterID;
        mBuffSpeedDict.Clear();
        mSkillSpeedDict.Clear();
        AnimationEventRecived = false;
        mDeadActionName = string.Empty;
        mBindCamera = null;
        // The camp is assigned before AcitvedCharacterController runs, so an override can read
        // Camp. The config, assigned a few steps later, still holds its previous value at that
        // point.
        mCharacterCamp = _camp;
        AcitvedCharacterController();
        mCharacterID = _characterID;
        mCharacterIDStr = string.Empty;
        mCharaceterConfig = config;
        // Scale is applied to the model through UnityAssisstant.SetScale.
        Scale = scale;
        Speed = config.mCharacterBaseMoveSpeed;
        mIsLocalPlayer = false;
        LastStandValidGroundHeight = 0.0f;
        isFreeMode = false;
        enableMoved = true;
        IsLocked = false;

        // With a born skill, the model starts at the far-off default skill position and the born
        // skill is later cast at _Position. SyncPosition below still records the real spawn point.
        if (BornSkill > 0)
        {
            SetPosition(mDefaultSkillPosition);
        }
        else
        {
            SetPosition(_Position);
        }
        SyncPosition = _Position;

        // Derived attribute setup and the camp hook run before the agents bind.
        InitCharacterAttribute(config);
        SetCharacterCamp();

        // Agents bind in a fixed order: environment data, command interface, animation, position
        // sync, hit receiver, skill execution.
        EvniDataSupportSyncModule.BindToCharacter();
        CommandInterfaceAgent.BindToCharacter();
        AnimationModuleAgent.BindToCharacter();
        PositionSyncAgent.BindToCharacter();
        HitedReceiverAgent.BindToCharacter();
        SkillExecModule.BindToCharacter();

        DropItemList.Clear();

        // Blood bars are skipped for enemies in world space and for unknown-camp characters.
        if (!(GameWorld.Instance.IsWorldSpace() && _camp == CharacterCamp.Camp_Enemy) && _camp != CharacterCamp.Camp_Unkown)
        {
            InitBloodBar();
        }

        // The life flags are cleared only here, so a controller coming from UnbindCharacter fails
        // ProcessCommand during all the earlier binding steps.
        mIsDeadState = false;
        mIsDeactivedState = false;
        mEnableAutoLocked = true;
        mIsSwitchState = false;
        MainControllerState = true;

        BindLocalSyncUnit();
        AddToActivedDict();

        // Bosses collect their HP thresholds and get the foot effect. For friendly bosses in the
        // tower battle activity, binding stops right here, before activation and all later steps.
        if (mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss)
        {
            MonsterBasic _monster = ViSealedDB<MonsterBasic>.Data(config.mCharacterTemplateID);
            MonsterAction _monsterAction = ViSealedDB<MonsterAction>.Data(_monster.ActionID.Value);
            m_n_listHp = new List<int>();
            for (int i = 0; i < _monsterAction.Sections.Length; i++)
            {
                if (_monsterAction.Sections[i].ActionType == 3)
                {
                    // Example: an ActionPar of 3050 stores 30.
                    m_n_listHp.Add(_monsterAction.Sections[i].ActionPar / 100);
                }
            }

            if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_LEVEL_ACTIVITY
                && GameWorld.Instance.activitySpace != null
                && GameWorld.Instance.activitySpace.ActivityType.Value == SpaceEventActivityType.EM_BABELTOWERBATTLE
                && _camp == CharacterCamp.Camp_Friend)
            {
                return;
            }

            if (m_ObjFootEffect == null)
            {
                m_ObjFootEffect = LevelMainLogicModule.CreateSceneEffectObject("Effect_buff_vortex");
                Transform _rootTransform = Root.transform;
                if (null != _rootTransform)
                {
                    m_ObjFootEffect.transform.parent = _rootTransform;
                    m_ObjFootEffect.transform.localPosition = Vector3.zero;
                }
            }

            if (!m_ObjFootEffect.activeInHierarchy)
            {
                m_ObjFootEffect.SetActive(true);
            }
        }

        // Enables the model and the active FSM.
        ActiveCharacter();

        if (Enemy)
        {
            if (GameWorld.Instance.IsArenaSpace())
            {
                // Enemies in arena and grab spaces face a fixed configured direction instead of
                // eulerAngleY; the constant is truncated to an int.
                eulerAngleY = (int)ConstValue.SelfDirectionOfAneraSpace;
            }
            else if (GameWorld.Instance.IsGrabSpace())
            {
                eulerAngleY = (int)ConstValue.SelfDirectionOfGrabSpace;
            }
        }
        SetDirect(eulerAngleY);

        // A new behaviour control is created on every bind, and non-neutral characters start in
        // the idle state.
        m_pBehaveControl = new HayCharacterBehaveControl(this);
        if (Camp != CharacterCamp.Camp_Neutral)
        {
            m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_IDLE, true);
        }
        MainControllerState = true;

        // Preloads skip AI and skill binding.
        if (!_isPreLoad)
        {
            if (localAI)
            {
                BindLocalAI();
                if (AI != null && (Enemy || Camp == CharacterCamp.Camp_GuardFrend))
                {
                    // Enemy and guard AI only runs in the listed space types or when the local
                    // player's test NPC flag is set, and that flag is consumed here.
                    AI.ExecAI = GameWorld.Instance.IsJudianSpace() || GameWorld.Instance.IsWorldSpace() || GameWorld.Instance.IsArenaSpace()
                        || GameWorld.Instance.IsGrabSpace() || GameWorld.Instance.IsFightNpcSpace() || Player.LocalPlayer._TestNpc;
                    Player.LocalPlayer._TestNpc = false;
                }
            }
            BindSkills();
        }

        if (BornSkill > 0)
        {
            // The AI waits for the command while the born skill is cast at the real spawn
            // position.
            if (AI != null)
            {
                AI.AI_Enter_WAIT_EXEC_COMMAND();
            }
            Attack_AICommand(BornSkill, _Position);
        }

        BindSpaceSectionUnit();
        InitIndicator();

        if (Friend)
        {
            // Friends look up their formation slot, and the HeroPos setter resets Speed to the
            // config speed.
            HeroPos = HeroPosDAL.Instance.GetPosByHeroID(_characterID);
        }

        // Opposing players are registered as player heroes unless they are virtual persons.
        if (Players && !SeperatePersonMgr.instance.IsVirtualPerson(ID))
        {
            LevelConditionManager.RegisterHero(ID, TemplateID, CharacterCamp.Camp_Player);
        }

        if (Friend)
        {
            // Friends other than the scene's own friend entry, guards and virtual persons are
            // registered as friend heroes.
            if ((long)ID != GameWorld.Instance.Scene.GetFriend().ID && Camp != CharacterCamp.Camp_GuardFrend && !SeperatePersonMgr.instance.IsVirtualPerson(ID))
            {
                LevelConditionManager.RegisterHero(ID, TemplateID, CharacterCamp.Camp_Friend);
            }
        }

        // Collider radius comes from the config, then mass by monster type.
        if (config != null)
        {
            SetColiderRadiu(config.m_fRadius);
        }
        ResetRigidodyMss();

        if (Camp != CharacterCamp.Camp_Unkown)
        {
            LevelConditionManager.RegisterCharacter(_characterID, TemplateID, Camp);
        }

        bool _isSpecialScene = GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetSenceType() == (int)SpaceType.ARENA_SPACE;
        bool _needHighLevel = _isSpecialScene || GameWorld.Instance.IsWuDaoHuiSpace();
        // Real shadows go to friends, bosses and arena or WuDaoHui characters when render quality
        // is high and the space is not JiangHu; everyone else gets the fake shadow.
        if (RenderQualityManager.IsHighLevel() && !GameWorld.Instance.IsJiangHuSpace()
            && (Camp == CharacterCamp.Camp_Friend || mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss || _needHighLevel))
        {
            SetCharatcterHeightLevel();
        }
        else
        {
            SetCharatcterLowLevel();
        }

        CheckW2Simplify();
    }

    /// <summary>
    /// Outside big spaces, materials using either full w_2 shader are switched to the simple
    /// variant. Renderer.materials returns an array copy, so the array is written back to the
    /// renderer.
    /// </summary>
    private void CheckW2Simplify()
    {
        if (!GameWorld.Instance.IsInBigSpace())
        {
            foreach (SkinnedMeshRenderer _skinRender in ConfigDataDescRef.SkinRenders)
            {
                Material[] _materials = _skinRender.materials;
                foreach (Material _material in _materials)
                {
                    if (_material.shader == Shader_w_2 || _material.shader == Shader_w_2_zgy)
                    {
                        _material.shader = Shader_w_2_simple;
                    }
                }
                _skinRender.materials = _materials;
            }
        }
    }

    /// <summary>
    /// Real shadow flips castShadows on the root's direct children that carry a
    /// SkinnedMeshRenderer; fake shadow toggles the CharacterShow child.
    /// </summary>
    private void ToggleShadow(bool realShadow, bool fakeShadow)
    {
        Transform _showTransform = Root.transform.Find(mCharacterShowName);
        if (null != _showTransform)
        {
            _showTransform.gameObject.SetActive(fakeShadow);
        }

        foreach (Transform _child in Root.transform)
        {
            SkinnedMeshRenderer _skinRender = _child.GetComponent<SkinnedMeshRenderer>();
            if (_skinRender)
            {
                _skinRender.castShadows = realShadow;
            }
        }
    }

    public void SetCharatcterHeightLevel()
    {
        ToggleShadow(true, false);
    }

    public void SetCharatcterLowLevel()
    {
        ToggleShadow(false, true);
    }
    #endregion

    #region ActivedAndDeactived
    /// <summary>
    /// Only acts on a deactivated character. It rejoins the active dictionary, reactivates the
    /// agents and model, shows the bar, resets the command flags and wakes the AI.
    /// </summary>
    public void Actived_Command()
    {
        if (!mIsDeactivedState)
        {
            return;
        }

        AddToActivedDict();
        ProcessActived();

        if (mBloodBarRef != null)
        {
            mBloodBarRef.ShowBar = true;
        }

        mIsDeactivedState = false;
        mExecManualCommand = true;
        mEnableManualSkillCommand = true;
        isFreeMode = false;

        if (AI != null)
        {
            AI.AIActived();
        }
    }

    /// <summary>
    /// Agents are reactivated in a fixed order before the model root and main controller are
    /// switched on.
    /// </summary>
    public virtual void ProcessActived()
    {
        AnimationModuleAgent.Actived();
        CommandInterfaceAgent.Actived();
        HitedReceiverAgent.Actived();
        PositionSyncAgent.Actived();
        EvniDataSupportSyncModule.Actived();
        SkillExecModule.Actived();

        if (mCharacterRootGameObjectRef != null && !mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(true);
        }

        MainControllerState = true;
    }

    /// <summary>
    /// Runs once per deactivation. It clears entity buffs, resets targeting flags, releases the
    /// boss camera, removes fade-in components, deactivates the AI, clears skill lock and history,
    /// sets the state, clears targets, hides the bar, leaves the active dictionary, releases user
    /// selection and deactivates the agents. The model itself is hidden later by DeactivedHandler.
    /// </summary>
    public void Deactived()
    {
        if (mIsDeactivedState)
        {
            return;
        }

        GameBattleEntity _entity = GameEntityManager.Get(ID);
        if (_entity != null)
        {
            _entity.ClearBuff(2);
        }

        m_bIsCheckAttackTarget = true;
        // The field is written directly, bypassing the AvailableTarget setter and its effect
        // handling.
        m_bIsAvailableTarget = true;
        UnbindBossCameraParameter();
        ResetPlayerQulity();

        if (AI != null)
        {
            AI.AIDeactived();
        }

        ManualForceUnlockSkill();
        ResetExecSkill();

        mIsDeactivedState = true;
        mManualMoveState = false;
        mFreeManualMoveState = false;
        mEnableManualSkillCommand = true;
        ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
        LastSkillExportTargetID = cCharacterManager.ErrorUniqueCharacterID;

        if (mBloodBarRef != null)
        {
            mBloodBarRef.ShowBar = false;
        }

        RemoveFromActivedDict();
        cCharacterManager.TryReleaseUserSelectTarget(ID);
        ProcessDeactived();

        AnimationEventRecived = false;
        isFreeMode = false;
        mExecManualCommand = true;
    }

    /// <summary>
    /// Discards any ProgressFadeIn on each skinned renderer of the model and destroys the
    /// component.
    /// </summary>
    private void ResetPlayerQulity()
    {
        SkinnedMeshRenderer[] _skinRenders = mCharacterRootGameObjectRef.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer _skinRender in _skinRenders)
        {
            if (_skinRender.renderer != null)
            {
                ProgressFadeIn _fadeIn = _skinRender.gameObject.GetComponent<ProgressFadeIn>();
                if (_fadeIn != null)
                {
                    _fadeIn.ProgressDiscard();
                }
                UnityEngine.Object.Destroy(_fadeIn);
            }
        }
    }

    public virtual void ProcessDeactived()
    {
        SkillExecModule.Deactived();
        HitedReceiverAgent.Deactived();
        AnimationModuleAgent.Deactived();
        CommandInterfaceAgent.Deactived();
        PositionSyncAgent.Deactived();
        EvniDataSupportSyncModule.Deactived();

        // Hiding the model and notifying the manager are delayed by
        // DelayProcessUnloadSkillBuffFrameCount through TimeDispatcher rather than done at once.
        TimeDispatcher.Instance.Timer(DeactivedHandler, null, DelayProcessUnloadSkillBuffFrameCount, false);
    }

    /// <summary>
    /// Hides the model and hands this controller back to cCharacterManager.
    /// </summary>
    public void DeactivedHandler(float time, BaseEventObject _deadEvent)
    {
        if (mCharacterRootGameObjectRef != null && mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(false);
        }

        cCharacterManager.Instance.DeactivedMe(this);
    }
    #endregion

    #region DeadAndRevive
    public void AddDropItem(int dropItemID)
    {
        DropItemList.Add(dropItemID);
    }

    /// <summary>
    /// Appends each ID in order through the single-item overload.
    /// </summary>
    public void AddDropItem(List<int> dropItemIDs)
    {
        foreach (int _dropItemID in dropItemIDs)
        {
            AddDropItem(_dropItemID);
        }
    }

    /// <summary>
    /// Runs once per life. It reports the death to level conditions, removes virtual persons, marks
    /// bosses and records dead friends, then picks the dead action, unlocks skills, stops the AI,
    /// sets the dead state and clears targets and the bar. Finally it drops items, leaves the
    /// active dictionary, hides shadows and indicator, plays the death sound, releases the bar and
    /// foot effect, and runs ProcessDead.
    /// </summary>
    public void Dead_Command(int iDeadType = 0)
    {
        if (mIsDeadState)
        {
            return;
        }

        // Deaths after settlement are not reported to level conditions.
        if (!LevelConditionManager.IsSettle)
        {
            LevelConditionManager.DeadEvent(this);
        }

        if (GameEntityManager.Get(ID) != null && SeperatePersonMgr.instance.IsVirtualPerson(ID))
        {
            Hidden();
            cCharacterManager.Instance.DelFriendToFriendDict(this);
            SeperatePersonMgr.instance.PlayDeadEffect(this);
            GameEntityManager.Remove(ID);
        }

        if (Boss)
        {
            LevelConditionManager.mBossDeadEvent = true;
        }

        if (Friend)
        {
            cCharacterManager.Instance.AddDeadCharacter(ID, this);
        }

        UnbindBossCameraParameter();
        // The action name depends on the death type; PlayDeadEffect later picks the effect from
        // it.
        mDeadActionName = MecanimaControlParameter.GetDeadActionName(iDeadType);

        ManualForceUnlockSkill();

        if (AI != null)
        {
            AI.AIDeactived();
        }

        ResetExecSkill();

        mIsDeadState = true;
        mManualMoveState = false;
        mFreeManualMoveState = false;
        mEnableManualSkillCommand = true;
        ManualTarget = cCharacterManager.ErrorUniqueCharacterID;
        LastSkillExportTargetID = cCharacterManager.ErrorUniqueCharacterID;

        if (mBloodBarRef != null)
        {
            mBloodBarRef.ShowBar = false;
        }

        cCharacterManager.TryReleaseUserSelectTarget(ID);
        // Items drop at the root position before the character leaves the active dictionary.
        DropAllItem();
        RemoveFromActivedDict();
        ToggleShadow(false, false);
        HideIndicator();
        PlayDeadSound();

        if (mBloodBarRef != null)
        {
            mBloodBarRef.ReleaseBloodBar();
        }

        if (null != m_ObjFootEffect)
        {
            UnityEngine.Object.Destroy(m_ObjFootEffect);
            m_ObjFootEffect = null;
        }

        if (Friend)
        {
            cCharacterManager.Instance.AddDeadCharacter(ID, this);
            cCharacterManager.Instance.AddToDeadCharacter(ID, this);
        }

        ProcessDead();

        AnimationEventRecived = false;
        mExecManualCommand = true;
        isFreeMode = false;
    }

    /// <summary>
    /// Releases a lock (updating the HUD), tells every agent the character died, records boss
    /// deaths and schedules DeadHandler through TimeDispatcher. The chain continues in
    /// StartDeadAction, DeadActionIsFinished and PlayDeadEffect.
    /// </summary>
    public virtual void ProcessDead()
    {
        if (IsLocked && AllWndInstance.Instance.HudWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.HudWndInstance.HudComp.SetRoleDead();
        }

        if (IsLocked)
        {
            cCharacterManager.Instance.UnLocked(ID);
            IsLocked = false;
        }

        SkillExecModule.Dead();
        HitedReceiverAgent.Dead();
        AnimationModuleAgent.Dead();
        CommandInterfaceAgent.Dead();
        PositionSyncAgent.Dead();
        EvniDataSupportSyncModule.Dead();

        if (Boss)
        {
            if (GameWorld.Instance.IsEnemyServant(ID))
            {
                SceneLogicObjectManager.Instance.PlayCameraBossDeadAction(ID);
            }
            // Boss deaths are recorded under the current map ID.
            StatManager.RecordMainStatData("BossDead", cGameChiefDispatcher.MapID.ToString(), ID.ToString());
        }

        TimeDispatcher.Instance.Timer(DeadHandler, null, DelayProcessUnloadSkillBuffFrameCount, false);
    }

    /// <summary>
    /// The base finishes at once; derived controllers can play a death animation first and call
    /// DeadActionIsFinished afterwards.
    /// </summary>
    public virtual void StartDeadAction()
    {
        DeadActionIsFinished();
    }

    public void DeadHandler(float time, BaseEventObject _deadEvent)
    {
        StartDeadAction();
    }

    public string DeadAction
    {
        get { return mDeadActionName; }
        set { mDeadActionName = value; }
    }

    /// <summary>
    /// Timer callbacks that hand the dead controller to cCharacterManager.DeadMe; the second one
    /// shows the model again first.
    /// </summary>
    public void DicardCharacterHandler(float time, BaseEventObject _deadEvent)
    {
        cCharacterManager.Instance.DeadMe(this, false);
    }

    public void DicardCharacterHandlerWithShow(float time, BaseEventObject _deadEvent)
    {
        Show();
        cCharacterManager.Instance.DeadMe(this, false);
    }

    /// <summary>
    /// Without a model the controller is handed over immediately; otherwise the death effect
    /// decides when.
    /// </summary>
    public virtual void DeadActionIsFinished()
    {
        if (mCharacterRootGameObjectRef != null)
        {
            PlayDeadEffect();
        }
        else
        {
            cCharacterManager.Instance.DeadMe(this, false);
        }
    }

    public virtual void ForceFinishDeadAction()
    {
    }

    /// <summary>
    /// Each item spawns at the root, with start times staggered by DeltaTimeLenght: three items
    /// start at t, t plus one delta and t plus two deltas. The list is emptied afterwards.
    /// </summary>
    public void DropAllItem()
    {
        if (DropItemList.Count > 0)
        {
            float _startTime = Time.time;
            for (int i = 0; i < DropItemList.Count; i++)
            {
                DropItemObjectManager.Instance.CreateDropItem(DropItemList[i], RootPosition, _startTime + i * DropItemObjectManager.DeltaTimeLenght);
            }
        }

        DropItemList.Clear();
    }

    public void PlayDeadSound()
    {
        // No sound plays when the config gives an empty name.
        string _soundName = mCharaceterConfig.mCharacterDeadSoundName_Standard;
        if (_soundName != string.Empty)
        {
            SoundManager.Instance.PlayEffectSound(_soundName, 150, 1.0f, 0.0f);
        }
    }

    public void PlayDeadEffect()
    {
        string _effectName = string.Empty;
        float _effectTime = 2.0f;
        string _soundName = string.Empty;

        // StandardDead and HeavyHitDead use their config effect and time, and HeavyHitDead adds a
        // sound; any other action gets no effect.
        switch (DeadAction)
        {
            case "StandardDead":
                _effectName = mCharaceterConfig.mCharacterDeadEffectName_Standard;
                _effectTime = mCharaceterConfig.mCharacterDeadEffectTimeLenght_Standard;
                break;
            case "HeavyHitDead":
                _effectName = mCharaceterConfig.mCharacterDeadEffectName_HeavyHit;
                _effectTime = mCharaceterConfig.mCharacterDeadEffectTimeLenght_HeavyHit;
                _soundName = mCharaceterConfig.mCharacterDeadSoundName_HeavyHit;
                break;
        }

        if (_effectName != string.Empty)
        {
            // With an effect, the model is hidden and handed over after the effect time plus
            // DeadTimeAppendEffectTime (0.2 seconds), so a 2 second effect waits 2.2 seconds. The
            // handler shows the model again before DeadMe. Without an effect, the model is handed
            // over at once.
            Hidden();
            DynamicEffectManager.Instance.PlayEffectOnce(RootPosition, _effectName, Root.transform.localRotation, _effectTime);
            TimeDispatcher.Instance.Timer(DicardCharacterHandlerWithShow, null, _effectTime + DeadTimeAppendEffectTime, false);
        }
        else
        {
            cCharacterManager.Instance.DeadMe(this, false);
        }

        // The fake shadow is switched off in both cases.
        Transform _showTransform = Root.transform.Find(mCharacterShowName);
        if (null != _showTransform)
        {
            _showTransform.gameObject.SetActive(false);
        }

        if (_soundName != string.Empty)
        {
            SoundManager.Instance.PlayEffectSound(_soundName, 100, 1.0f, 0.0f);
        }
    }

    /// <summary>
    /// Only acts on a dead character. It shows the bar, rejoins the active dictionary, revives the
    /// agents, clears the dead state and wakes the AI.
    /// </summary>
    public void Revive_Command()
    {
        if (!mIsDeadState)
        {
            return;
        }

        if (mBloodBarRef != null)
        {
            mBloodBarRef.ShowBar = true;
        }

        AddToActivedDict();
        Process_Revive();

        mIsDeadState = false;
        mExecManualCommand = true;
        isFreeMode = false;

        if (AI != null)
        {
            AI.AIActived();
        }
    }

    /// <summary>
    /// Revives the listed agents and switches the main controller on.
    /// </summary>
    public virtual void Process_Revive()
    {
        AnimationModuleAgent.Revive();
        HitedReceiverAgent.Revive();
        PositionSyncAgent.Revive();
        EvniDataSupportSyncModule.Revive();
        SkillExecModule.Revive();
        MainControllerState = true;
    }
    #endregion

    #region UnbindAndDestroy
    /// <summary>
    /// Returns a controller to an unbound state. It drops the entity, section unit, AI, sync unit
    /// and skills, shows a hidden model, clears speed factors and leaves the active dictionary. It
    /// then marks itself dead and deactivated so ProcessCommand fails, releases a lock, resets
    /// identity and transform data, unbinds the agents, restores default skins and removes the
    /// trigger and head bar before hiding the model.
    /// </summary>
    public virtual void UnbindCharacter()
    {
        kEntity = null;
        UnbindSpaceSectionUnit();
        UnbindLocalAI();
        UnbindLocalSyncUnit();
        UnbindSkills();
        ManualForceUnlockSkill();

        if (HidenState)
        {
            Show();
        }

        mBuffSpeedDict.Clear();
        mSkillSpeedDict.Clear();
        RemoveFromActivedDict();

        mIsDeadState = true;
        mIsDeactivedState = true;
        mIsSwitchState = false;
        if (IsLocked)
        {
            cCharacterManager.Instance.UnLocked(ID);
            IsLocked = false;
        }
        // The ID is cleared after the lock is released, so UnLocked receives the real ID.
        mCharacterID = cCharacterManager.ErrorUniqueCharacterID;
        mWorldPosition = Vector3.zero;
        mWorldDirect = Vector3.forward;
        // Scale goes back to 1 and is applied to the model, which is still referenced at this
        // point.
        Scale = 1.0f;
        mCharaceterConfig = null;

        if (null != EvniDataSupportSyncModule)
        {
            EvniDataSupportSyncModule.UnbindCharacter();
        }
        if (null != CommandInterfaceAgent)
        {
            CommandInterfaceAgent.UnbindCharacter();
        }
        if (null != AnimationModuleAgent)
        {
            AnimationModuleAgent.UnbindCharacter();
        }
        if (null != PositionSyncAgent)
        {
            PositionSyncAgent.UnbindCharacter();
        }
        if (null != HitedReceiverAgent)
        {
            HitedReceiverAgent.UnbindCharacter();
        }
        if (null != SkillExecModule)
        {
            SkillExecModule.UnbindCharacter();
        }

        if (mActivedGameObject != null)
        {
            mActivedGameObject.Clear();
        }

        ResetDefaultSkinMesh();
        DestroyTrigger();
        DestroyRoleHeadBar();

        if (mCharacterRootGameObjectRef != null && mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(false);
        }
    }

    /// <summary>
    /// Final teardown, after which the controller holds no model. The helper object is returned,
    /// the look-back entry is removed while MainControllerObject is still set, and the rigidbody
    /// controller is released. Then the agents are destroyed, weapon effects discarded, the bind
    /// agent unbound, references cleared and the model returned to the pool.
    /// </summary>
    public override void Destroy()
    {
        if (CalcHelpObjectRef != null)
        {
            CommonHelperObjectManager.Instance.Discard(CalcHelpObjectRef);
            CalcHelpObjectRef = null;
        }

        RemoveFromLookBackDict();
        UnbindRootRigidbodyController();
        base.Destroy();

        if (null != EvniDataSupportSyncModule)
        {
            EvniDataSupportSyncModule.Destory();
        }
        if (null != CommandInterfaceAgent)
        {
            CommandInterfaceAgent.Destory();
        }
        if (null != AnimationModuleAgent)
        {
            AnimationModuleAgent.Destory();
        }
        if (null != PositionSyncAgent)
        {
            PositionSyncAgent.Destory();
        }
        if (null != HitedReceiverAgent)
        {
            HitedReceiverAgent.Destory();
        }
        if (null != SkillExecModule)
        {
            SkillExecModule.Destory();
        }

        if (Root)
        {
            WeaponEffectController _weaponEffect = Root.GetComponent<WeaponEffectController>();
            if (_weaponEffect)
            {
                _weaponEffect.Discard();
            }
        }

        if (MainControllerObject != null)
        {
            BindContextActionInterfaceAgent _bindAgent = MainControllerObject.GetComponent<BindContextActionInterfaceAgent>();
            if (_bindAgent != null)
            {
                _bindAgent.Unbind();
            }
        }

        EvniDataSupportSyncModule = null;
        CommandInterfaceAgent = null;
        AnimationModuleAgent = null;
        PositionSyncAgent = null;
        HitedReceiverAgent = null;
        SkillExecModule = null;
        AcitvedFsmController = null;
        MainControllerObject = null;
        mProjectorController = null;
        mCharaceterConfig = null;
        mHitedColorEffectRef = null;
        mGhostHelper = null;
        AnimationLenghtDict = null;
        mCharTriggerBase = null;

        mDummyObjectDict.Clear();
        mSkinRenderObjectDict.Clear();
        mDefaultSkinRenderObjects.Clear();

        if (ManualIndicatorAgents != null)
        {
            for (int i = 0; i < ManualIndicatorAgents.Length; i++)
            {
                if (ManualIndicatorAgents[i] != null)
                {
                    ManualIndicatorAgents[i].Owner = null;
                }
            }
        }

        if (mCharacterRootGameObjectRef != null)
        {
            HitedColorEffectManager.Instance.Discard(mCharacterRootGameObjectRef);
        }
        mCharacterRootGameObjectRef = null;
    }
    #endregion

    #region Process
    public virtual void SetCharacterCamp()
    {
    }

    public virtual void InitCharacterAttribute(CharacterConfigDefine config)
    {
    }

    /// <summary>
    /// Only characters with a main controller are entered in or removed from the look-back
    /// dictionary.
    /// </summary>
    public void AddToLookBackDict()
    {
        if (MainControllerObject != null)
        {
            cCharacterManager.Instance.AddInLookBackDict(this);
        }
    }

    public void RemoveFromLookBackDict()
    {
        if (MainControllerObject != null)
        {
            cCharacterManager.Instance.DelFromLookBackDict(this);
        }
    }

    /// <summary>
    /// The flag makes both calls idempotent.
    /// </summary>
    public void AddToActivedDict()
    {
        if (!mIsInActivedDict)
        {
            cCharacterManager.Instance.AddCharacterToActivedDict(this);
            mIsInActivedDict = true;
        }
    }

    public void RemoveFromActivedDict()
    {
        if (mIsInActivedDict)
        {
            cCharacterManager.Instance.DelCharacterFromAcitvedDict(this);
            mIsInActivedDict = false;
        }
    }

    /// <summary>
    /// Executor setup hooks called by InitObject; empty in the base.
    /// </summary>
    public virtual void ProcessBuffEffectExecutor()
    {
    }
    public virtual void ProcessEvniDataSupportExecutor()
    {
    }
    public virtual void ProcessSkillExecExecutor()
    {
    }
    public virtual void ProcessCharacterHitedReceiverExcutor()
    {
    }
    public virtual void ProcessCharacterCommandInterfaceExecutor()
    {
    }
    public virtual void ProcessCharacterAnimationExecutor()
    {
    }
    public virtual void ProcessCharacterPositionSyncExecutor()
    {
    }

    /// <summary>
    /// Finds or adds the hit colour effect on the root. ProcessComponentInnerRefence passes it to
    /// the hit receiver, so it has to run first, as it does in InitObject.
    /// </summary>
    public virtual void ProcessCharacterHitedEffect()
    {
        mHitedColorEffectRef = mCharacterRootGameObjectRef.GetComponent<HitedColorEffect>();
        if (mHitedColorEffectRef == null)
        {
            mHitedColorEffectRef = mCharacterRootGameObjectRef.AddComponent<HitedColorEffect>();
        }
    }

    /// <summary>
    /// Ensures the root carries a HayTitleGhostSingle component.
    /// </summary>
    public virtual void ProcessCharacterGhostTiled()
    {
        HayTitleGhostSingle _ghostTiled = mCharacterRootGameObjectRef.GetComponent<HayTitleGhostSingle>();
        if (_ghostTiled == null)
        {
            mCharacterRootGameObjectRef.AddComponent<HayTitleGhostSingle>();
        }
    }

    public virtual void ProcessCharacterHitedAnimation()
    {
    }

    public virtual void ProcessRootMoveRigibody()
    {
    }

    public void LoadCharacterInstance()
    {
    }

    public void RespondSkillAttackPushed()
    {
        // Pushes the character toward the point one unit in front of the root, with fixed
        // parameters given to the hit receiver.
        Vector3 _pushTarget = mCharacterRootGameObjectRef.transform.forward * 1.0f + mCharacterRootGameObjectRef.transform.position;
        HitedReceiverAgent.RespondSkillPushEvent(_pushTarget, 0.1f, 0.0f, 1.0f, 0.0f, null);
    }

    /// <summary>
    /// Reads the six agents and three FSMs from the descriptor and disables every FSM found;
    /// ActiveCharacter later enables only the active one.
    /// </summary>
    public virtual void GetCharacterAgentComponent()
    {
        if (ConfigDataDescRef != null)
        {
            CommandInterfaceAgent = ConfigDataDescRef.CCIA;
            EvniDataSupportSyncModule = ConfigDataDescRef.EDSSMA;
            AnimationModuleAgent = ConfigDataDescRef.CAA;
            PositionSyncAgent = ConfigDataDescRef.CPSA;
            HitedReceiverAgent = ConfigDataDescRef.CHRA;
            SkillExecModule = ConfigDataDescRef.SEMA;
            AI_FsmController = ConfigDataDescRef.AI_FSM;
            Manual_FsmController = ConfigDataDescRef.Manual_FSM;
            Friend_FsmController = ConfigDataDescRef.Friend_FSM;
        }

        if (AI_FsmController != null && AI_FsmController.enabled)
        {
            AI_FsmController.enabled = false;
        }

        if (Manual_FsmController != null && Manual_FsmController.enabled)
        {
            Manual_FsmController.enabled = false;
        }

        if (Friend_FsmController != null && Friend_FsmController.enabled)
        {
            Friend_FsmController.enabled = false;
        }
    }

    public virtual void ProcessAnimationEventSystem()
    {
    }

    /// <summary>
    /// Makes this controller the Owner of each agent and hands out their cross references: skill
    /// execution to the command interface, the root to animation and position sync, and animation
    /// and command interface to the hit receiver and skill execution. It then writes the root and
    /// every agent into the same variables of all three FSMs.
    /// </summary>
    public virtual void ProcessComponentInnerRefence()
    {
        if (null != CommandInterfaceAgent)
        {
            CommandInterfaceAgent.Owner = this;
            CommandInterfaceAgent.mSkillExecModuleAgent = SkillExecModule;
        }

        if (null != EvniDataSupportSyncModule)
        {
            EvniDataSupportSyncModule.Owner = this;
        }

        if (null != AnimationModuleAgent)
        {
            AnimationModuleAgent.Owner = this;
            AnimationModuleAgent.mAnimationRootObjectRef = mCharacterRootGameObjectRef;
        }

        if (null != PositionSyncAgent)
        {
            PositionSyncAgent.Owner = this;
            PositionSyncAgent.mRootTransformRef = mCharacterRootGameObjectRef.transform;
        }

        if (null != HitedReceiverAgent)
        {
            HitedReceiverAgent.Owner = this;
            HitedReceiverAgent.mCharacterAnimationAgentRef = AnimationModuleAgent;
            HitedReceiverAgent.mCharacterCommandInterfaceAgent = CommandInterfaceAgent;
            HitedReceiverAgent.mHitedColorEffectRef = mHitedColorEffectRef;
        }

        if (null != SkillExecModule)
        {
            SkillExecModule.Owner = this;
            SkillExecModule.mCharacterAnimationAgentRef = AnimationModuleAgent;
            SkillExecModule.mCharacterCommandInterfaceAgent = CommandInterfaceAgent;
        }

        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.mFsmCharacterAnimatorObjectVariableName, mCharacterRootGameObjectRef);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.mFsmCharacterRootObjectVariableName, mCharacterRootGameObjectRef);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.m_CharacterCommandInterfaceAgent_Script_VarName, CommandInterfaceAgent);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.m_CharacterAnimationAgent_Script_VarName, AnimationModuleAgent);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.m_CharacterHitedReceiverAgent_Script_VarName, HitedReceiverAgent);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.m_CharacterPositionSyncAgent_Script_VarName, PositionSyncAgent);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.m_EvniDataSyncModuleAgent_Script_VarName, EvniDataSupportSyncModule);
        SetCharacterFsmParameterAll(FSM_Character_Variable_Name.m_SkillExecModuleAgent_Script_VarName, SkillExecModule);
    }
    #endregion

    /// <summary>
    /// Writing Scale rescales the model when one exists and stores the value either way.
    /// </summary>
    public float Scale
    {
        get
        {
            return mScale;
        }
        set
        {
            if (mCharacterRootGameObjectRef != null)
                UnityAssisstant.SetScale(mCharacterRootGameObjectRef, value);
            mScale = value;
        }
    }
    /// <summary>角色缩放系数值</summary>
    private float mScale = int.MinValue;

    /// <summary>
    /// Agents initialise in the order animation, command interface, hit receiver, position sync,
    /// environment data, skill execution; all six must be present.
    /// </summary>
    public virtual void AgentInitObject()
    {
        AnimationModuleAgent.InitObject();
        CommandInterfaceAgent.InitObject();
        HitedReceiverAgent.InitObject();
        PositionSyncAgent.InitObject();
        EvniDataSupportSyncModule.InitObject();
        SkillExecModule.InitObject();
    }

    public virtual void InitComponentData()
    {
    }
    #endregion
    #region @CharacterActivityControl
    /// <summary>
    /// Hides the model and disables all four FSM references.
    /// </summary>
    public virtual void UnActiveCharacter()
	{
		if (mCharacterRootGameObjectRef.activeSelf)
			mCharacterRootGameObjectRef.SetActive(false);

		if (Manual_FsmController != null && Manual_FsmController.enabled)
		{
			Manual_FsmController.enabled = false;
		}

		if (AI_FsmController != null && AI_FsmController.enabled)
		{
			AI_FsmController.enabled = false;
		}

		if (Friend_FsmController != null && Friend_FsmController.enabled)
		{
			Friend_FsmController.enabled = false;
		}


		if (AcitvedFsmController != null && AcitvedFsmController.enabled)
		{
			AcitvedFsmController.enabled = false;
		}
	}

	/// <summary>
	/// Activates the model and disables all three FSMs, then enables the active one unless the
	/// debug main-control test mode is on.
	/// </summary>
	public virtual void ActiveCharacter()
	{
        if (!mCharacterRootGameObjectRef.activeSelf)
			mCharacterRootGameObjectRef.SetActive(true);

		if (Manual_FsmController != null && Manual_FsmController.enabled)
		{
			Manual_FsmController.enabled = false;
		}

		if (AI_FsmController != null && AI_FsmController.enabled)
		{
			AI_FsmController.enabled = false;
		}

		if (Friend_FsmController != null && Friend_FsmController.enabled)
		{
			Friend_FsmController.enabled = false;
		}

        if (!HayDebug.m_s_bIsTestMainControl)
        {
            if (AcitvedFsmController != null && !AcitvedFsmController.enabled)
            {
                AcitvedFsmController.enabled = true;
            }
        }

    }
	#endregion
	#region @CharacterGetDummy
	public virtual void PorcessPickAgentObject()
	{
		// Each pick agent of the model is handed this character and the model's hit agent, whose shoot-target point
		// the input and FirCharacter aim at.
		HitedAgent _hitedAgent = mCharacterRootGameObjectRef.GetComponentInChildren<HitedAgent>(true);
		// Both searches include inactive children; with no HitedAgent found, the pick agents are
		// linked to null.
		PickAgent[] _pickAgents = mCharacterRootGameObjectRef.GetComponentsInChildren<PickAgent>(true);
		for (int _index = 0; _index < _pickAgents.Length; ++_index)
		{
			_pickAgents[_index].Owner = this;
			_pickAgents[_index].mBindingHitedAgentComponent = _hitedAgent;
		}
	}

	public virtual void ProcessDamageObjects()
	{
	}

	/// <summary>
	/// Copies the descriptor's dummies into the table (a repeated key makes Dictionary.Add throw),
	/// then takes the indicator and its agents. Each agent gets this controller as Owner, and
	/// missing entries are logged with the prefab name.
	/// </summary>
	public virtual void ProcessDummyObject()
	{
		if (ConfigDataDescRef != null)
		{
			if ( ConfigDataDescRef.DummyObjects != null && ConfigDataDescRef.DummyObjects.Length > 0 )
			{
				for ( int _index = 0; _index < ConfigDataDescRef.DummyObjects.Length; ++_index )
				{
					mDummyObjectDict.Add(ConfigDataDescRef.DummyObjects[_index].key, ConfigDataDescRef.DummyObjects[_index].DummyObject);
				}
			}

			ManualIndicator = ConfigDataDescRef.ManualIndicator;
			ManualIndicatorAgents = ConfigDataDescRef.ManualIndicatorAgents;
            if (ManualIndicatorAgents != null && ManualIndicatorAgents.Length > 0)
            {
                for (int i = 0; i < ManualIndicatorAgents.Length; i++)
                {
                    if (ManualIndicatorAgents[i] != null)
                    {
                        ManualIndicatorAgents[i].Owner = this;
                    }
                    else
                    {
                        HayDebug.LogError(":::::::ManualIndicatorAgents出现错误:::::::::::::::::::Prefab名称::" + mCharacterRootGameObjectRef.name);
                    }
                }
            }

        }
	}

    /// <summary>
    /// Both keys must be non-empty and present, otherwise nothing changes; the old mesh is
    /// deactivated before the new one is activated.
    /// </summary>
    public void ActivedSkinMesh(string _deactiveSkinMeshKey, string _activeSkinMeshKey)
    {
        if (string.IsNullOrEmpty(_activeSkinMeshKey))
            return;
        if (!mSkinRenderObjectDict.ContainsKey(_activeSkinMeshKey))
            return;

        if (string.IsNullOrEmpty(_deactiveSkinMeshKey))
            return;
        if (!mSkinRenderObjectDict.ContainsKey(_deactiveSkinMeshKey))
            return;

        mSkinRenderObjectDict[_deactiveSkinMeshKey].SetActive(false);
        mSkinRenderObjectDict[_activeSkinMeshKey].SetActive(true);
    }
	#endregion
	#region @区域
	public virtual void ProcessDeadActionController()
	{
	}

	/// <summary>
	/// Copies the render objects and registers each skin renderer's object by name. Those active
	/// right now are remembered as the defaults that ResetDefaultSkinMesh restores.
	/// </summary>
	public virtual void ProcessRenderObject()
    {
        if (ConfigDataDescRef != null)
        {
            if ( ConfigDataDescRef.RendererObjects != null && ConfigDataDescRef.RendererObjects.Length > 0 )
            {
                for ( int _index = 0; _index < ConfigDataDescRef.RendererObjects.Length; ++_index )
                {
                    mRenderObjectList.Add(ConfigDataDescRef.RendererObjects[_index]);
                }
            }

            if ( ConfigDataDescRef.SkinRenders != null && ConfigDataDescRef.SkinRenders.Length > 0 )
            {
                for ( int _index = 0; _index < ConfigDataDescRef.SkinRenders.Length; ++_index )
                {
                    mSkinRenderObjectDict.Add(ConfigDataDescRef.SkinRenders[_index].gameObject.name, ConfigDataDescRef.SkinRenders[_index].gameObject);
                    if (ConfigDataDescRef.SkinRenders[_index].gameObject.activeSelf)
                        mDefaultSkinRenderObjects.Add(ConfigDataDescRef.SkinRenders[_index].gameObject);
                }
            }
        }
    }

    #region ResetDefaultSkinMesh
    /// <summary>
    /// Turns every registered skin off, then turns the defaults back on.
    /// </summary>
    private void ResetDefaultSkinMesh()
    {
        if (mSkinRenderObjectDict.Count > 0)
        {
            foreach (KeyValuePair<string, GameObject> _value in mSkinRenderObjectDict)
            {
                if (_value.Value.activeSelf)
                    _value.Value.SetActive(false);
            }

            if (mDefaultSkinRenderObjects.Count > 0)
            {
                for (int i = 0; i < mDefaultSkinRenderObjects.Count; i++)
                {
                    if (!mDefaultSkinRenderObjects[i].activeSelf)
                    {
                        mDefaultSkinRenderObjects[i].SetActive(true);
                    }
                }
            }
        }

    }
    #endregion
    #endregion
    #region PlayRadialBlur
    public GameObject BindCamera
    {
        get
        {
            return mBindCamera;
        }
        set
        {
            mBindCamera = value;
        }
    }

    /// <summary>绑定摄像机 - 摄像机同样绑定在场景全局模块[默认TerminateRadialBlur方法为摄像机的组建属性 - 绑定可以不关闭模块同时重新替换绑定对象]</summary>
    private GameObject mBindCamera = null;
    /// <summary>播放效果</summary>
    /// <param name="durationTime">影响时间:该值大于等于0,如果是负数为获得低质量的渲染特效</param>
    /// <param name="blurFadeinTime">模糊淡出时间[到最低值的时间] - 该值大于等于0</param>
    /// <param name="blurFadeOutTime">模糊淡出时间[到最高值的时间] - 该值大于等于0</param>
    /// <param name="blurStrength">模糊程度[影响到中心距离和模糊结果的发散点 - 插值(传递的是0-1数据代表的角色中心点差值)]</param>
    public void PlayRadialBlurEffect(float durationTime = 3.0f, float blurFadeinTime = 1.0f, float blurFadeOutTime = 0.0f, float blurStrength = 0.8f)
    {
        // Needs a bound camera and high render quality. The RadialBlurAgent is found or added,
        // disabled, given the new parameters and then enabled again.
        if (BindCamera == null)
            return;

        if (!RenderQualityManager.IsHighLevel())
            return;

        RadialBlurAgent _radialCom = BindCamera.GetComponent<RadialBlurAgent>();
        if (_radialCom == null)
        {
            _radialCom = BindCamera.AddComponent<RadialBlurAgent>();
        }

        if (_radialCom != null)
        {
            if (_radialCom.enabled)
                _radialCom.enabled = false;

            _radialCom.durationTime = durationTime;
            _radialCom.blurFadeinTime = blurFadeinTime;
            _radialCom.blurFadeOutTime = blurFadeOutTime;
            _radialCom.blurStrength = blurStrength;

            if (!_radialCom.enabled)
                _radialCom.enabled = true;
        }
    }
    #endregion
    #region [RootRespond]
    public virtual void PlayCameraMovie(string _key)
    {
    }
    public virtual void CameraMovieIsEnd()
    {
    }
    #endregion

    #region CharacterOutside
    /// <summary>
    /// Registers each movie camera by its GameObject name, with this controller as Owner. The
    /// dictionary is created on the first camera, and a repeated name makes Add throw.
    /// </summary>
    public void GetCameraMovie()
    {
        if (ConfigDataDescRef != null)
        {
            if (ConfigDataDescRef.MovieCameras != null && ConfigDataDescRef.MovieCameras.Length > 0)
            {
                for (int i = 0; i < ConfigDataDescRef.MovieCameras.Length; i++)
                {
                    if (CameraMoviesDict == null)
                    {
                        CameraMoviesDict = new Dictionary<string, CharacterBindCameraController>();
                    }
                    ConfigDataDescRef.MovieCameras[i].Owner = this;
                    CameraMoviesDict.Add(ConfigDataDescRef.MovieCameras[i].gameObject.name, ConfigDataDescRef.MovieCameras[i]);
                }
            }
        }
    }
    #endregion
    #region CharacterController - 角色释放技能后的镜头表现方式
    /// <summary>角色摄像机移动对应点缓存</summary>
    public Dictionary<string, CharacterBindCameraController> CameraMoviesDict;

    #endregion

    public UnityEngine.GameObject ProjectorController { get { return mProjectorController; } }

	/// <summary>
	/// Takes the blood dummy and the projector object from the descriptor.
	/// </summary>
	public virtual void GetBloodDummyObject()
	{
		if (ConfigDataDescRef != null)
		{
			mBloodDummyObjectRef = ConfigDataDescRef.BloodDummyObject;

			if (ConfigDataDescRef.mProjectorLight != null)
			{
				mProjectorController = ConfigDataDescRef.mProjectorLight.gameObject;
            }
		}
	}

	/// <summary>
	/// Depth-first search for a node named mBloodDummyObjectName. The search continues into later
	/// branches after a match, so a later match replaces an earlier one.
	/// </summary>
	private void GetBloodDummyObject(GameObject _node)
	{
		if (_node == null)
		{
			return;
		}

		if (_node.name == mBloodDummyObjectName)
		{
			mBloodDummyObjectRef = _node;
			return;
		}

		if (_node.transform.childCount > 0)
		{
			for (int i = 0; i < _node.transform.childCount; i++)
			{
                Transform _childObj = _node.transform.GetChild(i);

				GetBloodDummyObject(_childObj.gameObject);
			}
		}
	}

	/// <summary>
	/// Registers every node whose name contains the dummy prefix, keyed by the name with the prefix
	/// length cut from its start, so "dummy_top" becomes "top". A node named like the indicator
	/// becomes ManualIndicator.
	/// </summary>
	private void GetAllDummyObject(GameObject _node)
	{
		if (_node == null)
		{
			return;
		}

		if (_node.name.Contains(mDummyObjectNamePrefix))
		{
			string _dummyName = _node.name.Substring(mDummyObjectNamePrefix.Length, _node.name.Length - mDummyObjectNamePrefix.Length);
			mDummyObjectDict.Add(_dummyName, _node);
		}

		if (_node.name == mManualIndicatorName)
		{
			ManualIndicator = _node;
		}

		if (_node.transform.childCount > 0)
		{
			for (int i = 0; i < _node.transform.childCount; i++)
			{
				Transform _childObj = _node.transform.GetChild(i);

				GetAllDummyObject(_childObj.gameObject);
			}
		}
	}
	#endregion

    /// <summary>角色ID[继承 - 标识到达特效指定位置返回后的动作]</summary>
	public ulong ID
	{
		get
		{
			return mCharacterID;
		}
		set
		{
			mCharacterID = value;
		}
	}
	/// <summary>
	/// Built from the numeric ID on first read and cached; BindToCharacter clears it. The error ID
	/// gives an empty string, which is built again on the next read.
	/// </summary>
	private string mCharacterIDStr = string.Empty;
	public string IDStr
	{
		get
		{
			if (string.IsNullOrEmpty(mCharacterIDStr))
			{
				if (mCharacterID != cCharacterManager.ErrorUniqueCharacterID)
				{
					mCharacterIDStr = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(mCharacterID);
				}
				else
				{
					mCharacterIDStr = string.Empty;
				}
			}
			return mCharacterIDStr;
		}
    }
    /// <summary>获取模板ID[定义 - FormatID]</summary>
    public uint TemplateID
    {
        get
        {
            return mCharaceterConfig.mCharacterTemplateID;
        }
    }
    /// <summary>角色预制重名名称</summary>
    public string PrefabName
    {
        get
        {
            // The config prefab name while bound, otherwise the name given to InitObject.
            if (mCharaceterConfig != null)
            {
                return mCharaceterConfig.mCharacterPrefabName;
            }

            return mCharacterPrefabName;
        }
    }

    /// <summary>角色不可被击飞</summary>
    public bool AntiPush
    {
        get
        {
            if (mCharaceterConfig != null)
            {
                return mCharaceterConfig.mAntiPush;
            }
            return false;
        }
    }

    public bool AntiHeavyHitDown
    {
        get
        {
            if (mCharaceterConfig != null)
            {
                return mCharaceterConfig.mAntiHeavyHitDownEvent;
            }
            return false;
        }
    }
    #region @CharacterConfig
    public CharacterConfigDefine.CharacterTableType TableType
    {
        get
        {
            return mCharaceterConfig.mCharacterTableType;
        }
    }
    #endregion
	#region @DmgObjectLayer
	public static void _SetCharacterToDead(GameObject _obj)
	{
        if (_obj == null)
            return;
		_obj.tag = UnityLayerAndTags.mUnityTag_Dead;
		_obj.layer = UnityLayerAndTags.mUnityLayer_Dead_LayerIndex;
	}
	/// <summary>
	/// Maps camp to the damage tag and layer. Enemy and trap share one pair, and friend,
	/// guard-friend and protected share another; unknown counts as friend during a ship skill.
	/// Camps not listed keep their current tag and layer.
	/// </summary>
	public static void _SetCharacterDamageObjectTagAndLayer(CharacterCamp _camp, GameObject _obj)
	{
		switch (_camp)
		{
		case CharacterCamp.Camp_Player:
			{
				_obj.tag = UnityLayerAndTags.mUnityTag_Player;
				_obj.layer = UnityLayerAndTags.mUnityLayer_Player_LayerIndex;
			}
			break;
		case CharacterCamp.Camp_Enemy:
        case CharacterCamp.Camp_Trap:
            {
                _obj.tag = UnityLayerAndTags.mUnityTag_Enemy;
                _obj.layer = UnityLayerAndTags.mUnityLayer_Enemy_LayerIndex;
            }
            break;
        case CharacterCamp.Camp_Friend:
        case CharacterCamp.Camp_GuardFrend:
            {
                _obj.tag = UnityLayerAndTags.mUnityTag_Friend;
                _obj.layer = UnityLayerAndTags.mUnityLayer_Friend_LayerIndex;
            }
            break;
        case CharacterCamp.Camp_ProTected:
            {
                _obj.tag = UnityLayerAndTags.mUnityTag_Friend;
                _obj.layer = UnityLayerAndTags.mUnityLayer_Friend_LayerIndex;
            }
            break;
        case CharacterCamp.Camp_Neutral:
            {
                _obj.tag = UnityLayerAndTags.mUnityTag_Neutral;
                _obj.layer = UnityLayerAndTags.mUnityLayer_Neutral_LayerIndex;
            }
            break;
        case CharacterCamp.Camp_Unkown:
            {
                if (GameSkillSelect.m_s_bIsExceShipSkill)
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Friend;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Friend_LayerIndex;
                }
                else
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Unkown;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                }
            }
            break;
		}
	}
    /// <summary>
    /// Pick variant with the same grouping; unknown uses the plain unknown tag, with no ship-skill
    /// case.
    /// </summary>
    public static void _SetCharacterPickObjectTagAndLayer(CharacterCamp _camp, GameObject _obj)
    {
        switch (_camp)
        {
            case CharacterCamp.Camp_Player:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Player_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Player_pick_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Enemy:
            case CharacterCamp.Camp_Trap:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Enemy_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Friend:
            case CharacterCamp.Camp_GuardFrend:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Friend_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Friend_pick_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_ProTected:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Friend_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Friend_pick_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Neutral:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Neutral_pick;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Unkown:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_Unkown;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                }
                break;
        }
    }

    /// <summary>
    /// Attack variant, with the same camp grouping and ship-skill rule as the damage mapping.
    /// </summary>
    public static void _SetCharacterAttackObjectTagAndLayer(CharacterCamp _camp, GameObject _obj)
    {
        switch (_camp)
        {
            case CharacterCamp.Camp_Player:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_PlayerAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_PlayerAttack_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Enemy:
            case CharacterCamp.Camp_Trap:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_EnemyAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_EnemyAttack_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Friend:
            case CharacterCamp.Camp_GuardFrend:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_FriendAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_FriendAttack_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_ProTected:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_FriendAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_FriendAttack_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Neutral:
                {
                    _obj.tag = UnityLayerAndTags.mUnityTag_NeutralAttack;
                    _obj.layer = UnityLayerAndTags.mUnityLayer_NeutralAttack_LayerIndex;
                }
                break;
            case CharacterCamp.Camp_Unkown:
                {
                    if (GameSkillSelect.m_s_bIsExceShipSkill)
                    {
                        _obj.tag = UnityLayerAndTags.mUnityTag_FriendAttack;
                        _obj.layer = UnityLayerAndTags.mUnityLayer_FriendAttack_LayerIndex;
                    }
                    else
                    {
                        _obj.tag = UnityLayerAndTags.mUnityTag_Unkown;
                        _obj.layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                    }
                }
                break;
        }
    }
	#endregion
    #region @角色死亡延时标准时间
    /// <summary>
    /// 角色死亡延时标准时间 - mDefaultDeadDelayTime
    /// </summary>
    public float DeadDelayTime
    {
        get
        {
            if (mCharaceterConfig == null)
            {
                return mDefaultDeadDelayTime;
            }

            // Config values at or below 0.2 are raised to 0.2: a config of 0.1 gives 0.2, 3 gives
            // 3, and no config gives 5.
            return mCharaceterConfig.DeadDelayTime > mDeadMinDelayTime ? mCharaceterConfig.DeadDelayTime : mDeadMinDelayTime;
        }
    }

    #endregion

	#region Bip001Root
	public Transform BipPos
	{
		get
		{
			// Null when there is no root or the bone path is missing.
			return this.Root ? this.Root.transform.Find("Move/Root/Bip001") : null;
		}
	}

	/// <summary>获取角色半径大小</summary>
	public float CharacterRadius
	{
		get
		{
			if (mCharaceterConfig == null)
			{
				return CharacterConfigDefine.DefaultCharacterRadius;
			}

			return mCharaceterConfig.mCharacterRadius;
		}
    }
    #endregion

    #region @设置角色当前位置
    /// <summary>
    /// Snaps y to the ground, or to the last valid height when NavigationCommon returns -100. It
    /// then updates the sync and world positions, moves the root, asks any NodeLinkMaster to
    /// resync, and updates the future section cell.
    /// </summary>
    public virtual void SetPosition(Vector3 _Position)
    {
        _Position.y = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);

        if (_Position.y == -100.0f)
        {
            _Position.y = LastStandValidGroundHeight;
        }
        LastStandValidGroundHeight = _Position.y;

        mCharacterSyncPosition = _Position;
        mCharacterRootGameObjectRef.transform.position = _Position;  //真正移动的地方
        mWorldPosition = _Position;         //镜头的位置
        NodeLinkMaster _nodeLinkMaster = mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (_nodeLinkMaster != null)
        {
            _nodeLinkMaster.FroceSync();
        }
        SyncFutureSectionCellPosition(_Position);
    }

    public void SetEnableMoved(bool CanMoved)
    {
        enableMoved = CanMoved; 
    }
    /// <summary>
    /// Copies the current root position into both cached positions without a ground snap.
    /// </summary>
    public virtual void ResetSyncPosition()
    {
        mCharacterSyncPosition = RootPosition;
        mWorldPosition = RootPosition;
    }

    /// <summary>World Look</summary>
    public void LookAt(Vector3 targetPos)
    {
        // Turns the root toward a world point, then resyncs linked nodes.
        mCharacterRootGameObjectRef.transform.LookAt(targetPos);
        NodeLinkMaster _nodeLinkMaster = mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (_nodeLinkMaster != null)
        {
            _nodeLinkMaster.FroceSync();
        }
    }
    /// <summary>
    /// Sets an absolute yaw by resetting the local rotation before rotating about up, then resyncs
    /// linked nodes.
    /// </summary>
    public void SetDirect(float _eulerAnglesY)
    {
        mCharacterRootGameObjectRef.transform.localRotation = Quaternion.identity;
        mCharacterRootGameObjectRef.transform.Rotate(Vector3.up, _eulerAnglesY, Space.Self);
        NodeLinkMaster _nodeLinkMaster = mCharacterRootGameObjectRef.GetComponent<NodeLinkMaster>();
        if (_nodeLinkMaster != null)
        {
            _nodeLinkMaster.FroceSync();
        }
    }
    /// <summary>角色方向值</summary>
    public float eulerAngleY { get { return mCharacterRootGameObjectRef.transform.eulerAngles.y; } }

    #endregion
    #region @ErrorHandler
    public void ReportSkillError()
	{
	}
	public void ReportBuffError()
	{
	}
	public void ReportAutoSkillError()
	{
    }
    #endregion
    #region 状态机调节接口[FSM_Character_Variable_Name.mFsmCharacterAnimatorObjectVariableName && FSM_Character_Variable_Name.mFsmCharacterRootObjectVariableName 不要随便调用点]
    /// <summary>
    /// These setters target only the active FSM; the All variants below write the same value into
    /// the manual, AI and friend FSMs.
    /// </summary>
    public void SetCharacterFsmParameter(string _FsmParaName, int _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, float _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, bool _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, string _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, Vector2 _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, Vector3 _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, Color _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameter(string _FsmParaName, Quaternion _Paramter)
	{
		PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameter(string _FsmParaName, GameObject _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameter(string _FsmParaName, Material _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameter(string _FsmParaName, Texture _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameter(string _FsmParaName, Rect _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        PMHelper.SetFsmParamter(AcitvedFsmController, _FsmParaName, _Paramter);
    }

	public void SendCharacterFsmEvent(string _eventName)
	{
		PMHelper.SendEvent(AcitvedFsmController, _eventName);
	}

	public void SetCharacterFsmParameterAll(string _FsmParaName, int _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, float _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, bool _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, string _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, Vector2 _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, Vector3 _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, Color _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
	public void SetCharacterFsmParameterAll(string _FsmParaName, Quaternion _Paramter)
	{
		PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
		PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
	}
    public void SetCharacterFsmParameterAll(string _FsmParaName, GameObject _Paramter)
    {
        PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameterAll(string _FsmParaName, Material _Paramter)
    {
        PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameterAll(string _FsmParaName, Texture _Paramter)
    {
        PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameterAll(string _FsmParaName, Rect _Paramter)
    {
        PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
    }
    public void SetCharacterFsmParameterAll(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        PMHelper.SetFsmParamter(Manual_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(AI_FsmController, _FsmParaName, _Paramter);
        PMHelper.SetFsmParamter(Friend_FsmController, _FsmParaName, _Paramter);
    }

	/// <summary>
	/// Sends one event to all three FSMs, not just the active one.
	/// </summary>
	public void SendCharacterFsmEventAll(string _eventName)
	{
		PMHelper.SendEvent(Manual_FsmController, _eventName);
		PMHelper.SendEvent(AI_FsmController, _eventName);
		PMHelper.SendEvent(Friend_FsmController, _eventName);
	}

	/// <summary>
	/// Sends the global stop-all-to-idle event to the active FSM.
	/// </summary>
	public void SendCharacterStopToIdle()
	{
		if (AcitvedFsmController != null)
		{
			PMHelper.SendEvent(AcitvedFsmController, GlobalDataDefine.GlobalEventName[(int)GlobalDataDefine.GlobalEventIndicator.GlobalEvent_NPC_Command_StopAllToIdle]);
		}
    }
    #endregion

    #region [同步本地位置状态切换处理]
    /// <summary>
    /// 本地位置强制与远端同步
    /// </summary>
    /// <param name="_syncPos">位置同步点(位置点必须满足地面的碰撞条件)</param>
    public void ForceSyncLocalPosition(Vector3 _syncPos)
    {
        // Acts only while local position sync runs and a sync unit is bound.
        if (ExecLocalPositionSyncAction)
        {
            mLocalPositionSyncUnit.ForceSyncLocalPosition(ID, _syncPos);
        }
    }
    /// <summary>
    /// 本地位置强制与远端为当前位置
    /// </summary>
    public void SyncRemotePresentPosition()
    {
        Vector3 _syncPos = RootPosition;
        // Uses the last valid ground height as y.
        _syncPos.y = this.LastStandValidGroundHeight;

        ForceSyncLocalPosition(_syncPos);
    }
    /// <summary>是否执行本地位置同步处理</summary>
    private bool ExecLocalPositionSyncAction { get { return NeedSyncLocalEntityCommand && mLocalPositionSyncUnit != null; } }
    /// <summary>处于FreeCombat/JiangHu模式时才可以执行该方法</summary>
    protected virtual void BindLocalSyncUnit()
    {
    }
    /// <summary>
    /// Clears the unit's bound ID before returning it to its pool.
    /// </summary>
    protected void UnbindLocalSyncUnit()
    {
        if (mLocalPositionSyncUnit != null)
        {
            mLocalPositionSyncUnit.BindID = cCharacterManager.ErrorUniqueCharacterID;
            LocalEntityPositionSyncUnit.Discard(mLocalPositionSyncUnit);
            mLocalPositionSyncUnit = null;
        }
    }
    public bool NeedSyncLocalEntityCommand
    {
        // Requires a JiangHu space, local master status, not being a summon, and combatant mode.
        get { return GameWorld.Instance.IsJiangHuSpace() && IsLocalMaster && !IsSummon && GameWorld.CombatantMode; }
    }
    /// <summary>
    /// 当前角色是本地主导角色
    /// </summary>
    public bool IsLocalMaster
    {
        // Parsed as (local master mode and combatant mode) or summon, so a summon always counts as
        // local master, though NeedSyncLocalEntityCommand excludes summons.
        get { return mEntityControlMode == LocalEntityControlMode.LECM_LOCALMASTER && GameWorld.CombatantMode || IsSummon; }
    }
    /// <summary>
    /// 当前角色是本地附属召唤物
    /// </summary>
    public bool IsSummon
    {
        get
        {
            return mCharaceterConfig.IsSummon;
        }
    }
    private LocalEntityCommandSyncMode mEntityCommandSyncMode = LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL;
    private LocalEntityControlMode mEntityControlMode = LocalEntityControlMode.LECM_LOCALMASTER;
    /// <summary>
    /// 设置本地位置点可以和远端同步
    /// </summary>
    public void SyncLocalPosition(Vector3 _syncPos)
    {
        // A UUID of 0 suppresses the send.
        if (ExecLocalPositionSyncAction && mCharacterUUID != 0)
            mLocalPositionSyncUnit.SyncLocalPosition(mCharacterUUID, _syncPos);
    }
    #endregion

    #region TriggerEvent
    /// <summary>
    /// Finds or adds the given component type on the "Move/Root/PickAgent" child, stores it as the
    /// trigger base and hands it this controller, so the type has to derive from
    /// CharacterTrggerBase.
    /// </summary>
    public void AddCharacterTrigger(System.Type triggerName)
    {
        if (mCharacterRootGameObjectRef != null)
        {
            Transform pickAgentTransform = mCharacterRootGameObjectRef.transform.FindChild("Move/Root/PickAgent");
            if (pickAgentTransform != null)
            {
                Component triggerComponent = pickAgentTransform.GetComponent(triggerName);
                if (triggerComponent == null)
                {
                    triggerComponent = pickAgentTransform.gameObject.AddComponent(triggerName);
                }



                CharacterTrggerBase trggerBaseComponent = triggerComponent as CharacterTrggerBase;
                mCharTriggerBase = trggerBaseComponent;
                trggerBaseComponent.SetCharacterController(this);
            }
        }
    }

    #endregion

    /// <summary>
    /// Destroys the trigger component on the pick agent child if one is present.
    /// </summary>
    private void DestroyTrigger()
    {
        if (mCharacterRootGameObjectRef != null)
        {
            Transform pickAgentTransform = mCharacterRootGameObjectRef.transform.FindChild("Move/Root/PickAgent");
            if (pickAgentTransform != null)
            {
                CharacterTrggerBase trigger = pickAgentTransform.GetComponent<CharacterTrggerBase>();
                if (trigger != null)
                {
                    CharacterTrggerBase.Destroy(trigger);
                }
            }
        }
    }
    /// <summary>
    /// Asks the root's head bar, if any, to destroy its head UI.
    /// </summary>
    public void DestroyRoleHeadBar()
    {
        if (mCharacterRootGameObjectRef != null)
        {
            RoleHeadBar _headBar = mCharacterRootGameObjectRef.GetComponent<RoleHeadBar>();
            if (_headBar != null)
            {
                _headBar.DestroyHead();
            }
        }
    }
}
