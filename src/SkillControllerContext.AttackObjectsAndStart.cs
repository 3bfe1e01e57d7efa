/*
 * Runtime side of a skill instance: the tool methods its state machine calls to spawn, aim, shape
 * and retire pooled attack objects, and the cast lifecycle from initialisation to stop. The
 * expected order is InitObject, then LoadSkillControllerContextToCharacter, then target setup,
 * then Start, then Fired. InitObject takes config and a pooled primary controller and backs up its
 * initial data. Start restores that data, fills the state machine's parameters and arms the
 * auto-stop timer. Fired runs the chant and leading timers one after the other. mSkillIsRunning
 * gates every tool method, mUsedTimerIDList and the timer-event fields are released together by
 * DiscardAllTimer, and mDynamicAttackObjectDict holds attack objects this context still owns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能作用树上下文。
/// 该类用于保存技能作用时技能状态上下文信息。当技能作用的目标树上的目标执行命 
/// 令时，会通知该类，并由该类传递给技能表达树，使得技能表达。
/// 技能控制上下文会感应攻击者的一切命令操作以及环境事件，因此会有丰富的状态和事 
/// 件接口。由GUILoader导出至状态机处理。
/// </summary>

public partial class SkillControllerContext : iManagedObjectInterface
{
	#region SkillToolsFunctionSet
	/// <summary>
	/// Launches an attack object from the attacker's shoot point 0 toward _targetPos. It returns
	/// silently if the skill is not running, the object is null, the speed is exactly 0, or the
	/// object has no DynamicAttackObjectController. A negative speed passes the check.
	/// </summary>
	public void DirectFlyAttackObjectFromShootDummyObjectToTarget(GameObject _object,float _FlySpeed, Vector3 _targetPos)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}

		if(_FlySpeed == 0)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		
		// The mover is added on demand, so an object taken from the pool without one can still be
		// launched.
		ObjectAutoMoveFroward _moveScript = _object.GetComponent<ObjectAutoMoveFroward>();
		if(_moveScript == null)
		{
			_moveScript = _object.AddComponent<ObjectAutoMoveFroward>();
		}
		Transform _shootTrans = mAttackerRef.GetSkillShootPosition(0);
		// Position is set before LookAt so the facing is computed from the shoot point. In the
		// other order the object would aim from wherever it was left.
		_object.transform.position = _shootTrans.position;
		_object.transform.LookAt(_targetPos);
		// The object is activated before StartAction, because pooled objects can arrive inactive.
		if(!_object.activeSelf)
		{
			_object.SetActive(true);
		}
		_moveScript.StartAction(_FlySpeed);
	}

    /// <summary>
    /// Same launch as the previous method but with a selectable origin. With isInRoot true (the
    /// default) it starts at the attacker's root and _shootPos is ignored. With isInRoot false it
    /// starts at _shootPos.
    /// </summary>
    public void DirectFlyAttackObjectFromShootDummyObjectFromPositionToTarget(GameObject _object, float _FlySpeed, Vector3 _shootPos, Vector3 _targetPos, bool isInRoot = true)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (_object == null)
        {
            return;
        }

        if (_FlySpeed == 0)
        {
            return;
        }

        DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
        if (_dynamicAttackObj == null)
        {
            return;
        }

        ObjectAutoMoveFroward _moveScript = _object.GetComponent<ObjectAutoMoveFroward>();
        if (_moveScript == null)
        {
            _moveScript = _object.AddComponent<ObjectAutoMoveFroward>();
        }
        if (isInRoot)
        {
            _object.transform.position = Attacker.Root.transform.position;
        }
        else
        {
            _object.transform.position = _shootPos;
        }
        _object.transform.LookAt(_targetPos);
        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        _moveScript.StartAction(_FlySpeed);
    }

    /// <summary>
    /// Takes an attack object from the pool and binds it to this context's ID and the attacker's
    /// ID. It sets the tag and layer for the attacker's own camp and registers it under its global
    /// unique ID. It returns null if the skill is not running or the pool yields nothing.
    /// </summary>
    public GameObject CreateDynamicAttackObject(string AttackObjectPrefabName)
	{
		if(!mSkillIsRunning)
		{
			return null;
		}

		DynamicAttackObjectController _dynamicAttackObj = DynamicSkillAttackObjectManager.Instance.GetObject(AttackObjectPrefabName);
		if(_dynamicAttackObj == null)
		{
			return null;
		}
		// The binding ID and owner ID are what DeleteDynamicAttackObject later clears to detach
		// the object from this context.
		_dynamicAttackObj.mBundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
		_dynamicAttackObj.mOwnerID = mAttackerID; 
		
		iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(mCamp,_dynamicAttackObj.gameObject);
		// Dictionary.Add throws if the same unique ID is already registered. Registration is what
		// lets SetDynamicAttackObjectMaxAliveTime act on the object later.
		mDynamicAttackObjectDict.Add(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID,_dynamicAttackObj);
		return _dynamicAttackObj.gameObject;
	}

    /// <summary>
    /// Like CreateDynamicAttackObject, but it gives the object the opposite camp's tag and layer.
    /// </summary>
    public GameObject CreateFriendDynamicAttackObject(string AttackObjectPrefabName)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        DynamicAttackObjectController _dynamicAttackObj = DynamicSkillAttackObjectManager.Instance.GetObject(AttackObjectPrefabName);
        if (_dynamicAttackObj == null)
        {
            return null;
        }
        _dynamicAttackObj.mBundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
        _dynamicAttackObj.mOwnerID = mAttackerID;
        // Camp_Friend and Camp_GuardFrend map to Camp_Enemy, and Camp_Enemy maps to Camp_Friend.
        // For any other camp no tag or layer call is made, so the object keeps whatever the pool
        // gave it.
        if (mCamp == CharacterCamp.Camp_Friend || mCamp == CharacterCamp.Camp_GuardFrend)
        {
            iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(CharacterCamp.Camp_Enemy, _dynamicAttackObj.gameObject);
        }
        else if (mCamp == CharacterCamp.Camp_Enemy)
        {
            iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(CharacterCamp.Camp_Friend, _dynamicAttackObj.gameObject);
        }
        mDynamicAttackObjectDict.Add(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID, _dynamicAttackObj);
        return _dynamicAttackObj.gameObject;
    }

    /// <summary>
    /// Limits the attack object's hits to one character named by its string ID.
    /// </summary>
    public void SetDynamicAttackObjectHitSpecialCharacter(GameObject _object, string _targetIDStr)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (_object == null)
        {
            return;
        }

        DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
        if (_dynamicAttackObj == null)
        {
            return;
        }

        // The string ID is resolved through the character manager. If it resolves to the error ID,
        // the object is left unchanged.
        ulong _targetUlongID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (_targetUlongID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        _dynamicAttackObj.SetHitSpecialID(_targetUlongID);
    }

	/// <summary>
	/// Hands alive time and delta to the object's own collider auto-process. The guards match the
	/// other tool methods.
	/// </summary>
	public void SetDynamicAttackObjectColliderAutoProcess(GameObject _object,float _aliveTime , float _delta )
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		_dynamicAttackObj.StartColliderAutoProcess( _aliveTime ,  _delta );
	}
	
	/// <summary>
	/// Starts the object's collider auto shut-down after _aliveTime, with the same guards.
	/// </summary>
	public void SetDynamicAttackObjectColliderAutoShutDown(GameObject _object,float _aliveTime)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		_dynamicAttackObj.StartColliderAutoShutDown( _aliveTime);
	}
	
	/// <summary>
	/// Forwards X and Z growth speeds to the object's root-scale process.
	/// </summary>
	public void SetDynamicAttackObjectRootScaleAutoProcess(GameObject _object,float _speedX,float _speedZ)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		_dynamicAttackObj.StartRootScaleAutoProcess( _speedX,_speedZ);
	}

	/// <summary>
	/// Forwards a target radius to the object's sphere-scale process.
	/// </summary>
	public void SetDynamicAttackObjectSphereScaleAutoProcess(GameObject _object,float _radius)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		_dynamicAttackObj.StartSphereScaleAutoProcess(_radius);
	}
	
	/// <summary>
	/// Forwards box extents on three axes to the object's box-scale process.
	/// </summary>
	public void SetDynamicAttackObjectBoxScaleAutoProcess(GameObject _object,float _boxX,float _boxY,float _boxZ)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		_dynamicAttackObj.StartBoxScaleAutoProcess(_boxX,_boxY,_boxZ);
	}
	
	/// <summary>
	/// Forwards radius and height to the object's capsule-scale process.
	/// </summary>
	public void SetDynamicAttackObjectCapsuleScaleAutoProcess(GameObject _object,float _radius,float _height)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		_dynamicAttackObj.StartCapsuleScaleAutoProcess(_radius,_height);
	}
	
	/// <summary>
	/// Hands an object's lifetime over to its own timer.
	/// </summary>
	public void SetDynamicAttackObjectMaxAliveTime(GameObject _object,float MaxAliveTime,bool keepAlive)
	{
		if(!mSkillIsRunning)
		{
			return;
		}

		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		// Acts only on objects still registered with this context. For an unregistered or already
		// released object nothing happens, and even MaxAliveTime is not applied.
		if(mDynamicAttackObjectDict.ContainsKey(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID))
		{
			// Removal means this context stops tracking the object, and its lifetime is now
			// governed by SetMaxAliveTime.
			mDynamicAttackObjectDict.Remove(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID);
			uint keyID = _dynamicAttackObj.SetMaxAliveTime(MaxAliveTime);
		    // When keepAlive is false, the key returned by SetMaxAliveTime is queued in
		    // AutoDestoryDiscardEffectWithSkillObjectList. When it is true, the key is dropped.
		    if(!keepAlive)
		    {
			    AutoDestoryDiscardEffectWithSkillObjectList.Add(keyID);
		    }
		}
	}
	
	/// <summary>
	/// Makes the object destroy itself AutoDestoryDelayTime after it hits. Unlike the
	/// max-alive-time method, this is applied whether or not the object is still registered here.
	/// </summary>
	public void SetDynamicAttackObjectAutoDestoryWithHited(GameObject _object,float AutoDestoryDelayTime)
	{
		if(!mSkillIsRunning)
		{
			return;
		}
		if(_object == null)
		{
			return;
		}
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj == null)
		{
			return;
		}
		if(mDynamicAttackObjectDict.ContainsKey(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID))
		{
			mDynamicAttackObjectDict.Remove(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID);
		}
		_dynamicAttackObj.SetAutoDestoryWithHited(AutoDestoryDelayTime);
	}
	
	/// <summary>
	/// Retires an attack object. Its layer is set to dead before the component lookup, so even an
	/// object without a DynamicAttackObjectController is marked dead.
	/// </summary>
	public void DeleteDynamicAttackObject(GameObject _object,float DelayTime = 0.0f)
	{
        if (!mSkillIsRunning)
        {
            return;
        }

		if(_object == null)
		{
			return;
		}
		UnityLayerAndTags.SetToDead(_object);
		
		DynamicAttackObjectController _dynamicAttackObj = _object.GetComponent<DynamicAttackObjectController>();
		if(_dynamicAttackObj != null)
		{
			// The owner is cleared to the error character ID and the binding to int.MinValue, so
			// the object no longer points back to this attacker or context.
			_dynamicAttackObj.mOwnerID = cCharacterManager.ErrorUniqueCharacterID;
			_dynamicAttackObj.mBundingGlobalSkillControllerContextUniqueID = int.MinValue; 
			if(mDynamicAttackObjectDict.ContainsKey(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID))
			{
				mDynamicAttackObjectDict.Remove(_dynamicAttackObj.mDynamicGlobalAttackObjectUniqueID);
			}
			// A DelayTime above 0 schedules a delayed destroy. Zero or a negative value, including
			// the default, discards the object at once.
			if(DelayTime>0.0f)
			{
				_dynamicAttackObj.SetDestoryTimeDelay(DelayTime);
			}
			else
			{
				_dynamicAttackObj.Discard(false);
			}
		}
	}
	#endregion
	
	
	#region NormalSkillMethodSet
	/// <summary>
	/// Sets up a pooled context. With no cloneRef it reads config by skillID and returns early if
	/// none exists. With a clone it copies the template IDs, config and prefab name from it.
	/// </summary>
	public override void InitObject(string skillID,iManagedObjectInterface cloneRef )
	{
		if(cloneRef == null)
		{
			mSkillControllerContextConfigDataRef = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(skillID);
			if(mSkillControllerContextConfigDataRef == null)
			{
				return;
			}
			mSkillTemplateIDString = skillID;
			mSkillTemplateID = mSkillControllerContextConfigDataRef.SkillTemplateID;
			mSkillPrimaryControllerPrefabName = mSkillControllerContextConfigDataRef.SkillPrimaryControllerName;
		}
		else
		{
			SkillControllerContext _cloneRef = cloneRef as SkillControllerContext;
			mSkillTemplateID = _cloneRef.mSkillTemplateID;
			mSkillTemplateIDString = _cloneRef.mSkillTemplateIDString;
			mSkillControllerContextConfigDataRef = _cloneRef.mSkillControllerContextConfigDataRef;
			mSkillPrimaryControllerPrefabName = _cloneRef.mSkillPrimaryControllerPrefabName;
		}

		// On this and the later early returns, base.InitObject and the look-back registration are
		// skipped, and SkillPrimaryController may stay null. Start and Fired check for that null.
		if(mSkillPrimaryControllerPrefabName == string.Empty)
		{
			return;
		}

		SkillPrimaryController = GameObjectPoolManager.Instance.GetObject(mSkillPrimaryControllerPrefabName,SkillPrimaryControllerResType);

	    if (SkillPrimaryController == null)
	    {
	        return;
	    }

        // The agent component is added if missing, so any pooled prefab can bind back to a
        // context.
        var bindContextActionInterfaceAgent = SkillPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
        if (bindContextActionInterfaceAgent == null)
        {
            SkillPrimaryController.AddComponent<BindContextActionInterfaceAgent>();
        }
		SkillPrimaryController.transform.parent = SkillControllerContextManager.mSkillControllerContextManagerHelperRef.transform;
		// Order matters here. The state machine, inner links and user data are set up first, so
		// BackupSkillPrimaryControllerInitData captures their initial state, which Start restores
		// on every cast.
		GetSkillControllerFsm();
		InitComponentInnerLink();
		InitUserDefineData();
		BackupSkillPrimaryControllerInitData();
		base.InitObject(skillID,cloneRef);
		SkillControllerContextManager.Instance.AddInLookBackDict(this);
		// The prefab stays inactive until Start activates it.
		SkillPrimaryController.SetActive(false);
	}
	
	/// <summary>
	/// Binds this context to a caster and resets the per-cast state. A null character is ignored
	/// and leaves every previous binding in place.
	/// </summary>
	public void LoadSkillControllerContextToCharacter(iCharacterControllerBaseInterface _character)
	{
		if(_character == null)
		{
			return;
		}
		// Start and Fired dereference mAttackerRef, so this must run before them.
		mAttackerRef = _character;
		mAttackerID = _character.ID;
		mSkillExecModuleAgentRef = _character.SkillExecModule;
		mCharacterCommandInterfaceAgentRef = _character.CommandInterfaceAgent;
		mCharacterHitedReceiverAgentRef = _character.HitedReceiverAgent;
		mEvniDataSupportSyncModuleAgentRef = _character.EvniDataSupportSyncModule;
		mCamp = _character.Camp;
		
		mPauseCharacter = false;
        mIsEnableWeaponAttackObject = false;
        IsAutoPlayGhostEffect = false;
		mIsSetSpeedFactor = false;
		mIsActivedWeaponFlag = false;
		mCheckPointIndex = 0;
		
		// The target is reset to the error ID and an empty string. A SetSkillTarget call made
		// before this one is therefore lost.
		mSkillTargetCharacterID = cCharacterManager.ErrorUniqueCharacterID;
		mSkillTargetCharacterIDStr = string.Empty;
		mParentSkillUniqueID = 0;
		mIsSwicthOffWeapon = false;
		mLastAttackedTargetHP = 1000;
        CameraActionIsPlay = false;
		mManualLockedTargetID = cCharacterManager.ErrorUniqueCharacterID;
	    if (HitedTargetDict.Count > 0)
	    {
	        HitedTargetDict.Clear();
	    }

		mSkillIsFirstPlayActionFlag = true;// 角色加载该技能上下文设置第一次播放动作标志
		mIsHasAttackerControl = false;
		
		DisableManualCommandFlag = false;
		mDisableManualCommandFlag = false;
	}
    /// <summary>
    /// Reads the control flag, which Load clears and Fired sets from _AttackerControl. Between
    /// Start and Fired it reads false.
    /// </summary>
    public bool AttackerControl
    {
        get { return mIsHasAttackerControl; }
    }

	/// <summary>
	/// Starts a cast. It needs LoadSkillControllerContextToCharacter first, and any SetSkillTarget
	/// calls first, because target values are copied into the state machine here.
	/// </summary>
	public void Start(bool _hasAttackerControl = true)
	{
		if(SkillPrimaryController == null) 
		{
			return;
		}
		
		// Restores the prefab's backed-up state so leftovers from a previous cast on this pooled
		// instance are discarded.
		ResetBackupDataToSkillPrimaryController();
		SkillControllerContextManager.Instance.AddInInstanceDict(this);
		_AttackerControl = _hasAttackerControl;
		
		SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Attacker_Root_GameObject ,mAttackerRef.mCharacterRootGameObjectRef);
	    SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Attacker_CharacterID_string, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(mAttackerID));
	    SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Attacker_Radius_float ,mAttackerRef.CharacterRadius);
		SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int ,UniqueID);
		SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Config_Skill_TemplateID_int ,mSkillControllerContextConfigDataRef.SkillTemplateID);
		SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_CharacterID_String ,mSkillTargetCharacterIDStr);
		SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_Position_Vec3 ,mSkillTargetPosition);
		SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_GroundPosition_Vec3,mSkillTargetGroundPosition);

        // In new-guide mode no auto-stop timer is armed. The skill then ends only through
        // SkillRequestStop, StopSkill or another caller of SkillStopTimeout.
        if (!LevelMainLogicModule.mNewGuidMode)
        {
            RegisterSkillAutoStopTimeDelay(SkillAliveTime);
        }

	    if (!SkillPrimaryController.activeSelf)
	    {
	        SkillPrimaryController.SetActive(true);
	    }
        // The running flag is raised only after the prefab is active. Every tool method in this
        // file returns early before this point.
        mSkillIsRunning = true;
		// 出生动作控制表现层
	    if (mSkillControllerContextConfigDataRef.IsBornSkill)
	    {
	        mAttackerRef.BornState = true;
	        GameBattleEntity attacker = GameEntityManager.Get(mAttackerID);
	        if (attacker != null)
	        {
                attacker.StartBornSpell();
	        }
	        if (UIBattleWndDAL.Instance.IsBoss(mAttackerID))
	        {
	            UIBattleWndDAL.Instance.StartBossAppear();
	        }
	    }

	    // Notifies the game unit with the template ID and context ID, both cast to uint.
	    GameUnit.CastSpell(mAttackerID, (uint) mSkillTemplateID, (uint) mUniqueSkillControllerContextID);

        // 给角色层一份技能开始的通知
        mAttackerRef.SkillIsExecuted(mSkillTemplateID);
        
	    // Born and sprint skills skip the exported skill-exec event.
	    if (!IsBornSkill && !IsSprintSkill)
	    {
            mAttackerRef.ExportSkillExecEvent(mSkillTemplateID);
	    }
    }
	
	/// <summary>
	/// Sets the target from a string ID. The target is cleared to the error ID and error string
	/// first, so null, empty or the error string all leave it cleared.
	/// </summary>
	public void SetSkillTarget(string targetCharacterID)
	{
		mSkillTargetCharacterID = cCharacterManager.ErrorUniqueCharacterID;
		mSkillTargetCharacterIDStr = cCharacterManager.ErrorUniqueCharacterIDStr;
		if(string.IsNullOrEmpty(targetCharacterID) || targetCharacterID == mSkillTargetCharacterIDStr)
		{
			return;
		}

		// Any other string is stored as given, alongside whatever ulong the manager resolves it
		// to.
		mSkillTargetCharacterID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(targetCharacterID);
		mSkillTargetCharacterIDStr = targetCharacterID;
	}

	/// <summary>
	/// Defers to the character manager's validity check on the current ulong target.
	/// </summary>
	public bool SkillTargetValid()
	{
		return cCharacterManager.SkillValidCharacter(mSkillTargetCharacterID);
	}

    /// <summary>
    /// 优先选取最近的敌人作为锁定目标
    /// </summary>
    public ulong GetTgtSelectID(int tgselectValue, ulong uselfID, int buffType = 0)
    {
        // Maps a selector code to a target query. Codes 0, 3, 4, 13, 17 and 18 return 0, meaning
        // no target. Codes not listed in the switch fall back to the nearest enemy.
        ulong targetID = 0;
        switch (tgselectValue)
        {
            case 0://黑栏
                targetID = 0;
                break;
            case 1://自动索敌
                targetID = GameWorld.Instance.GetNearestEnemy(uselfID);
                break;
            case 2://自己
                targetID = uselfID;
                break;
            case 3://查找技能附加目标（战士）
                targetID = 0;
                break;
            case 4://查找技能附加目标（法师）
                targetID = 0;
                break;
            case 5://查找技能附加目标 自己加血和NPC
                targetID = GameWorld.Instance.GetFriendByLostHPPercent(uselfID);
                break;

            case 6:
                targetID = GameWorld.Instance.GetFriendByLostHP(uselfID);
                break;
            case 7:
                targetID = GameWorld.Instance.GetEnemyByHP(uselfID);
                break;
            case 8://最大法力敌人
                targetID = GameWorld.Instance.GetMagicEnemyByMaxDamage(uselfID);
                break;
            case 9://带有指定buff的敌人
                targetID = GameWorld.Instance.GetEnemyByBuff(uselfID, buffType);
                break;
            case 10:
                //带有指定buff的队友
                targetID = GameWorld.Instance.GetFriendByBuff(uselfID, buffType);
                break;
            case 11:
                targetID = GameWorld.Instance.GetFriendByLostHPPercent2(uselfID);
                break;
            case 12:
                targetID = GameWorld.Instance.GetFriendByLostHP2(uselfID);
                break;
            case 13://自己选取攻击目标
                targetID = 0;
                break;
            case 14://血量不满的随机目标
                // Code 14 returns the caller itself only when its HP is below its maximum, and
                // otherwise returns 0. For example, HP 80 of 100 gives uselfID, and 100 of 100
                // gives 0.
                iCharacterControllerBaseInterface checkCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(uselfID);
                if (checkCharacter.Entity.HP < checkCharacter.Entity.GetHPMax())
                {
                    targetID = uselfID;
                }
                else
                {
                    targetID = 0;
                }
                break;

            case 15:
                targetID = GameWorld.Instance.GetFurthestEnemy(uselfID);
                break;
            case 16:
                targetID = GameWorld.Instance.GetEnemyByMinHP(uselfID);
                break;
            case 17:// 魔战反选技2
                targetID = 0;
                break;
            case 18:// 魔战反选技3
                targetID = 0;
                break;
            case 19:
                targetID = GameWorld.Instance.GetFriendByMaxHP(uselfID);
                break;
            case 20:
                targetID = GameWorld.Instance.GetNearestNPC(uselfID);
                break;

            default:
                targetID = GameWorld.Instance.GetNearestEnemy(uselfID);
                break;
        }

        // Only a non-zero result overwrites the state machine's target string, and 0 leaves the
        // previous value. mSkillTargetCharacterID is not changed here in either case.
        if (targetID != 0)
        {
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_CharacterID_String, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(targetID));
        }

        return targetID;
    }

    /// <summary>
    /// Sets the target from a ulong and derives the string form. No validation is done.
    /// </summary>
    public void SetSkillTarget(ulong targetCharacterID)
	{
		mSkillTargetCharacterID = targetCharacterID;
		mSkillTargetCharacterIDStr = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(targetCharacterID);
	}
	/// <summary>
	/// Stores the target point and a ground copy. The copy keeps x and z but takes y from the
	/// navigation ground height, so (10, 5, 3) becomes (10, h, 3), where h is the ground height
	/// there.
	/// </summary>
	public void SetSkillTarget(Vector3 TargetPosition )
	{
		mSkillTargetPosition = TargetPosition;
		mSkillTargetGroundPosition = TargetPosition;
		mSkillTargetGroundPosition.y = NavigationCommon.GetGroundHeight(TargetPosition.x, TargetPosition.z);
	}
	
    /// <summary>
    /// Begins execution after Start. It transfers control, starts target tracing for ordinary
    /// skills, and runs the chant then leading phases in sequence. For example, a 1.0 s chant and a
    /// 0.5 s leading end their leading phase about 1.5 s after firing.
    /// </summary>
    public void Fired()
    {
        if (SkillPrimaryController == null)
        {
            return;
        }

        // AttackerControl returns this value from here on.
        mIsHasAttackerControl = _AttackerControl; //将控制权交给技能

        if (mSkillControllerContextConfigDataRef.mEnableAntiPushBack)
        {
            mAttackerRef.PositionSyncAgent.StartSkillAntiPushProcess();
        }
        ChantProcessFlag = false;
        LeadingProcessFlag = false;
        // Born and sprint skills never trace a target. Others trace mSkillTargetCharacterID, so
        // the target must already be set.
        if (IsBornSkill || IsSprintSkill)
        {
            TraceSkillTargetProcessFlag = false;
        }
        else
        {
            mAttackerRef.StartTraceTarget(mSkillTargetCharacterID);
            TraceSkillTargetProcessFlag = true;
        }

        // 咏唱处理
        if (SkillChantTime > 0)
        {
            RegisterSkillAutoChantTimeDelay(SkillChantTime);
        }
        else
        {
            // With no chant, chant end is reported at once and the leading timer starts now.
            // Otherwise the leading timer is armed by the chant handler.
            ChantProcessFlag = false;
            mAttackerRef.SkillChantIsEnd(mSkillTemplateID);
            // 前摇
            if (SkillLeadingTime > 0)
            {
                RegisterSkillAutoLeadingTimeDelay(SkillLeadingTime);
            }
        }

        // The attacker's current position is sent before the state machine receives the fired
        // event.
        GameUnit.REQ_UpdatePos(mAttackerID, MathConvert.Convert(mAttackerRef.mCharacterRootGameObjectRef.transform.position));

        if (mIsHasAttackerControl)
        {
            // 自动播放动作
            mAttackerRef.AnimationModuleAgent.SkillRegisterCharacterAnimationControl(mUniqueSkillControllerContextID);
        }

        // Fired is sent before ActionCheck, so the state machine sees the skill as fired when it
        // checks actions.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Fired);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillEvent_ActionCheck);
    }
	
	/// <summary>
	/// A lifetime of 0 or less is replaced by mDefaultSkillAliveTime. The timer ID is tracked so
	/// DiscardAllTimer can cancel it.
	/// </summary>
	private void RegisterSkillAutoStopTimeDelay(float _skillLifeTime)
	{
	    _skillLifeTime = _skillLifeTime <= 0 ? mDefaultSkillAliveTime : _skillLifeTime;

        _AutoFinishedEvent = TimerEventCreater.Timer<TimerEventObject>();
		mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(SkillAutoStopTimerEventHandler, _AutoFinishedEvent, _skillLifeTime, false));
	}
	
	/// <summary>
	/// Non-positive times are ignored. ChantProcessFlag is raised so ChantLeadingEndEventOnExit can
	/// send the matching end event if the chant is cut short.
	/// </summary>
	private void RegisterSkillAutoChantTimeDelay(float _chantTime)
	{
        if (_chantTime <= 0.0f)
        {
            return;
        }
		// 咏唱
		_SkillChantEvent = TimerEventCreater.Timer<TimerEventObject>();
        ChantProcessFlag = true;
		mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(SkillAutoChantTimerEventHandler,_SkillChantEvent,_chantTime,false));
		
		// 咏唱开始
		if(Config.mSendChantEvent)
		{
			mAttackerRef.SkillEvent_ChantStart(mSkillTemplateID);

            ChatCDManager.Instance.ExecSuccess(mAttackerID, _chantTime);
		}
	}
	
	/// <summary>
	/// Mirrors the chant registration for the leading phase, using LeadingProcessFlag and the
	/// leading start event.
	/// </summary>
	private void RegisterSkillAutoLeadingTimeDelay(float _leadingTime)
	{
        if (_leadingTime <=  0.0f)
        {
            return;
        }
		// 前摇
		_SkillLeadingEvent = TimerEventCreater.Timer<TimerEventObject>();
        LeadingProcessFlag = true;
		mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(SkillAutoLeadingTimerEventHandler,_SkillLeadingEvent,_leadingTime,false));
		
		// 前摇开始
		if(Config.mSendLeadingEvent)
		{
			mAttackerRef.SkillEvent_LeadingStart(mSkillTemplateID);
		}
	}
	
	/// <summary>
	/// The auto-stop timer has fired. Attack-target checking and mesh renderers are restored, and
	/// the event's ID is dropped from the tracked list before the shared timeout teardown runs.
	/// </summary>
	private void SkillAutoStopTimerEventHandler(float time,TimerEventObject _timerEvent)
	{
		// 恢复碰撞
		Attacker.SetCheckAttackTarget(true);
		cCharacterManager.Instance.ResetCharacterMeshRenderer(Attacker);
		// 删除事件源
		mUsedTimerIDList.Remove(_timerEvent.UniqueID);
		SkillStopTimeout();
	}
	
	/// <summary>
	/// Ends the chant. It clears the flag, stops target tracing, notifies the attacker and the
	/// state machine, then starts the leading phase if one is configured.
	/// </summary>
	private void SkillAutoChantTimerEventHandler(float time,TimerEventObject _timerEvent)
	{
        ChantProcessFlag = false;
		// 删除事件源
		mUsedTimerIDList.Remove(_timerEvent.UniqueID);
		// 停止追踪
		StopTraceSkillTarget();
		// 咏唱结束
		mAttackerRef.SkillChantIsEnd(mSkillTemplateID);
		SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillChantIsEnd);
		if(Config.mSendChantEvent)
		{
			mAttackerRef.SkillEvent_ChantEnd(mSkillTemplateID);
		}
		
		// 处理前摇
		if(SkillLeadingTime > 0)
		{
			RegisterSkillAutoLeadingTimeDelay(SkillLeadingTime);
		}
	}
	
	/// <summary>
	/// Ends the leading phase. It clears the flag so no duplicate end event is sent on exit, then
	/// notifies the state machine and, if configured, the attacker.
	/// </summary>
	private void SkillAutoLeadingTimerEventHandler(float time,TimerEventObject _timerEvent)
	{
        LeadingProcessFlag = false;
		// 删除事件源
		mUsedTimerIDList.Remove(_timerEvent.UniqueID);
		
		// 前摇结束
		SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillLeadingIsEnd);
		if(Config.mSendLeadingEvent)
		{
			mAttackerRef.SkillEvent_LeadingEnd(mSkillTemplateID);
		}
	}

    /// <summary>
    /// Sends end events only for phases still marked in progress, and only when the matching config
    /// switch is on. It clears each flag so the event is sent at most once.
    /// </summary>
    private void ChantLeadingEndEventOnExit()
    {
        if (Config.mSendChantEvent && ChantProcessFlag)
        {
            mAttackerRef.SkillEvent_ChantEnd(mSkillTemplateID);
            ChantProcessFlag = false;
        }

        if (Config.mSendLeadingEvent && LeadingProcessFlag)
        {
            mAttackerRef.SkillEvent_LeadingEnd(mSkillTemplateID);
            LeadingProcessFlag = false;
        }
    }
	
	/// <summary>
	/// Shared teardown when the lifetime expires. The running check makes a second call a no-op.
	/// </summary>
	private void SkillStopTimeout()
	{
		if(!mSkillIsRunning)
		{
			return;
		}
		// The finished event is sent before the running flag drops, and timers are discarded
		// before the context is unregistered from the exec module and the manager.
		SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Finished);
		mSkillIsRunning = false;
		DiscardAllTimer();
		if(mSkillExecModuleAgentRef != null)
		{
			mSkillExecModuleAgentRef.DiscardSkillControllerContextFromSkillInstance(this);
		}
		SkillControllerContextManager.Instance.DelFromInstanceDict(this);

        // For templates from 400000 to 500000 inclusive, the root objects of all living friendly
        // characters are reactivated.
        if ((SkillTemplate >= 400000) && (SkillTemplate <= 500000))
        {
            var allFriend = cCharacterManager.GetFriendCharacterDic();
            foreach (var item in allFriend)
            {
                if(!item.Value.IsDead)
                     item.Value.mCharacterRootGameObjectRef.SetActive(true);
            }
        }

        Stop();
	}
    
    /// <summary>
    /// Same teardown as the timeout, but Stop runs from a zero-delay timer instead of inline.
    /// </summary>
    public void SkillRequestStop()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Finished);
        mSkillIsRunning = false;
        DiscardAllTimer();
        if (mSkillExecModuleAgentRef != null)
        {
            mSkillExecModuleAgentRef.DiscardSkillControllerContextFromSkillInstance(this);
        }
        SkillControllerContextManager.Instance.DelFromInstanceDict(this);

        // 延时停止
        TimeDispatcher.Instance.Timer(SkillRequestStopCallbackHandler, null, 0, false);
    }

    private void SkillRequestStopCallbackHandler(float time, TimerEventObject _timerEvent)
    {
        Stop();
    }

	/// <summary>
	/// Immediate stop. Unlike the other two stop paths, it does not call
	/// DiscardSkillControllerContextFromSkillInstance on the exec module.
	/// </summary>
	public void StopSkill()
	{
		if(!mSkillIsRunning)
		{
			return;
		}
		SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_Finished);
		mSkillIsRunning = false;
		SkillControllerContextManager.Instance.DelFromInstanceDict(this);
		DiscardAllTimer();
		Stop();
	}

	/// <summary>
	/// Cancels every tracked timer ID, then releases the four timer event objects. Each is nulled,
	/// so a repeated call does nothing further.
	/// </summary>
	private void DiscardAllTimer()
	{
		if( mUsedTimerIDList.Count > 0)
		{
			for(int _tempIndex=0;_tempIndex<mUsedTimerIDList.Count;_tempIndex++)
			{
				TimeDispatcher.Instance.Discard(mUsedTimerIDList[_tempIndex]);
			}
		}
		mUsedTimerIDList.Clear();
		
		// 结束监控
		if(_AutoFinishedEvent != null)
		{
			TimerEventCreater.Discard<TimerEventObject>(_AutoFinishedEvent);
			_AutoFinishedEvent = null;
		}
		
		// 销毁咏唱监控计时器
		if(_SkillChantEvent != null)
		{
			TimerEventCreater.Discard<TimerEventObject>(_SkillChantEvent);
			_SkillChantEvent = null;
		}
		
		// 销毁前摇监控计时器
		if(_SkillLeadingEvent != null)
		{
			TimerEventCreater.Discard<TimerEventObject>(_SkillLeadingEvent);
			_SkillLeadingEvent = null;
		}
		
		// 销毁停顿行动监控计时器
		if(_PauseAnimationTimeEvent != null)
		{
			TimerEventCreater.Discard<TimerEventObject>(_PauseAnimationTimeEvent);
			_PauseAnimationTimeEvent = null;
		}
	}
	
	// 关闭预制件
	private void ShutdownMainController()
	{
	    // Stops the ghost effect if it was set to auto-play, then deactivates the prefab only if
	    // it is still active.
	    if (IsAutoPlayGhostEffect)
	    {
	        StopGhostEffect();
	    }

        if (SkillPrimaryController.activeSelf)
        {
            SkillPrimaryController.SetActive(false);
        }
    }
	#endregion
}
