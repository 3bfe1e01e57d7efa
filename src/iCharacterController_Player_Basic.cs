/*
 * Drives a player character: enters and leaves battle, hands movement and manual control over
 * between the AI and the player, and manages the weapons held in each hand. A weapon object taken
 * from CharacterWeaponManager is attached to a hand dummy, given an AttackAgent and tagged for the
 * character's camp. It is then switched through active, hit-enabled and hidden states, and finally
 * returned to the manager. A weapon must be loaded before it can be activated, and activated
 * before the melee enable and disable calls have any effect. The actived and hidden flags let
 * hiding and showing the character put each weapon back into the state it was in before.
 */
using UnityEngine;

public class iCharacterController_Player_Basic : iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface
{
    /// <summary>
    /// Attach points for the two hands, read from ConfigDataDescRef in InitObject; while null, no
    /// weapon can be loaded for that hand.
    /// </summary>
    private GameObject RightHandWeaponLinkDummy;
    private GameObject LeftHandWeaponLinkDummy;
    /// <summary>
    /// Last weapon ID passed to the ID overloads of LoadAndActive; int.MinValue until one is
    /// requested.
    /// </summary>
    private int mRightHandWeaponID = int.MinValue;
    private int mLeftHandWeaponID = int.MinValue;

    /// <summary>
    /// AttackAgent on the currently loaded weapon object; null when that hand holds no weapon.
    /// </summary>
    private AttackAgent RightHandWeapon;
    private AttackAgent LeftHandWeapon;
    /// <summary>
    /// First direct child of the weapon named mShootPositionAgentObjectName, or null when the
    /// weapon has no such child.
    /// </summary>
    private Transform RightHandWeaponShootPosition;
    private Transform LeftHandWeaponhootPosition;

    /// <summary>
    /// Written into AttackAgent.mAttackAgentInnerID so each agent records which hand it belongs to:
    /// 0 for right, 1 for left.
    /// </summary>
    private static readonly int _mRightHandWeaponID = 0;
    private static readonly int _mLeftHandWeaponID = 1;
    public static readonly string _mRightHandWeapomLinkDummyName = "Hand_R";
    public static readonly string _mLeftHandWeapomLinkDummyName = "Hand_L";

  

    public override void Inner_TerminateMove_AICommand()
    {
        CommandInterfaceAgent.TerminateMove_AICommand();
    }

    /// <summary>
    /// Does nothing unless the character is friendly and not already in battle. When an AI is
    /// bound, it plays the debut effects and a tail effect that follows the "chibang" dummy, then
    /// resumes the AI.
    /// </summary>
    public override void EnterBattlefield(Vector3 _position, float eulerAngleY = 0.0f, int BattleSkill = 0,bool isManual = false)
    {
        if (Camp != CharacterCamp.Camp_Friend) return;
        if (BattleMode) return;

        HeroPos = HeroPosEnum.Inf;

        BattleMode = true;

        AnimationModuleAgent.AnimatorActive = true;

        MainController.SetActive(true);

        if (AI != null)
        {
            cMainCameraManager.Instance.ShakeCamera(2, 0);

            DynamicEffectManager.Instance.PlayEffectOnce(_position, CharacterConfigDefine.mCharacterDebutEffectName, mCharacterRootGameObjectRef.transform.localRotation, 2.0f);
            EffectInstanceController effectTail = DynamicEffectManager.Instance.GetObject(CharacterConfigDefine.mCharacterDebutEffectName_Tail, ResType.T_SkillEffect);
            GameObjectTailing tailing = GameObjectTailing.Get(effectTail.gameObject);
            GameObject dummyObject = GetDummyObject("chibang");
            tailing.StartTailing(dummyObject);

            AI.ExecAI = true;
        }

        // The character is shown before it is placed and turned, so the battle skill below starts
        // from the final position and facing.
        Show();

        SetPosition(_position);
        SetDirect(eulerAngleY);

        // A BattleSkill of 0 means no entry skill is cast.
        if (BattleSkill != 0)
        {
            Attack_AICommand(BattleSkill, _position);
        }

        mBloodBarRef.ShowBar = true;
    }

