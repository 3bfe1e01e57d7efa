/*
 * Turns a character controller into an armed unit: weapons from the character's config become
 * attack agents and shoot points grouped by weapon key, and the controller swaps, shows, hides and
 * arms them. InitObject collects the weapons, numbers their agents and finds the default weapon.
 * BindToCharacter then makes the default weapon active and turns every agent and collider off. The
 * active arrays are the state that the melee, shoot-position and show/hide methods read. Movement,
 * skill, facing and trace commands are handed on to CommandInterfaceAgent, SkillExecModule or
 * PositionSyncAgent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//角色体系的继承结构
//2. iCharacterController (主角,主怪,主NPC,主建筑) 角色持续控制类,定义所有角色控制的成员与函数,被移动控制(网络移动控制)类重定义;
//3. (主角,主怪,主NPC,主建筑)  =====> [iCharacterController_BasicNPC]角色继承重定义类[资源定义继承体系];

public class iCharacterController_BasicNPC : iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface
{
	/// <summary>
	/// Substring marker, not an exact name: GetDefaultWeapon picks any weapon key that contains it.
	/// </summary>
	public static readonly string mDefaultWeaponNameFlag = "Default";
	
	//角色静态攻击代理对象[武器也属于这个分支的代理]
	public Dictionary<string, List<AttackAgent>> mStaticAttackAgentDict = new Dictionary<string, List<AttackAgent>>();
	/// <summary>
	/// Filled with the same keys as mStaticAttackAgentDict, so a key found in one can be used as an
	/// index into the other.
	/// </summary>
	public Dictionary<string, List<Transform>> mWeaponShootPositionDict = new Dictionary<string, List<Transform>>();     //武器射击位置对象

	private string ActivedWeaponName = string.Empty;
	/// <summary>
	/// Copies of the active weapon's lists, made by ToArray. Null when the weapon has no agents or
	/// shoot points.
	/// </summary>
	private AttackAgent[] ActivedWeaponAttackAgents;
	private Transform[] ActivedWeaponShootPositions;

	private string DefaultWeaponName = string.Empty;
	/// <summary>
	/// Cached once in GetDefaultWeapon. RestoreDefaultWeapon and AssembleDefaultWeapon reuse these
	/// arrays as they are.
	/// </summary>
	private AttackAgent[] DefaultWeaponAttackAgents;
	private Transform[] DefaultWeaponShootPositions;

//当前激活武器[多武器支持,采用多激活机制]
	public override string ActivedWeapon
	{
		get
		{
			return ActivedWeaponName;
		}
	}

	//=================================================================================================
	//1 相机动画播放
	//=================================================================================================
	public override void PlayCameraMovie(string _key)
	{
		// Returns quietly on a missing dictionary, an empty key, an unknown key or a null
		// controller.
		if (CameraMoviesDict == null)
		{
			return;
		}

		if (string.IsNullOrEmpty(_key))
		{
			return;
		}

		if (CameraMoviesDict.ContainsKey(_key) == false)
		{
			return;
		}

		CharacterBindCameraController cameraController = CameraMoviesDict[_key];

		if (cameraController != null)
		{  
			cameraController.StartCameraMovie();
		}
	}

	public override void CameraMovieIsEnd()
	{

	}


	public override void StartTraceTarget(ulong _id)
	{
		SkillExecModule.StartTraceTarget(_id);
	}

	public override void StopTraceTarget()
	{
		SkillExecModule.StopTraceTarget();
	}

//////手动挡捕获与终结函数//////
	public override void StartManualCommand()
	{
		// Stops AI decisions while a manual command is in progress. StopManualCommand turns them
		// back on.
		if( AI != null)
		{
			AI.ExecAI = false;
		}
	}

	public override void StopManualCommand()
	{
		if( AI != null)
		{
			// Only a manual character gets a cool-down before the AI runs again. Its length
			// depends on whether auto-play is on.
			if (Manual == true)
			{
				AI.AICoolDown( ManualAutoPlayModuleManager.AutoPlay ? CharacterConfigDefine.ManualMoveAICoolDownTimeAutoMode : CharacterConfigDefine.ManualMoveAICoolDownTimeManualMode);
			}

			AI.ExecAI = true;
		}
	}


//绑定AI决策体到当前角色
	public override void BindLocalAI()
	{
		AI  = AIDecisionManager.Instance.BindAIContext(this, true);
	}

	public override void BindSkills()
	{
		SkillHandle = GameSkillSelect.Instance.BindSkills(ID, TemplateID, TableType);
	}




	//AI接口移动
	public override void Inner_MoveTo_Logic_AICommand(List<ViVector3> movePathVi, float speed = 1f)
	{
		// Expects at least one point: the last point becomes both SyncPosition and the path
		// target.
		mMovePath.Clear();

		if (movePathVi.Count == 1)
		{
			mMovePath.Add(MathConvert.Convert(movePathVi[0]));
		}
		else
		{
			for (int index = 0; index < movePathVi.Count; index++)
			{
				mMovePath.Add(MathConvert.Convert(movePathVi[index]));
			}
		}

		SyncPosition = mMovePath[mMovePath.Count - 1];
	
		CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], 0.05f, false);
	}

	//内部命令接口移动-----(主角移动接口)
	public override void Inner_MoveTo_Unity_ManualCommand(Vector3 TargetPos)
	{
		mMovePath.Clear();

		// Plans on the navigation mesh from the current root. Returns with no command when no path
		// is found.
		NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);

		if (mMovePath.Count == 0)
		{
			return;
		}

		Vector2 TargetPath;
		TargetPath.x = mMovePath[mMovePath.Count - 1].x;
		TargetPath.y = mMovePath[mMovePath.Count - 1].z;

		Vector2 RootPath;
		RootPath.x = RootPosition.x;
		RootPath.y = RootPosition.z;

		// Compares on the XZ plane only, so height is ignored. A root at (0,5,0) and an end at
		// (0.05,0,0.05) are about 0.07 apart, which is under 0.1, so no move is issued.
		if  (Vector2.Distance(RootPath, TargetPath) < 0.1f)
		{
			return;
		}
	
		CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1],0.05f,true);
	}

	public override void CalcSyncPositionPath()
	{
		// Same planning as the manual move, aimed at SyncPosition. There is no minimum-distance
		// check, and the last flag is false rather than true.
		mMovePath.Clear();
		
		NavigationCommon.CalcPath(RootPosition, SyncPosition, ref mMovePath);
		
		if (mMovePath.Count == 0)
		{
			return;
		}
		
		CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1],0.05f,false);
	}

	public override void Inner_TerminateMove_AICommand()
	{
		CommandInterfaceAgent.TerminateMove_AICommand();
	}


	public override void Inner_FiredSkill_Command(int SkillTemplateID, UInt64 TargetCharacterID)
	{
		CommandInterfaceAgent.FiredSkill_Command(SkillTemplateID, TargetCharacterID);
		
		//Add 锁定目标
		EvniDataSupportSyncModule.SetLockedAttackTargetID(TargetCharacterID);
	}

	// 用于主角的Hay攻击
	public override void Hay_Inner_Attack_AICommand(int SkillTemplateID)
	{
		CommandInterfaceAgent.Hay_Attack_AICommand(SkillTemplateID);
	}


	public override void Inner_Demonstra_Command(ulong TargetCharacterID)
	{
		CommandInterfaceAgent.Demonstra_Command(TargetCharacterID);
	}

//AI【设置朝向】
	public override void Inner_LookTo_AICommand(ulong TargetCharacterID)
	{
		CommandInterfaceAgent.LookTo_AICommand(TargetCharacterID);
	}

	public override void Inner_ResetMoveSpeed_AICommand(float _speed)
	{
		// The sync agent's speed and the animation speed are both reset, so movement and its
		// animation stay together.
		PositionSyncAgent.ResetMoveSpeed(_speed);
		
		AnimationModuleAgent.ResetMoveSpeed();
	}

	public override void InitObject(string _characterPrefabName, iManagedObjectInterface cloneRef)
	{
		// Order matters: weapons must be collected before agents are numbered and before the
		// default weapon is looked up, since both read the dictionaries.
		base.InitObject(_characterPrefabName, cloneRef);

		GetAllWeaponObject(Root, mStaticAttackAgentDict, mWeaponShootPositionDict);
		InitStaticAttackAgent() ;

		//基于资源配置文件初始化默认武器
		GetDefaultWeapon();
	}

	public override void BindToCharacter(CharacterConfigDefine config, UInt64 _characterID, Vector3 _Position, float scale = 1.0f, float eulerAngleY = 0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, bool isBattle = false, int _aiBindID = 0, bool localAI = false, bool _isPreLoad = false)
	{
		base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, isBattle, _aiBindID, localAI, _isPreLoad);

		// After the base bind, the default weapon's objects are made active. InitWeapon then
		// switches off the component and collider of every agent in every weapon, so nothing hits
		// until EnableMeleeWeaponAttackObject is called.
		AssembleDefaultWeapon();
		InitWeapon();
	}


	public void ActivedCurrentWeapon()
	{
		// Makes the active weapon's agent objects visible.
		if (ActivedWeaponAttackAgents != null)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				if (!ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(true);
				}

				if (!ActivedWeaponAttackAgents[index].enabled)
				{
					ActivedWeaponAttackAgents[index].enabled = false;
				}

				if (!ActivedWeaponAttackAgents[index].collider.enabled)
				{
					ActivedWeaponAttackAgents[index].collider.enabled = false;
				}
			}
		}
	}

	public void DeactivedWeapon()
	{
		// Turns off only the agent components, in every weapon. Game objects and colliders are
		// left as they are.
		if (mStaticAttackAgentDict.Count > 0)
		{
			foreach (var keyValue in mStaticAttackAgentDict)
			{
				if (keyValue.Value != null)
				{
					foreach (var attackAgent in keyValue.Value)
					{
						if (attackAgent.enabled)
						{
							attackAgent.enabled = false;
						}
					}
				}
			}
		}
	}

	public override void UnbindCharacter()
	{
		// Every agent object of every weapon is moved to the dead layer and tag before the base
		// unbind runs.
		if (mStaticAttackAgentDict.Count > 0)
		{
			foreach (var keyValue in mStaticAttackAgentDict)
			{
				if (keyValue.Value != null)
				{
					foreach (var attackAgent in keyValue.Value)
					{
						UnityLayerAndTags.SetToDead(attackAgent.gameObject);
					}
				}
			}
		}

		base.UnbindCharacter();
	}

	public override void Destroy()
	{
		// Drops all weapon references and empties both dictionaries before the base teardown, so
		// none of these methods finds an old agent afterwards.
		ActivedWeaponName = string.Empty;
		ActivedWeaponAttackAgents = null;
		ActivedWeaponShootPositions = null;

		DefaultWeaponName = string.Empty;
		DefaultWeaponAttackAgents = null;
		DefaultWeaponShootPositions = null;

		mStaticAttackAgentDict.Clear();
		mWeaponShootPositionDict.Clear();

		base.Destroy();
	}

	public override void EnableMeleeWeaponAttackObject(int _skillUniqueID, ulong _specialID, bool _enableHitSpcialID)
	{
		// Ties each active agent to the given skill context and the manager's current global
		// attack object ID, then turns on the component and the collider.
		if (ActivedWeaponAttackAgents != null)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				ActivedWeaponAttackAgents[index].mBundingGlobalSkillControllerContextUniqueID  = _skillUniqueID;
				ActivedWeaponAttackAgents[index].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.Instance.AttackObjectGlobalUniqueID;
				if (!ActivedWeaponAttackAgents[index].enabled)
				{
					ActivedWeaponAttackAgents[index].enabled = true;
				}
				if (!ActivedWeaponAttackAgents[index].collider.enabled)
				{
					ActivedWeaponAttackAgents[index].collider.enabled = true;
				}

				// A hit-special ID is set only when requested and when it is not the character
				// manager's error ID.
				if (_enableHitSpcialID == true)
				{
					if (_specialID != cCharacterManager.ErrorUniqueCharacterID)
					{
						ActivedWeaponAttackAgents[index].SetHitSpecialID(_specialID);
					}
				}
			}
		}
	}

	public override void DisableMeleeWeaponAttackObject()
	{
		if (ActivedWeaponAttackAgents != null)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				// Puts back the same sentinels (int.MinValue and the error global ID) that
				// SwitchOnWeapon and SwitchOffWeapon write, and turns off the component and the
				// collider.
				ActivedWeaponAttackAgents[index].mBundingGlobalSkillControllerContextUniqueID  = int.MinValue;
				ActivedWeaponAttackAgents[index].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
				if (ActivedWeaponAttackAgents[index].enabled)
				{
					ActivedWeaponAttackAgents[index].enabled = false;
				}

				if (ActivedWeaponAttackAgents[index].collider.enabled)
				{
					ActivedWeaponAttackAgents[index].collider.enabled = false;
				}
			}
		}
	}


	//动态获取技能发射位置射击位置
	public override Transform GetSkillShootPosition(int _weaponIndex = 0)
	{
		// Falls back to the character root when the active weapon has no shoot points.
		if (ActivedWeaponShootPositions == null)
		{
			return Root.transform;
		}

		if (ActivedWeaponShootPositions.Length > 0)
		{
			// Out-of-range indexes are clamped rather than rejected: with 2 shoot points, index 5
			// gives the point at index 1 and -3 gives index 0.
			_weaponIndex = Mathf.Clamp(_weaponIndex, 0, ActivedWeaponShootPositions.Length - 1);
			return ActivedWeaponShootPositions[_weaponIndex];
		}
		else
		{
			return Root.transform;
		}
	}

	public override void ChangeWeapon(string _weaponName)
	{
		// A weapon that is already active, or a name not collected from the config, leaves
		// everything unchanged.
		if (ActivedWeaponName == _weaponName)
		{
			return;
		}

		if (!mStaticAttackAgentDict.ContainsKey(_weaponName))
		{
			return;
		}

		// The outgoing weapon's objects are hidden before the active arrays are replaced.
		if (ActivedWeaponAttackAgents != null && ActivedWeaponAttackAgents.Length > 0)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				if (ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(false);
				}
			}
		}
		
		ActivedWeaponName = _weaponName;

		if (mStaticAttackAgentDict[_weaponName] != null)
		{
			ActivedWeaponAttackAgents = mStaticAttackAgentDict[_weaponName].ToArray();
		}
		else
		{
			ActivedWeaponAttackAgents = null;
		}

		// Safe as an index because GetAllWeaponObject adds every key to both dictionaries.
		if (mWeaponShootPositionDict[_weaponName] != null)
		{
			ActivedWeaponShootPositions = mWeaponShootPositionDict[_weaponName].ToArray();
		}
		else
		{
			ActivedWeaponShootPositions = null;
		}

		if (ActivedWeaponAttackAgents != null && ActivedWeaponAttackAgents.Length > 0)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				// The new weapon's objects are shown. Arming is still left to
				// EnableMeleeWeaponAttackObject.
				if (!ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(true);
				}
				
				if (!ActivedWeaponAttackAgents[index].enabled)
				{
					ActivedWeaponAttackAgents[index].enabled = false;
				}
				
				if (!ActivedWeaponAttackAgents[index].collider.enabled)
				{
					ActivedWeaponAttackAgents[index].collider.enabled = false;
				}
			}
		}
	}

	//恢复默认武器
	public override void RestoreDefaultWeapon()
	{
		// When the default weapon is already active, its objects are only reshown and the
		// references are not touched.
		if (ActivedWeaponName == DefaultWeaponName)
		{
			if (ActivedWeaponAttackAgents != null)
			{
				for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
				{
					if (!ActivedWeaponAttackAgents[index].gameObject.activeSelf)
					{
						ActivedWeaponAttackAgents[index].gameObject.SetActive(true);
					}

					if (!ActivedWeaponAttackAgents[index].enabled)
					{
						ActivedWeaponAttackAgents[index].enabled = false;
					}

					if (!ActivedWeaponAttackAgents[index].collider.enabled)
					{
						ActivedWeaponAttackAgents[index].collider.enabled = false;
					}
				}
			}
			return;
		}

		if (ActivedWeaponAttackAgents != null && ActivedWeaponAttackAgents.Length > 0)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				if (ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(false);
				}
			}
		}

		// Points the active state at the cached default arrays instead of rebuilding them from the
		// dictionaries.
		ActivedWeaponName = DefaultWeaponName;
		ActivedWeaponAttackAgents = DefaultWeaponAttackAgents;
		ActivedWeaponShootPositions = DefaultWeaponShootPositions;

		if (ActivedWeaponAttackAgents != null && ActivedWeaponAttackAgents.Length > 0)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				if (!ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(true);
				}

				if (!ActivedWeaponAttackAgents[index].enabled)
				{
					ActivedWeaponAttackAgents[index].enabled = false;
				}

				if (!ActivedWeaponAttackAgents[index].collider.enabled)
				{
					ActivedWeaponAttackAgents[index].collider.enabled = false;
				}
			}
		}
	}

	public override void SwitchOnWeapon()
	{
		// Shows the active weapon's objects again and clears their skill binding to the sentinels
		// used by DisableMeleeWeaponAttackObject.
		if (ActivedWeaponAttackAgents != null)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				if (!ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(true);
				}

				if (!ActivedWeaponAttackAgents[index].enabled)
				{
					ActivedWeaponAttackAgents[index].enabled = false;
				}

				if (!ActivedWeaponAttackAgents[index].collider.enabled)
				{
					ActivedWeaponAttackAgents[index].collider.enabled = false;
				}


				//Mark 刀刃技能释放逻辑
				ActivedWeaponAttackAgents[index].mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
				ActivedWeaponAttackAgents[index].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
			}
		}
	}


    //刀刃(武器)状态关闭
	public override void SwitchOffWeapon()
	{
		// Hides the active weapon's objects and clears their skill binding. Other weapons are not
		// touched.
		if (ActivedWeaponAttackAgents != null)
		{
			for (int index = 0; index < ActivedWeaponAttackAgents.Length; index++)
			{
				if (ActivedWeaponAttackAgents[index].gameObject.activeSelf)
				{
					ActivedWeaponAttackAgents[index].gameObject.SetActive(false);
				}

				//Mark 刀刃技能释放逻辑
				ActivedWeaponAttackAgents[index].mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
				ActivedWeaponAttackAgents[index].mGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
			}
		}
	}

	public override void SetCharacterCamp()
	{
		// Base camp logic runs first. Then every agent of every weapon, active or not, gets the
		// tag and layer of the current Camp, so a weapon that is switched in later already
		// matches.
		base.SetCharacterCamp();
		
		if (mStaticAttackAgentDict.Count > 0)
		{
			foreach (var keyValue in mStaticAttackAgentDict)
			{
				if (keyValue.Value != null)
				{
					foreach (var attackAgent in keyValue.Value)
					{
						iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(Camp, attackAgent.gameObject);
					}
				}
			}
		}
	}

	private void InitWeapon()
	{
		// Switches off the component and collider of every agent in every weapon. Game objects
		// stay as they are.
		if(mStaticAttackAgentDict.Count > 0)
		{
			foreach (var keyValue in mStaticAttackAgentDict)
			{
				if (keyValue.Value != null)
				{
					foreach (var attackAgent in keyValue.Value)
					{
						if (attackAgent.enabled)
						{
							attackAgent.enabled = false;
						}

						if (attackAgent.collider.enabled)
						{
							attackAgent.collider.enabled = false;
						}
					}
				}
			}
		}
	}

	private void InitStaticAttackAgent()
	{
		if (mStaticAttackAgentDict.Count > 0)
		{
			// Inner IDs start at 1 for each character. The unique ID comes from a static counter
			// shared by all controllers. For example, with three agents and the counter at 10, the
			// inner IDs are 1, 2, 3 and the unique IDs are 11, 12, 13.
			int innerAgentIndex = 0;
			foreach (var keyValue in mStaticAttackAgentDict)
			{
				if (keyValue.Value != null)
				{
					foreach (var attackAgent in keyValue.Value)
					{
						attackAgent.Owner = this;
						attackAgent.mAttackAgentInnerID = ++innerAgentIndex;
						
						attackAgent.mStaticCharacterAttackAgentUniqueID = ++iCharacterControllerBaseInterface.mUniqueAttackAgentID;

						attackAgent.mSkillExecModuleAgentRef = SkillExecModule;
					}
				}
			}
		}
	}

	private void GetDefaultWeapon()
	{
		// Every key that contains the marker overwrites the previous match, so the default is the
		// last such key met while going through the dictionary.
		foreach (var keyValue in mStaticAttackAgentDict)
		{
			if (keyValue.Key.Contains(mDefaultWeaponNameFlag))
			{
				DefaultWeaponName = keyValue.Key;

				if (mStaticAttackAgentDict[keyValue.Key] != null)
				{
					DefaultWeaponAttackAgents = mStaticAttackAgentDict[keyValue.Key].ToArray();
				}
				else
				{
					DefaultWeaponAttackAgents = null;
				}

				if (mWeaponShootPositionDict[keyValue.Key] != null)
				{
					DefaultWeaponShootPositions = mWeaponShootPositionDict[keyValue.Key].ToArray();
				}
				else
				{
					DefaultWeaponShootPositions = null;
				}
			}
		}
	}

	//队默认武器进行组合
	private void AssembleDefaultWeapon()
	{
		ActivedWeaponName = DefaultWeaponName;
		ActivedWeaponAttackAgents = DefaultWeaponAttackAgents;
		ActivedWeaponShootPositions = DefaultWeaponShootPositions;

		if (ActivedWeaponAttackAgents != null)
		{
			foreach(var attackAgent in ActivedWeaponAttackAgents)
			{
				if (!attackAgent.gameObject.activeSelf)
				{
					attackAgent.gameObject.SetActive(true);
				}

				if (!attackAgent.enabled)
				{
					attackAgent.enabled = false;
				}

				if (!attackAgent.collider.enabled)
				{
					attackAgent.collider.enabled = false;
				}
			}
		}
	}

	private void GetAllWeaponObject(GameObject _node, Dictionary<string, List<AttackAgent>> _staticAttackDict, Dictionary<string, List<Transform>> _shootDict)
	{
		//避免情况用户的默认值没有设置
		if (ConfigDataDescRef != null 
			&& ConfigDataDescRef.WeaponDescs != null
		    && ConfigDataDescRef.WeaponDescs.Length > 0)
		{
			CharacterConfigDataDesc ConfigDataDesc = ConfigDataDescRef;

			for (int index = 0; index < ConfigDataDesc.WeaponDescs.Length; index++)
			{
				// Several descriptions can share one key. Their agents and shoot points are added
				// to that key's single list, so one weapon can have many of each.
				if (!_staticAttackDict.ContainsKey(ConfigDataDesc.WeaponDescs[index].key))
				{
					_staticAttackDict.Add(ConfigDataDesc.WeaponDescs[index].key, null);
				}

				if (!_shootDict.ContainsKey(ConfigDataDesc.WeaponDescs[index].key))
				{
					_shootDict.Add(ConfigDataDesc.WeaponDescs[index].key, null);
				}

				if (ConfigDataDesc.WeaponDescs[index].AttackAgentObject != null)
				{
					if (_staticAttackDict[ConfigDataDesc.WeaponDescs[index].key] == null)
					{
						_staticAttackDict[ConfigDataDesc.WeaponDescs[index].key] = new List<AttackAgent>();
					}

					_staticAttackDict[ConfigDataDesc.WeaponDescs[index].key].Add(ConfigDataDesc.WeaponDescs[index].AttackAgentObject);
				}

				if (ConfigDataDesc.WeaponDescs[index].ShootPositionObject != null)
				{
					if (_shootDict[ConfigDataDesc.WeaponDescs[index].key] == null)
					{
						_shootDict[ConfigDataDesc.WeaponDescs[index].key] = new List<Transform>();
					}

					_shootDict[ConfigDataDesc.WeaponDescs[index].key].Add(ConfigDataDesc.WeaponDescs[index].ShootPositionObject);
				}
			}
		}
	}

	//任何角色通用角色(主角,主怪)状态切换具体实现类被继承,不作为具体实现类被继承
	public override void ProcessDead()
	{
		base.ProcessDead();
	}

	public override void ProcessActived()
	{
		base.ProcessActived();
	}

	public override void ProcessDeactived()
	{	
		base.ProcessDeactived();
	}

	public override void ProcessHidden()
	{
		// Weapons are hidden before the base hide runs. ProcessShow reshows them before the base
		// show.
		SwitchOffWeapon();
		
		base.ProcessHidden();
	}

	public override void ProcessShow()
	{
		SwitchOnWeapon();
		
		base.ProcessShow();
	}

	public override ResType CharacterResType { get { return global::ResType.T_NPC; }}

	public override void SetPosition(Vector3 _Position)
	{
		base.SetPosition(_Position);

		// Keeps the position sync agent at the same point as the base position.
		PositionSyncAgent.SetPosition(_Position);
	}

	public override void ResetSyncPosition()
	{
		base.ResetSyncPosition();
		
		// Moves the sync agent back to the current root position after the base reset.
		PositionSyncAgent.SetPosition(RootPosition);
	}
}
