using UnityEngine;

/// <summary>
/// Function NPC controller driven by AI executors. The Process*Executor overrides create one AI
/// executor per module and keep it in a field. BindToCharacter then plugs those executors into the
/// modules and binds the optional ManualControllerAutoSyncAgent taken from the character's config.
/// </summary>
public class cFunctionNpcCharacterController : iCharacterController_Picked_Interface
{
    public Animator mCharacterAnimatorRef;
	public AnimationEventReciverInterface mMecanimEventReciver;

    private CharacterCommandInterfaceExecutor_AI AI_CommandExecutor;
    private CharacterHitedReceiverExecutor_AI AI_HitExecutor;
    private EvniDataSupportSyncExecutor_AI AI_EvniExecutor;
    private SkillExecExecutor_AI AI_SkillExecutor;
    private ManualControllerAutoSyncAgent mManualCharacterSyncAgent;

    /// <summary>
    /// Tracks whether this controller is registered in the character manager's friend dictionary.
    /// AddToFriendDict and RemoveFromFriendDict use it so that repeated calls register or remove
    /// the controller at most once.
    /// </summary>
    private bool mIsInFriendDict = false;

    public override bool EnableExecAutoFreeSpaceAction
    {
        get
        {
            return false;
        }
    }

    public override void PlayAction(string actionName)
    {
        // Any null or empty input makes this a no-op. Otherwise Animator.Play starts the named
        // state on the base layer at normalized time 0, so a state that is already playing
        // restarts from its first frame.
        if(null == mCharacterAnimatorRef)
        {
            return;
        }
        if(null == actionName)
        {
            return;
        }
        if(actionName == string.Empty)
        {
            return;
        }
        mCharacterAnimatorRef.Play(actionName, MecanimaControlParameter.MecanimaLayer_BaseIndicator, 0f);
    }

    public override void ProcessAnimationEventSystem()
    {
        base.ProcessAnimationEventSystem();
        // The Animator is looked up on the character's root object. Only when one exists is an
        // AnimationEventReciverInterface found, or added if missing, and pointed back at this
        // controller. When there is no Animator, the receiver field keeps whatever value it
        // already had.
        mCharacterAnimatorRef = mCharacterRootGameObjectRef.GetComponent<Animator>();
        if (mCharacterAnimatorRef != null)
        {
            mMecanimEventReciver = mCharacterRootGameObjectRef.GetComponent<AnimationEventReciverInterface>();
            if (mMecanimEventReciver == null)
            {
                mMecanimEventReciver = mCharacterRootGameObjectRef.AddComponent<AnimationEventReciverInterface>();
            }
            mMecanimEventReciver.Owner = this;
        }
    }

    public override void ProcessComponentInnerRefence()
    {
        base.ProcessComponentInnerRefence();
        // Hands the Animator found in ProcessAnimationEventSystem to the animation module. If that
        // step has not run, or found no Animator, null is passed on here.
        AnimationModuleAgent.mAnimatorRef = mCharacterAnimatorRef;
    }

    public override void AI_Enter_SKILL()
    {
        // Before the AI enters its skill state, the future section cell is set to the current root
        // position and SectionUnitExec is cleared. With no AI attached, only these two steps
        // happen.
        SyncFutureSectionCellPosition(RootPosition);
        SectionUnitExec = false;
        if (null != AI)
        {
            AI.AI_Enter_SKILL();
        }
    }

	public override void InitObject (string _characterPrefabName, iManagedObjectInterface cloneRef)
	{
		base.InitObject (_characterPrefabName, cloneRef);
	}