    /// <summary>
    /// Reverses EnterBattlefield for friendly characters that are in battle: stops the AI, clears
    /// both manual movement flags, hides the blood bar and the character, and parks the root at a
    /// shared standby position.
    /// </summary>
    public override void ExitBattlefield()
    {
        if (Camp != CharacterCamp.Camp_Friend) return;
        if (!BattleMode) return;

        HeroPos = HeroPosEnum.Inf;

        if (AI != null)
        {
            AI.ExecAI = false;
        }

        BattleMode = false;
        mManualMoveState = false;
        mFreeManualMoveState = false;

        mBloodBarRef.ShowBar = false;

        MainController.SetActive(false);
        Hidden();
        // The root is moved only after Hidden(), so the character is not visible when it jumps to
        // the standby spot.
        Root.transform.position = iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface.FriendSYBYPosition;

        // With the animator off and every push, anti-push and move process on PositionSyncAgent
        // stopped, nothing carries on moving the parked character.
        AnimationModuleAgent.AnimatorActive = false;
        PositionSyncAgent.StopMove();
        PositionSyncAgent.StopPushAction();
        PositionSyncAgent.StopSkillAntiPushProcess();
        PositionSyncAgent.StopMovedInThisSkill();
    }

    public override void Inner_ResetMoveSpeed_AICommand(float _speed)
    {
        PositionSyncAgent.ResetMoveSpeed(_speed);
        AnimationModuleAgent.ResetMoveSpeed();
    }

    public override void StartTraceTarget(ulong _id)
    {
        SkillExecModule.StartTraceTarget(_id);
    }

    public override void StopTraceTarget()
    {
        SkillExecModule.StopTraceTarget();
    }

    /// <summary>
    /// The second argument marks the AI context as local.
    /// </summary>
    public override void BindLocalAI()
    {
        AI = AIDecisionManager.Instance.BindAIContext(this,true);
    }

    public override void BindSkills()
    {
        SkillHandle = GameSkillSelect.Instance.BindSkills(ID, TemplateID, TableType);
    }

    public override void StartManualCommand()
    {
        if (AI != null)
        {
            AI.ExecAI = false;
        }
    }

    /// <summary>
    /// Gives control back to the AI. If the character was under manual control, the AI first gets a
    /// cooldown, and its length depends on whether auto-play is on.
    /// </summary>
    public override void StopManualCommand()
    {
        if (AI != null)
        {
            if (Manual)
            {
                AI.AICoolDown(ManualAutoPlayModuleManager.AutoPlay ? CharacterConfigDefine.ManualMoveAICoolDownTimeAutoMode : CharacterConfigDefine.ManualMoveAICoolDownTimeManualMode);
            }

            AI.ExecAI = true;
        }
    }

    public override bool IsMove
    {
        get
        {
            return PositionSyncAgent.Moving;
        }
    }

    /// <summary>
    /// After the base bind, all four weapon flags are cleared so that state from an earlier binding
    /// of a reused object cannot be carried over.
    /// </summary>
    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, bool isBattle = false
    , int _aiBindID = 0, bool localAI = false, bool _isPreLoad = false)
    {
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, isBattle, _aiBindID, localAI, _isPreLoad);

        mRightHandWeaponActived = false;
        mLeftHandWeaponActived = false;
        mRightHandWeaponHidden = false;
        mLeftHandWeaponHidden = false;
    }

    /// <summary>
    /// Weapons are returned to the weapon manager before the base unbind, and the same order is
    /// kept in Destroy.
    /// </summary>
    public override void UnbindCharacter()
    {
        UnloadRightHandWeapon();
        UnloadLeftHandWeapon();

        base.UnbindCharacter();
    }

    public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef = null)
    {
        base.InitObject(_characterPrefabName, cloneRef);
        // Runs after the base init because ConfigDataDescRef supplies the hand dummies; the node
        // argument is not read.
        GetHandWeaponDummyObject(mCharacterRootGameObjectRef);
    }

    public override void Destroy()
    {
        UnloadRightHandWeapon();
        UnloadLeftHandWeapon();
        base.Destroy();
    }

    public override GameObject GetRightHandWeaponLinkDummy()
    {
        return RightHandWeaponLinkDummy;
    }

    public override GameObject GetLeftHandWeaponLinkDummy()
    {
        return LeftHandWeaponLinkDummy;
    }

    public int RightHandWeaponID
    {
        get
        {
            return mRightHandWeaponID;
        }
    }

    public int LeftHandWeaponID
    {
        get
        {
            return mLeftHandWeaponID;
        }
    }

    /// <summary>
    /// The ID is stored before the name lookup, so RightHandWeaponID reports the requested weapon
    /// even if no object is found for it.
    /// </summary>
    public override void LoadAndActiveRightHandWeapon(int weaponID)
    {
        mRightHandWeaponID = weaponID;
        LoadAndActiveRightHandWeapon(CharacterWeaponManager.Instance.WeaponName(weaponID));
    }

    public override void LoadAndActiveLeftHandWeapon(int weaponID)
    {
        mLeftHandWeaponID = weaponID;
        LoadAndActiveLeftHandWeapon(CharacterWeaponManager.Instance.WeaponName(weaponID));
    }

    /// <summary>
    /// Looks up a pooled weapon object by name, attaches it to the hand and makes it visible with
    /// hits still disabled.
    /// </summary>
    public override void LoadAndActiveRightHandWeapon(string weaponName)
    {
        GameObject weaponObj = CharacterWeaponManager.Instance.GetObject(weaponName);

        // 加载列表中没有找到武器对象
        if (weaponObj == null)
        {
        }

        // With a null object, LoadRightHandWeapon returns early. The activation that follows then
        // applies to whichever weapon the hand already holds, if any.
        LoadRightHandWeapon(weaponObj);
        ActivedRightHandWeapon();
    }

    public override void LoadAndActiveLeftHandWeapon(string weaponName)
    {
        GameObject weaponObj = CharacterWeaponManager.Instance.GetObject(weaponName);

        // 加载列表中没有找到武器对象
        if (weaponObj == null)
        {
        }

        LoadLeftHandWeapon(weaponObj);
        ActivedLeftHandWeapon();
    }

    /// <summary>
    /// Returns early when there is no object or no attach dummy. In that case the current weapon
    /// stays in the hand.
    /// </summary>
    protected void LoadRightHandWeapon(GameObject _weaponObject)
    {
        if (_weaponObject == null)
        {
            return;
        }

        if (RightHandWeaponLinkDummy == null)
        {
            return;
        }

        // The previous weapon goes back to the pool first, so a hand never references two weapon
        // objects.
        UnloadRightHandWeapon();

        // World position and rotation are copied before parenting. Because assigning
        // transform.parent keeps world pose, the weapon ends up aligned with the dummy.
        _weaponObject.transform.position = RightHandWeaponLinkDummy.transform.position;
        _weaponObject.transform.rotation = RightHandWeaponLinkDummy.transform.rotation;
        _weaponObject.transform.parent = RightHandWeaponLinkDummy.transform;

        RightHandWeapon = _weaponObject.GetComponent<AttackAgent>();
        if (RightHandWeapon == null)
        {
            RightHandWeapon = _weaponObject.AddComponent<AttackAgent>();
        }

        // The collider becomes a trigger, and the owner, hand ID, unique ID and skill module are
        // set only when the weapon object has a collider.
        if (_weaponObject.collider != null)
        {
            _weaponObject.collider.isTrigger = true;
            RightHandWeapon.Owner = this;
            RightHandWeapon.mAttackAgentInnerID = _mRightHandWeaponID;
            // Pre-increment gives each loaded agent a fresh number; with mUniqueAttackAgentID at
            // 5, this weapon gets 6 and the counter becomes 6.
            RightHandWeapon.mStaticCharacterAttackAgentUniqueID = ++mUniqueAttackAgentID;
            RightHandWeapon.mSkillExecModuleAgentRef = SkillExecModule;
        }

        if (RightHandWeapon != null)
        {
            SetWeaponCamp(RightHandWeapon.gameObject);
        }

        // Only direct children are checked. The first match ends the search, so nested or later
        // duplicates are ignored.
        if (_weaponObject.transform.childCount > 0)
        {
            for (int k = 0; k < _weaponObject.transform.childCount; ++k)
            {
                Transform tran = _weaponObject.transform.GetChild(k);
                if(tran.gameObject.name == mShootPositionAgentObjectName)
                {
                    RightHandWeaponShootPosition = tran;
                    break;
                }
            }
        }

        // For the local player, the weapon's special material is bound; UnloadRightHandWeapon
        // unbinds it before the object is pooled.
        if (LocalPlayer)
        {
            LocalPlayerWeaponMaterialAgent localPlayerMaterialAgent = _weaponObject.GetComponent<LocalPlayerWeaponMaterialAgent>();
            if (localPlayerMaterialAgent == null)
            {
                localPlayerMaterialAgent = _weaponObject.AddComponent<LocalPlayerWeaponMaterialAgent>();
                localPlayerMaterialAgent.Init();
            }

            localPlayerMaterialAgent.BindSpecialMaterial();
        }
    }

    /// <summary>
    /// Same sequence as LoadRightHandWeapon, applied to the left dummy and fields with inner ID 1.
    /// </summary>
    protected void LoadLeftHandWeapon(GameObject _weaponObject)
    {
        if (_weaponObject == null)
        {
            return;
        }

        if (LeftHandWeaponLinkDummy == null)
        {
            return;
        }

        UnloadLeftHandWeapon();

        _weaponObject.transform.position = LeftHandWeaponLinkDummy.transform.position;
        _weaponObject.transform.rotation = LeftHandWeaponLinkDummy.transform.rotation;
        _weaponObject.transform.parent = LeftHandWeaponLinkDummy.transform;

        LeftHandWeapon = _weaponObject.GetComponent<AttackAgent>();
        if (LeftHandWeapon == null)
        {
            LeftHandWeapon = _weaponObject.AddComponent<AttackAgent>();
        }

        if (_weaponObject.collider != null)
        {
            _weaponObject.collider.isTrigger = true;
            LeftHandWeapon.Owner = this;
            LeftHandWeapon.mAttackAgentInnerID = _mLeftHandWeaponID;
            LeftHandWeapon.mStaticCharacterAttackAgentUniqueID = ++mUniqueAttackAgentID;
            LeftHandWeapon.mSkillExecModuleAgentRef = SkillExecModule;
        }

        if (LeftHandWeapon != null)
        {
            SetWeaponCamp(LeftHandWeapon.gameObject);
        }

        if (_weaponObject.transform.childCount > 0)
        {
            for (int k = 0; k < _weaponObject.transform.childCount; ++k)
            {
                Transform tran = _weaponObject.transform.GetChild(k);
                if (tran.gameObject.name == mShootPositionAgentObjectName)
                {
                    LeftHandWeaponhootPosition = tran;
                    break;
                }
            }
        }

        if (LocalPlayer)
        {
            LocalPlayerWeaponMaterialAgent localPlayerMaterialAgent = _weaponObject.GetComponent<LocalPlayerWeaponMaterialAgent>();
            if (localPlayerMaterialAgent == null)
            {
                localPlayerMaterialAgent = _weaponObject.AddComponent<LocalPlayerWeaponMaterialAgent>();
                localPlayerMaterialAgent.Init();
            }

            localPlayerMaterialAgent.BindSpecialMaterial();
        }
    }

    /// <summary>
    /// Reverses the load. It unbinds the local-player material, deactivates the object and detaches
    /// it from the hand, then hands it to CharacterWeaponManager.Discard and clears both
    /// references.
    /// </summary>
    public override void UnloadRightHandWeapon()
    {
        if (RightHandWeapon != null)
        {
            if (LocalPlayer)
            {
                LocalPlayerWeaponMaterialAgent localPlayerMaterialAgent = RightHandWeapon.GetComponent<LocalPlayerWeaponMaterialAgent>();
                if (localPlayerMaterialAgent != null)
                {
                    localPlayerMaterialAgent.UnbindSpecialMaterial();
                }
            }

            // The object is detached from the hand before Discard, so the pooled weapon is not
            // left as a child of this character.
            if (RightHandWeapon.gameObject.activeSelf)
            {
                RightHandWeapon.gameObject.SetActive(false);
            }

            // 解除父节点绑定
            RightHandWeapon.gameObject.transform.parent = null;

            // 对象送入回收队列
            CharacterWeaponManager.Instance.Discard(RightHandWeapon.gameObject);

            RightHandWeaponShootPosition = null;

            RightHandWeapon = null;
        }
    }

    /// <summary>
    /// Left-hand counterpart of UnloadRightHandWeapon; does nothing when the hand is empty.
    /// </summary>
    public override void UnloadLeftHandWeapon()
    {
        if (LeftHandWeapon != null)
        {
            if (LocalPlayer)
            {
                LocalPlayerWeaponMaterialAgent localPlayerMaterialAgent = LeftHandWeapon.GetComponent<LocalPlayerWeaponMaterialAgent>();
                if (localPlayerMaterialAgent != null)
                {
                    localPlayerMaterialAgent.UnbindSpecialMaterial();
                }
            }

            if (LeftHandWeapon.gameObject.activeSelf)
            {
                LeftHandWeapon.gameObject.SetActive(false);
            }

            // 解除父节点绑定
            LeftHandWeapon.gameObject.transform.parent = null;

            // 对象送入回收队列
            CharacterWeaponManager.Instance.Discard(LeftHandWeapon.gameObject);

            LeftHandWeaponhootPosition = null;

            LeftHandWeapon = null;
        }
    }

    /// <summary>
    /// Opens the hit window of a melee skill for each active weapon. It records the skill context
    /// and the current global attack-object ID, then enables the AttackAgent and its collider.
    /// Weapons that are hidden or deactivated are skipped.
    /// </summary>
    public override void EnableMeleeWeaponAttackObject(int _skillUniqueID,ulong _specialID,bool _enableHitSpcialID)
    {
        if (RightHandWeapon != null && RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.mBundingGlobalSkillControllerContextUniqueID = _skillUniqueID;
            RightHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;
            // A hit-special target is set only when requested and when the ID is not
            // cCharacterManager.ErrorUniqueCharacterID.
            if (_enableHitSpcialID && _specialID != cCharacterManager.ErrorUniqueCharacterID)
            {
                RightHandWeapon.SetHitSpecialID(_specialID);
            }
            if (!RightHandWeapon.enabled)
            {
                RightHandWeapon.enabled = true;
            }
            if (RightHandWeapon.collider != null && !RightHandWeapon.collider.enabled)
            {
                RightHandWeapon.collider.enabled = true;
            }
        }

        if (LeftHandWeapon != null && LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.mBundingGlobalSkillControllerContextUniqueID = _skillUniqueID;
            LeftHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;
            if (_enableHitSpcialID && _specialID != cCharacterManager.ErrorUniqueCharacterID)
            {
                LeftHandWeapon.SetHitSpecialID(_specialID);
            }
            if (!LeftHandWeapon.enabled)
            {
                LeftHandWeapon.enabled = true;
            }
            if (LeftHandWeapon.collider != null && !LeftHandWeapon.collider.enabled)
            {
                LeftHandWeapon.collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Closes the hit window: the skill context goes back to int.MinValue, the attack-object ID to
    /// the error value, and the agent and collider are disabled. As in the enable method, inactive
    /// weapon objects are skipped.
    /// </summary>
    public override void DisableMeleeWeaponAttackObject()
    {
        if (RightHandWeapon != null && RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
            RightHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
            if (RightHandWeapon.enabled)
            {
                RightHandWeapon.enabled = false;
            }
            if (RightHandWeapon.collider != null && RightHandWeapon.collider.enabled)
            {
                RightHandWeapon.collider.enabled = false;
            }
        }

        if (LeftHandWeapon != null && LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
            LeftHandWeapon.mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
            if (LeftHandWeapon.enabled)
            {
                LeftHandWeapon.enabled = false;
            }
            if (LeftHandWeapon.collider != null && LeftHandWeapon.collider.enabled)
            {
                LeftHandWeapon.collider.enabled = false;
            }
        }
    }

    /// <summary>
    /// Uses the right weapon's shoot point if there is one, otherwise the left weapon's, otherwise
    /// the character root, so the result is never null while the root exists. The index argument
    /// does not change the choice.
    /// </summary>
    public override Transform GetSkillShootPosition(int _weaponIndex = 0)
    {
        Transform shootPos = null;

        if (RightHandWeaponShootPosition != null)
        {
            shootPos = RightHandWeaponShootPosition;
        }

        if (LeftHandWeaponhootPosition != null && shootPos == null)
        {
            shootPos = LeftHandWeaponhootPosition;
        }

        if (shootPos == null)
        {
            shootPos = mCharacterRootGameObjectRef.transform;
        }

        return shootPos;
    }

    /// <summary>
    /// Makes the weapon visible but keeps the AttackAgent and collider disabled; hits only start
    /// through EnableMeleeWeaponAttackObject.
    /// </summary>
    public override void ActivedRightHandWeapon()
    {
        if (RightHandWeapon == null)
        {
            return;
        }

        if (!RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.gameObject.SetActive(true);
        }

        

        // Any hit window that was open when the weapon was last deactivated is closed here.
        if (RightHandWeapon.collider != null && RightHandWeapon.collider.enabled)
        {
            RightHandWeapon.collider.enabled = false;
        }

        if (RightHandWeapon.enabled)
        {
            RightHandWeapon.enabled = false;
        }

        mRightHandWeaponActived = true;
    }

    /// <summary>
    /// Left-hand counterpart of ActivedRightHandWeapon; does nothing when no weapon is loaded.
    /// </summary>
    public override void ActivedLeftHandWeapon()
    {
        if (LeftHandWeapon == null)
        {
            return;
        }

        if (!LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.gameObject.SetActive(true);
        }

        if (LeftHandWeapon.collider != null && LeftHandWeapon.collider.enabled)
        {
            LeftHandWeapon.collider.enabled = false;
        }

        if (LeftHandWeapon.enabled)
        {
            LeftHandWeapon.enabled = false;
        }

        mLeftHandWeaponActived = true;
    }

    /// <summary>
    /// Hides the weapon and disables hits, clearing the actived flag; the weapon stays loaded and
    /// attached.
    /// </summary>
    public override void DeactivedRightHandWeapon()
    {
        if (RightHandWeapon == null)
        {
            return;
        }

        if (RightHandWeapon.gameObject.activeSelf)
        {
            RightHandWeapon.gameObject.SetActive(false);
        }

        if (RightHandWeapon.collider != null && RightHandWeapon.collider.enabled)
        {
            RightHandWeapon.collider.enabled = false;
        }

        if (RightHandWeapon.enabled)
        {
            RightHandWeapon.enabled = false;
        }

        mRightHandWeaponActived = false;
    }

    public override void DeactivedLeftHandWeapon()
    {
        if (LeftHandWeapon == null)
        {
            return;
        }

        if (LeftHandWeapon.gameObject.activeSelf)
        {
            LeftHandWeapon.gameObject.SetActive(false);
        }

        if (LeftHandWeapon.collider != null && LeftHandWeapon.collider.enabled)
        {
            LeftHandWeapon.collider.enabled = false;
        }

        if (LeftHandWeapon.enabled)
        {
            LeftHandWeapon.enabled = false;
        }

        mLeftHandWeaponActived = false;
    }

    /// <summary>
    /// If ConfigDataDescRef is null, both dummies keep their previous values.
    /// </summary>
    private void GetHandWeaponDummyObject(GameObject _node)
    {
        if (ConfigDataDescRef != null)
        {
            RightHandWeaponLinkDummy = ConfigDataDescRef.Hand_R;
            LeftHandWeaponLinkDummy = ConfigDataDescRef.Hand_L;
        }
    }

    /// <summary>
    /// Weapon visibility follows the character's: activating or showing restores weapons hidden
    /// earlier, and deactivating or hiding puts them away.
    /// </summary>
    public override void ProcessActived()
    {
        base.ProcessActived();
        ShowWeapon();
    }

    public override void ProcessDeactived()
    {
        base.ProcessDeactived();
        HiddenWeapon();
    }

    public override void ProcessHidden()
    {
        base.ProcessHidden();
        HiddenWeapon();
    }

    public override void ProcessShow()
    {
        base.ProcessShow();
        ShowWeapon();
    }

    /// <summary>
    /// Only weapons currently actived are deactivated and marked hidden. Because deactivation
    /// clears the actived flag, a second call leaves the hidden marks unchanged.
    /// </summary>
    protected void HiddenWeapon()
    {
        if (mRightHandWeaponActived)
        {
            DeactivedRightHandWeapon();
            mRightHandWeaponHidden = true;
 
        }
        if (mLeftHandWeaponActived)
        {
            DeactivedLeftHandWeapon();
            mLeftHandWeaponHidden = true;
  
        }
    }

    /// <summary>
    /// Reactivates only the hands marked hidden. For example, if the right weapon was active and
    /// the left was not when the character was hidden, showing it brings back only the right
    /// weapon.
    /// </summary>
    protected void ShowWeapon()
    {
        if (mRightHandWeaponHidden)
        {
            ActivedRightHandWeapon();
            mRightHandWeaponHidden = false;
        }
        if (mLeftHandWeaponHidden)
        {
            ActivedLeftHandWeapon();
            mLeftHandWeaponHidden = false;
        }
    }

    /// <summary>
    /// Gives the weapon the attack tag and layer that belong to the character's current camp.
    /// </summary>
    private void SetWeaponCamp(GameObject _weapon)
    {
        _SetCharacterAttackObjectTagAndLayer(Camp, _weapon);
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_Player;
        }
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_PLAYER;
        }
    }

    /// <summary>
    /// Set by the Actived and Deactived methods. HiddenWeapon reads them to decide which hands to
    /// put away.
    /// </summary>
    protected bool mRightHandWeaponActived;
    protected bool mLeftHandWeaponActived;
    /// <summary>
    /// Records which hands were put away by HiddenWeapon, so that ShowWeapon restores only those.
    /// </summary>
    private bool mRightHandWeaponHidden;
    private bool mLeftHandWeaponHidden;
}