	public override void Inner_Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
	{
		CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, SkillTargetPosition);
	}

	public override void BindSkills()
	{
		SkillHandle = GameSkillSelect.Instance.BindSkills(ID, TemplateID, TableType);
	}

	public override void  PorcessPickAgentObject ()
	{
		base.PorcessPickAgentObject ();
	}

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_FUNCTION_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }
    public override void Inner_FiredSkill_Command(int SkillID, ulong TargetCharacterID)
    {
        // The skill is locked in every branch. When the character is idle, or moving without a
        // manual move, the AI is told to re-think instead of the skill being fired directly. Only
        // in the remaining states does the command agent fire it. If AI is null in the first two
        // branches, nothing beyond the lock happens.
        LockManualSkill(SkillID);
        if(IDLE)
        {
            if(null != AI)
            {
                AI.ForceThink();
            }
        }
        else if(IsMove && !ManualMove)
        {
            if(null != AI)
            {
                AI.ForceThink();
            }
        }
        else
        {
            CommandInterfaceAgent.FiredSkill_Command(SkillID, TargetCharacterID);
        }
    }
    public override void Inner_SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        // The selected target is stored on cCharacterManager before it is passed to both modules.
        // Only the skill module also receives the damage-object position.
        cCharacterManager.ManualSelectedTarget = TargetCharacterID;
        CommandInterfaceAgent.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos);
        SkillExecModule.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos, TargetDamageObjectPos);
    }
    public override void Inner_SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        CommandInterfaceAgent.SelectGroundPos_ManualCommand(TargetPos);
        SkillExecModule.SelectGroundPos_ManualCommand(TargetPos);
    }

    public override void ProcessDead()
    {
        // Teardown order: input flags are hidden for a manual character, then the skill, hit,
        // position and command modules are told of the death. Control then passes to the local
        // player if this character was manual. DeadHandler is not run now; it is scheduled through
        // TimeDispatcher with DelayProcessUnloadSkillBuffFrameCount as the delay.
        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }
        SkillExecModule.Dead();
        HitedReceiverAgent.Dead();
        PositionSyncAgent.Dead();
        CommandInterfaceAgent.Dead();

        if (Manual)
        {
            cCharacterManager.Instance.SwitchManualToLocalPlayer();
        }
        TimeDispatcher.Instance.Timer(DeadHandler, null, DelayProcessUnloadSkillBuffFrameCount);
    }

    public override void ProcessActived()
    {
        // The modules are activated before the root object is shown. The activeSelf check skips
        // the SetActive call when the object is already visible. The camera is reset only while
        // this character is under manual control.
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

        if (this.Manual)
        {
            cMainCameraManager.Instance.NeedResetCamera();
        }
    }

    public override void ProcessDeactived()
    {
        // The modules are deactivated before the root object is hidden, the reverse of
        // ProcessActived.
        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }
        SkillExecModule.Deactived();
        HitedReceiverAgent.Deactived();
        AnimationModuleAgent.Deactived();
        CommandInterfaceAgent.Deactived();
        PositionSyncAgent.Deactived();
        EvniDataSupportSyncModule.Deactived();
        if (mCharacterRootGameObjectRef != null && mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(false);
        }
    }

    public override bool IsMove
    {
        get
        {
            // Movement state comes from the position sync agent, not from the animator.
            // Inner_FiredSkill_Command relies on it to pick its branch.
            return PositionSyncAgent.Moving;
        }
    }

    public override void BindToCharacter(
        CharacterConfigDefine config,
        ulong _characterID,
        Vector3 _Position,
        float scale = 1.0f,
        float eulerAngleY = 0.0f,
        int BornSkill = 0,
        CharacterCamp _camp = CharacterCamp.Camp_Unkown,
        bool isBattle = false,
        int _aiBindID = 0,
        bool localAI = false,
        bool _isPreLoad = false)
    {
        // The AI executors are assigned before the base binding runs, so the modules already hold
        // them during that call. These fields are filled by the Process*Executor overrides and
        // stay null if those have not run.
        SkillExecModule.Executor = AI_SkillExecutor;
        HitedReceiverAgent.Executor = AI_HitExecutor;
        CommandInterfaceAgent.Executor = AI_CommandExecutor;
        EvniDataSupportSyncModule.Executor = AI_EvniExecutor;
		base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, isBattle, _aiBindID, localAI, _isPreLoad);
        // The sync agent is taken from the config only when the config provides one. Otherwise the
        // field keeps its previous value, which may be null.
        if (null != ConfigDataDescRef && null != ConfigDataDescRef.MCASA)
        {
            mManualCharacterSyncAgent = ConfigDataDescRef.MCASA;           
        }

        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.Owner = this;
            mManualCharacterSyncAgent.BindToCharacter(ID);
        }
    }

    public void StartJiangHuIdle(string normalAnim, string specialAnim)
    {
        // Does nothing if the root object has no CharacterAnimatorConfig component.
        CharacterAnimatorConfig cac = mCharacterRootGameObjectRef.GetComponent<CharacterAnimatorConfig>();
        if (cac)
        {
            cac.StartJiangHuIdle(normalAnim, specialAnim);
        }
    }

    public override void ProcessSkillExecExecutor()
    {
        base.ProcessSkillExecExecutor();
        // Each Process*Executor override first lets the base class do its part. It then builds the
        // AI executor for one module and keeps it in a field so that BindToCharacter can assign
        // it.
        AI_SkillExecutor = new SkillExecExecutor_AI(this, SkillExecModule);
        AI_SkillExecutor.InitObject();
    }

    public override void ProcessEvniDataSupportExecutor()
    {
        base.ProcessEvniDataSupportExecutor();
        AI_EvniExecutor = new EvniDataSupportSyncExecutor_AI(this, EvniDataSupportSyncModule, mCharacterRootGameObjectRef, AcitvedFsmController);
        AI_EvniExecutor.InitObject();
    }
    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        AI_HitExecutor = new CharacterHitedReceiverExecutor_AI(this, HitedReceiverAgent);
        AI_HitExecutor.InitObject();
    }

    public override void ProcessCharacterAnimationExecutor()
    {
        base.ProcessCharacterAnimationExecutor();
        // This animation executor is kept only in a local variable and is never assigned to a
        // module here, unlike the other executors.
        CharacterAnimationExecutor_Mecanim Executor = new CharacterAnimationExecutor_Mecanim(this, AnimationModuleAgent, mCharacterRootGameObjectRef);
        Executor.InitObject();
    }

    public override void ProcessCharacterCommandInterfaceExecutor()
    {
        base.ProcessCharacterCommandInterfaceExecutor();
        AI_CommandExecutor = new CharacterCommandInterfaceExecutor_AI(this, CommandInterfaceAgent, AcitvedFsmController);
        AI_CommandExecutor.InitObject();
    }
    public void AddToFriendDict()
    {
        // Adding twice is harmless, because the flag is set after the first registration and
        // blocks later calls.
        if (!mIsInFriendDict)
        {
            cCharacterManager.Instance.AddFriendToFriendDict(this);
            mIsInFriendDict = true;
        }
    }
    public void RemoveFromFriendDict()
    {
        if (mIsInFriendDict)
        {            
            cCharacterManager.Instance.DelFriendToFriendDict(this);
            mIsInFriendDict = false;
        }  
    }
    public override void UnbindCharacter()
    {
        // The manager is told first when a manual character goes away. The sync agent is unbound
        // before the base unbind runs. Its reference is kept until Destroy.
        if (this.Manual)
        {
            cCharacterManager.Instance.ManualFriendIsDestory(this);
        }
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.UnbindCharacter();
        }
        base.UnbindCharacter();
    }
    public override void StartSync()
    {
        // StartSync and StopSync only forward to the sync agent's manual-root calls and do nothing
        // when the config supplied no agent.
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.StartSyncManualRoot();
        }
    }
    public override void StopSync()
    {
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.StopSyncManualRoot();
        }
    }
    #region 移动

    public override void SetPosition(Vector3 _Position)
    {
        base.SetPosition(_Position);
        if (this.Manual)
        {
            cMainCameraManager.Instance.NeedResetCamera();
        }
    }
    #endregion

    public override void Destroy()
    {
        // Only drops the agent reference. It does not call UnbindCharacter on the agent; that
        // happens in this class's UnbindCharacter.
        mManualCharacterSyncAgent = null;
        base.Destroy();
    }

    /// <summary>
    /// 改变角色控制器
    /// </summary>
    public override void AcitvedCharacterController()
    {
        // This NPC always runs on the friend FSM controller.
        AcitvedFsmController = Friend_FsmController;
    }
    /// <summary>
    /// 开始播放死亡动画
    /// </summary>
    public override void StartDeadAction()
    {
    }
    /// <summary>
    /// 回调，表示死亡动画播放完毕
    /// </summary>
    public override void DeadActionIsFinished()
    {
    }
    public override void SwitchToManualControl()
    {
        if (SkillHandle != null)
        {
            // When a skill handle exists, the skill selector is put into manual mode, and its
            // auto-manual flag follows ManualAutoPlayModuleManager.AutoPlay. The projector object
            // is shown only if it exists and is hidden.
            GameSkillSelect.Instance.IsManual(SkillHandle, true);
            GameSkillSelect.Instance.IsAutoManual(SkillHandle, ManualAutoPlayModuleManager.AutoPlay);
        }
        if (ProjectorController != null && !ProjectorController.activeSelf)
        {
            ProjectorController.SetActive(true);
        }

    }
    public override void SwitchToAIControl()
    {
        if (SkillHandle != null)
        {
            // The reverse switch clears only the manual flag; the auto-manual flag set in
            // SwitchToManualControl is left as it was. The projector is hidden if it is visible.
            GameSkillSelect.Instance.IsManual(SkillHandle, false);
        }
        if (ProjectorController != null && ProjectorController.activeSelf)
        {
            ProjectorController.SetActive(false);
        }
    }

}
/// <summary>
/// Guard NPC controller. Hits go to a resource-style hit executor, and any state machine is
/// switched off after activation.
/// </summary>
public class cGuardCharacterController : iCharacterController_Static_Damaged_Interface
{
    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        // The executor is created and initialised but not stored in a field.
        CharacterHitedReceiverExecutor_Resource Executor = new CharacterHitedReceiverExecutor_Resource(this, HitedReceiverAgent);
        Executor.InitObject();
    }
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_GUARD_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }

    /// <summary>
    /// 激活后检查是否有状态机
    /// </summary>
    public override void ActiveCharacter()
    {
        // After the base activation, an enabled FSM controller is disabled, so a guard never runs
        // its state machine while active.
        base.ActiveCharacter();
        if (AcitvedFsmController != null && AcitvedFsmController.enabled)
        {
            AcitvedFsmController.enabled = false;
        }

    }
}
/// <summary>
/// Local player controller. It builds manual executors for each module and can swap between these
/// and the AI executors inherited from cAIPlayerController through SwitchToMainCityMode and
/// SwitchToChallengeMode.
/// </summary>
public class cPlayerController : cAIPlayerController
{
    private CharacterCommandInterfaceExecutor_Manual Manual_CommandExecutor;
    private CharacterHitedReceiverExecutor_Manual Manual_HitExecutor;
    private EvniDataSupportSyncExecutor_Manual Manual_EvniExecutor;
    private SkillExecExecutor_Manual Manual_SkillExecutor;

    private ManualControllerAutoSyncAgent mManualCharacterSyncAgent;

    /// <summary>
    /// Extra margin added to the target radius in the first "already close enough" check of
    /// Inner_MoveToNPC_ManualCommand, but not in the later path-end check.
    /// </summary>
    public static readonly float NPCRadiusProtectDelta = 0.5f;
    public override void PlayCameraMovie(string _key)
    {
        // The method returns silently when the dictionary is missing, the key is null or empty,
        // the key is absent, or the stored camera is null.
        if (null == CameraMoviesDict)
        {
            return;
        }
        if (string.IsNullOrEmpty(_key))
        {
            return;
        }
        if (!CameraMoviesDict.ContainsKey(_key))
        {
            return;
        }
        CharacterBindCameraController camera = CameraMoviesDict[_key];
        if (camera != null)
        {
            camera.StartCameraMovie();
        }

    }

    public override void LevelUp()
    {
        DynamicEffectManager.Instance.PlayEffectOnce(RootPosition, CharacterConfigDefine.LevelUpEffectName, Quaternion.identity,
            CharacterConfigDefine.LevelUpEffectTimeLenght);
    }
    void PlayReviveEffect()
    {
        DynamicEffectManager.Instance.PlayEffectOnce(RootPosition, CharacterConfigDefine.ReviveEffectName, Quaternion.identity,
            CharacterConfigDefine.ReviveEffectTimeLenght);
    }
    public override void HitDamage(int _damageValue, string _skillName = "", FutterTextType _type = FutterTextType.TOP)
    {
        // TOP shows the value in green when it is below zero and in yellow otherwise; for example
        // -50 is green and both 0 and 120 are yellow. RIGHT always uses critical green at the
        // treat dummy. LEFT shows the skill name at the name dummy and does not use the value. Any
        // other type shows nothing.
        switch (_type)
        {
            case FutterTextType.TOP:
                //飘血
                Vector3 pos = GetDummyObject(mDamageDummyObjectName).transform.position;
                if (_damageValue < 0)
                {
                    DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, pos, _damageValue);
                }
                else
                {
                    DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.YELLOW, pos, _damageValue);
                }
                break;
            case FutterTextType.RIGHT:
                Vector3 treatPos = GetDummyObject(mTreatDummyObjectName).transform.position;
                DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, treatPos, _damageValue);
                break;
            case FutterTextType.LEFT:
                Vector3 skillNamePos = GetDummyObject(mNameDummyObjectName).transform.position;
                DamageTextDAL.Instance.PlaySkillText(skillNamePos, _skillName, GetDummyObject(mNameDummyObjectName));
                break;
        }
    }

    public override void Inner_FiredSkill_Command(int SkillID, ulong TargetCharacterID)
    {
        LockManualSkill(SkillID);
        if (IDLE)
        {
            if (null != AI)
            {
                AI.ForceThink();
            }
        }
        else if (IsMove && !ManualMove)
        {
            if (null != AI)
            {
                AI.ForceThink();
            }
        }
        else
        {
            CommandInterfaceAgent.FiredSkill_Command(SkillID, TargetCharacterID);
        }
    }

    public override void ProcessSkillExecExecutor()
    {
        base.ProcessSkillExecExecutor();
        Manual_SkillExecutor = new SkillExecExecutor_Manual(this, SkillExecModule);
        Manual_SkillExecutor.InitObject();
    }

    public override void ProcessEvniDataSupportExecutor()
    {
        base.ProcessEvniDataSupportExecutor();
        Manual_EvniExecutor = new EvniDataSupportSyncExecutor_Manual(this, EvniDataSupportSyncModule, mCharacterRootGameObjectRef, AcitvedFsmController);
        Manual_EvniExecutor.InitObject();
    }
    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        Manual_HitExecutor = new CharacterHitedReceiverExecutor_Manual(this, HitedReceiverAgent);
        Manual_HitExecutor.InitObject();
    }

    public override void ProcessCharacterCommandInterfaceExecutor()
    {
        base.ProcessCharacterCommandInterfaceExecutor();
        Manual_CommandExecutor = new CharacterCommandInterfaceExecutor_Manual(this, CommandInterfaceAgent, AcitvedFsmController);
        Manual_CommandExecutor.InitObject();
    }

    public override void Inner_MoveTo_Unity_ManualCommand(Vector3 TargetPos)
    {
        // The shared path list is cleared and refilled by CalcPath. An empty result means no move
        // is issued.
        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);
        if (mMovePath.Count == 0)
        {
            return;
        }
        //判断路径终点和自己是否足够接近
        Vector2 PathEnd2D = new Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        Vector2 Self2D = new Vector2(RootPosition.x, RootPosition.z);
        // Distance is measured on the ground plane (x and z), ignoring height. If the path ends at
        // (3,0,4) while the character is at (3.05,2,4), the distance is 0.05, below 0.1, so no
        // move is sent.
        if (Vector2.Distance(Self2D, PathEnd2D) < 0.1f)
        {
            return;
        }
        // The last path point is passed as the destination instead of TargetPos, so a target that
        // cannot be reached exactly becomes the nearest point the path reaches.
        CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], 0.05f, true);
    }
    public override void Inner_MoveToNPC_ManualCommand(ulong npcID)
    {
        iCharacterControllerBaseInterface NPC = cCharacterManager.Instance.GetNeutralCharacter(npcID);
        if (NPC == null)
        {
            return;
        }
        Vector3 TargetPos = NPC.RootPosition;

        float TargetRadius = NPC.CharacterRadius;
        // NPCID and IsNPC are set on the environment module, and the NPC is then reported as
        // reached immediately. No path is computed in this overload.
        EvniDataSupportSyncModule.NPCID = npcID;
        EvniDataSupportSyncModule.IsNPC = true;
        EvniDataSupportSyncModule.ReachNPCPosition();
    }
    public override void Inner_MoveToNPC_ManualCommand(Vector3 _targetPos, float _targetRadius, ulong flagID)
    {
        // In this overload flagID is stored as the module's NPCID, and IsNPC is false.
        EvniDataSupportSyncModule.NPCID = flagID;
        EvniDataSupportSyncModule.IsNPC = false;

        //判断目标点和自己是否足够接近
        Vector2 Target2D = new Vector2(_targetPos.x, _targetPos.z);
        Vector2 Self2D = new Vector2(RootPosition.x, RootPosition.z);
        // The Vector2 values convert to Vector3 with z set to 0, so this is a ground-plane
        // distance. With a radius of 1.5 and the character 1.8 away, 1.8 is at most 1.5 + 0.5, so
        // the target counts as reached without moving.
        if (Vector3.Distance(Self2D, Target2D) <= _targetRadius + NPCRadiusProtectDelta)
        {
            EvniDataSupportSyncModule.ReachNPCPosition();
            return;
        }

        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, _targetPos, ref mMovePath);
        if (mMovePath.Count == 0)
        {
            return;
        }
        //判断路径终点和自己是否足够接近
        Target2D = new Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        // The second check reuses Self2D but compares it with the path's end point and uses no
        // margin. When the path stops short of the target but still within the radius, the NPC
        // counts as reached.
        if (Vector3.Distance(Self2D, Target2D) <= _targetRadius)
        {
            EvniDataSupportSyncModule.ReachNPCPosition();
            return;
        }
        // The local move uses the original target and radius, not the path end. Player.LocalPlayer
        // then receives a move request with x taken from x and the request's y taken from the
        // world z.
        CommandInterfaceAgent.SetMoveToNPC(mMovePath, _targetPos, _targetRadius);
        if (null != Player.LocalPlayer)
        {
            ViVector3 targetPos = new ViVector3();
            targetPos.x = _targetPos.x;
            targetPos.y = _targetPos.z;

            Player.LocalPlayer.REQ_MoveTo(targetPos); 
        }
    }

    public override void Inner_MoveToNextArea_ManualCommand(Vector3 _targetPos)
    {
        //判断目标点和自己是否足够接近
        Vector2 Target2D = new Vector2(_targetPos.x, _targetPos.z);
        Vector2 Self2D = new Vector2(RootPosition.x, RootPosition.z);
        // Both checks use a fixed 0.1 ground-plane distance: first against the requested point,
        // then against where the computed path ends.
        if (Vector3.Distance(Self2D, Target2D) <= 0.1f)
        {
            return;
        }

        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, _targetPos, ref mMovePath);
        if (mMovePath.Count == 0)
        {
            return;
        }
        //判断路径终点和自己是否足够接近
        Target2D = new Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        if (Vector3.Distance(Self2D, Target2D) <= 0.1f)
        {
            return;
        }
        // The local move heads for the path end, while the move request through Player.LocalPlayer
        // carries the originally requested point mapped to x and z.
        CommandInterfaceAgent.SetMoveToNextArea(mMovePath, mMovePath[mMovePath.Count - 1]);
        if (null != Player.LocalPlayer)
        {
            ViVector3 targetPos = new ViVector3();
            targetPos.x = _targetPos.x;
            targetPos.y = _targetPos.z;
            Player.LocalPlayer.REQ_MoveTo(targetPos); 
        }
    }

    public override void Inner_MoveTo_Logic_ManualCommand(Vector2 TargetPos)
    {
        Vector3 TargetPos3D;
        // The 2D logic position maps its x to world x and its y to world z; the height comes from
        // the navigation ground query.
        TargetPos3D.x = TargetPos.x;
        TargetPos3D.z = TargetPos.y;
        TargetPos3D.y = NavigationCommon.GetGroundHeight(TargetPos);
        // When the ground query returns exactly -100, the character's current height is used
        // instead. The result is then routed through the same path and distance checks as a
        // world-space move.
        if (TargetPos3D.y == -100.0f)
        {
            TargetPos3D.y = RootPosition.y;
        }
        Inner_MoveTo_Unity_ManualCommand(TargetPos3D);

    }

    public override void Inner_Sprint_ManualCommand(Vector3 SprintToTarget)
    {
        CommandInterfaceAgent.SprintDirect_ManualCommand(SprintToTarget);
    }

    public override void Inner_NormalAttack_ManualCommand(ulong TargetCharacterID)
    {
        CommandInterfaceAgent.NormalAttack_playerCommand();
    }

    public override void Inner_SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        cCharacterManager.ManualSelectedTarget = TargetCharacterID;
        CommandInterfaceAgent.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos);
        SkillExecModule.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos, TargetDamageObjectPos);
    }
    public override void Inner_SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        CommandInterfaceAgent.SelectGroundPos_ManualCommand(TargetPos);
        SkillExecModule.SelectGroundPos_ManualCommand(TargetPos);
    }

    public override void ProcessDead()
    {
        //隐藏左侧输入控制盘和右侧按钮特效
        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }
        SkillExecModule.Dead();
        HitedReceiverAgent.Dead();
        PositionSyncAgent.Dead();
        CommandInterfaceAgent.Dead();
        // The dead-camera action plays only when the local player's camp list holds at most one
        // character. For example, a count of 1 plays it and a count of 2 does not. Unlike the NPC
        // version, control is not handed to another character here.
        if (cCharacterManager.Instance.LocalPlayerCampCharactersList.Count <= 1)
        {
            SceneLogicObjectManager.Instance.PlayCameraPlayerDeadAction(ID);
        }
        TimeDispatcher.Instance.Timer(DeadHandler, null, DelayProcessUnloadSkillBuffFrameCount);
    }

    public override void DeadActionIsFinished()
    {
        // Only the character whose ID was recorded for the dead-camera action stops it, so another
        // character's finished death animation leaves the camera alone.
        if (SceneLogicObjectManager.DeadAnimCharacterID == ID)
        {
            SceneLogicObjectManager.Instance.StopCameraDeadAction();
        }
    }

    public override void ProcessActived()
    {
        AnimationModuleAgent.Actived();
        CommandInterfaceAgent.Actived();
        HitedReceiverAgent.Actived();
        PositionSyncAgent.Actived();
        EvniDataSupportSyncModule.Actived();
        SkillExecModule.Actived();
        // The weapon is shown and the camera reset on every activation, not only for a manual
        // character. If the character is already dead, Dead is sent to the command agent again
        // after its Actived call, so the dead state is the last one applied.
        ShowWeapon();
        if (mCharacterRootGameObjectRef != null && !mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(true);
        }
        cMainCameraManager.Instance.NeedResetCamera();
        if(IsDead)
        {
            CommandInterfaceAgent.Dead();
        }
    }

    public override void ProcessDeactived()
    {
        if (Manual)
        {
            UseInputFlagManager.HideAllFlag();
        }
        SkillExecModule.Deactived();
        HitedReceiverAgent.Deactived();
        AnimationModuleAgent.Deactived();
        CommandInterfaceAgent.Deactived();
        PositionSyncAgent.Deactived();
        EvniDataSupportSyncModule.Deactived();
        // The weapon is hidden after all modules are deactivated and before the root object is
        // hidden.
        HiddenWeapon();

        if (mCharacterRootGameObjectRef != null && mCharacterRootGameObjectRef.activeSelf)
        {
            mCharacterRootGameObjectRef.SetActive(false);
        }
    }
    #region 复活 与 死亡
    public override void Process_Revive()
    {
        base.Process_Revive();
        // The delay is the revive effect length minus 2. A length of 5 gives a delay of 3, and a
        // length of 2 or less gives a delay of zero or below.
        TimeDispatcher.Instance.Timer(ReviveHandler, null,
            CharacterConfigDefine.ReviveEffectTimeLenght - 2);
    }

    public void ReviveHandler(float time, BaseEventObject _deadEvent)
    {
        // The local player controller is revived first, then the command agent, and then the
        // dead-action controller if one exists.
        LocalPlayerControler.Instance.Revive();
        CommandInterfaceAgent.Revive();
        if(null != mCharacterDeadActionControllerRef)
        {
            mCharacterDeadActionControllerRef.Revive();
        }
    }
    #endregion

    public override void BindToCharacter(
CharacterConfigDefine config,        
ulong _characterID,
Vector3 _Position,
float scale = 1.0f,
float eulerAngleY = 0.0f,
int BornSkill = 0,
CharacterCamp _camp = CharacterCamp.Camp_Unkown,
bool isBattle = false,
int _aiBindID = 0,
bool localAI = false,
bool _isPreLoad = false)
    {
        // Manual executors are assigned before the base binding. The inherited AI executors are
        // bound as well, so both sets are ready when SwitchToChallengeMode swaps to the AI set.
        // Each of these fields must already be set, or the calls throw.
        SkillExecModule.Executor = Manual_SkillExecutor;
        HitedReceiverAgent.Executor = Manual_HitExecutor;
        CommandInterfaceAgent.Executor = Manual_CommandExecutor;
        EvniDataSupportSyncModule.Executor = Manual_EvniExecutor;
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, isBattle, _aiBindID, localAI, _isPreLoad);
        if (null != ConfigDataDescRef && null != ConfigDataDescRef.MCASA)
        {
            mManualCharacterSyncAgent = ConfigDataDescRef.MCASA;           
        }
        AI_SkillExecutor.BindToCharacter();
        AI_HitExecutor.BindToCharacter();
        AI_CommandExecutor.BindToCharacter();
        AI_EvniExecutor.BindToCharacter();
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.Owner = this;
            mManualCharacterSyncAgent.BindToCharacter(ID);
            // Unlike the NPC controller, the player starts syncing as soon as the agent is bound.
            mManualCharacterSyncAgent.StartSync();
        }
        // Only the player camp turns BattleMode on. Other camps leave its current value unchanged.
        if (_camp == CharacterCamp.Camp_Player)
        {
            BattleMode = true;
        }
    }

    public override void UnbindCharacter()
    {
        // The base unbind runs first, and the sync agent is then stopped and unbound; the NPC
        // controller uses the reverse order.
        base.UnbindCharacter();
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.StopSync();
            mManualCharacterSyncAgent.UnbindCharacter();
        }
    }

    public override void StartSync()
    {
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.StartSyncManualRoot();
        }
    }
    public override void StopSync()
    {
        if (null != mManualCharacterSyncAgent)
        {
            mManualCharacterSyncAgent.StopSyncManualRoot();
        }
    }
    public override void Destroy()
    {
        mManualCharacterSyncAgent = null;
        base.Destroy();
    }

    public override void SetPosition(Vector3 _Position)
    {
        base.SetPosition(_Position);
        // The position sync agent receives the same position as the base class, so the synced
        // position matches the teleport. The camera is then reset.
        PositionSyncAgent.SetPosition(_Position);
        cMainCameraManager.Instance.NeedResetCamera();
    }

    public override void ResetSyncPosition()
    {
        base.ResetSyncPosition();
        // After the base reset, the sync agent is re-seeded from the current root position.
        PositionSyncAgent.SetPosition(RootPosition);
    }

    /// <summary>
    /// 改变角色控制器
    /// </summary>
    public override void AcitvedCharacterController()
    {
        AcitvedFsmController = Manual_FsmController;
    }

    public override void EnterMovieControl()
    {
        // Main control is switched off before running skills, buffs and the manual sequence action
        // are stopped. The idle state is then played from its start, its name looked up by the
        // idle indicator's index.
        MainControllerState = false;

        ///清空之前执行玩的技能和buff
        SkillExecModule.StopAllSkill();
        HitedReceiverAgent.StopAllBuff();
        AnimationModuleAgent.StopSequenceActionManual(false);
        PlayAction(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle]);
    }

    public override void ExitMovieControl()
    {
        // Idle is played before main control is handed back.
        PlayAction(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle]);
        MainControllerState = true;
    }
    public override void SwitchToManualControl()
    {
        if (SkillHandle != null)
        {
            GameSkillSelect.Instance.IsManual(SkillHandle, true);
            GameSkillSelect.Instance.IsAutoManual(SkillHandle, ManualAutoPlayModuleManager.AutoPlay);
        }
        if (ProjectorController != null && !ProjectorController.activeSelf)
        {
            ProjectorController.SetActive(true);
        }

    }
    public override void SwitchToAIControl()
    {
        if (SkillHandle != null)
        {
            GameSkillSelect.Instance.IsManual(SkillHandle, false);
        }
        if (ProjectorController != null && ProjectorController.activeSelf)
        {
            ProjectorController.SetActive(false);
        }
    }

    public override void SwitchToMainCityMode()
    {
        // Main city mode disables the current FSM, switches to the manual FSM and enables it. All
        // four modules are pointed at the manual executors, and AI execution is turned off when an
        // AI exists.
        AcitvedFsmController.enabled = false;
        AcitvedFsmController = Manual_FsmController;
        if (AcitvedFsmController != null && !AcitvedFsmController.enabled)
        {
            AcitvedFsmController.enabled = true;
        }
        SkillExecModule.Executor = Manual_SkillExecutor;
        HitedReceiverAgent.Executor = Manual_HitExecutor;
        CommandInterfaceAgent.Executor = Manual_CommandExecutor;
        EvniDataSupportSyncModule.Executor = Manual_EvniExecutor;
        if (AI != null)
        {
            AI.ExecAI = false;
        }
    }

    public override void SwitchToChallengeMode()
    {
        // Challenge mode mirrors SwitchToMainCityMode. It uses the friend FSM and the AI executors
        // and turns AI execution on.
        if (AcitvedFsmController != null)
        {

            AcitvedFsmController.enabled = false;
        }
        AcitvedFsmController = Friend_FsmController;
        if (AcitvedFsmController != null && !AcitvedFsmController.enabled)
        {
            AcitvedFsmController.enabled = true;
        }
        SkillExecModule.Executor = AI_SkillExecutor;
        HitedReceiverAgent.Executor = AI_HitExecutor;
        CommandInterfaceAgent.Executor = AI_CommandExecutor;
        EvniDataSupportSyncModule.Executor = AI_EvniExecutor;
        if (AI != null)
        {
            AI.ExecAI = true;
        }
    }
}

/// <summary>
/// Enemy controller that reports the player resource type instead of the one the base enemy
/// controller uses.
/// </summary>
public class cPlayerEnemyCharacterController : cEnemyCharacterController
{
    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_Player;
        }
    }
}
