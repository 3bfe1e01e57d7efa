/*
 * Ends a skill run and turns hit notifications into state-machine input for one skill context.
 * Stop undoes each change the skill made to its attacker, guided by the flag that recorded it, and
 * clears the target lists. It then calls ClearSkillControllerContext, which discards the spawned
 * attack, logic and effect objects and queues the context for discard.
 * UnloadSkillControllerContext releases attacker control and drops the references, and Destroy
 * returns the controller GameObject to its pool. On the input side, manual selections, friend hits
 * and collider hits set FSM parameters and then send an FSM event. ConfirmSkillExportToTarget
 * computes damage for enemies through BattleDamageHelper, and the shared HitedTargetDict,
 * _SkillExportTypes and kBuffList carry state between hits.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;

/// <summary>
/// 技能环境数据类，提供技能主控对动作系统、交互系统的桥梁类
/// 辅助函数Part
/// </summary>
public partial class SkillControllerContext : iManagedObjectInterface
{
    #region Stop部分
    /// <summary>
    /// 退出环境，调用的时机在SetActive(false)前，一般由skill主控调用
    /// </summary>
    private void Stop()
    {
        //退出前处理，重设部分技能环境状态
        ShutdownMainController();
        // 确保角色位置同步
        if (mAttackerRef != null && mAttackerRef.mCharacterRootGameObjectRef != null)
        {
            // Sends the attacker's client root position to the server before anything is reset, so
            // the server's position matches where the skill left the character; this is skipped
            // when the attacker or its root GameObject is already gone.
            GameUnit.REQ_UpdatePos(mAttackerID, MathConvert.Convert(mAttackerRef.mCharacterRootGameObjectRef.transform.position));
            
        }
        #region 参数检查
        // Each restore below is gated by the flag set when the skill made the change, and the
        // helpers defined in this file clear their own flag, so running Stop a second time does
        // not repeat those restores.
        if (mCharacterIsHidden == true)
        {
            ShowCharacterOnExit();//是否需要回复角色为显示状态
        }
        if (mIsEnableWeaponAttackObject)
        {
            DisableMeleeWeaponAttackObject();//突袭弓箭近战武器攻击对象是否改为关闭
        }
        if (CameraActionIsPlay)
        {
            StopCameraAction();//是否需要停止当前技能摄像机动作
        }
        // Unlike its neighbours, this runs on every stop with no flag check here.
        ChantLeadingEndEventOnExit();
        if (mIsSetSpeedFactor)
        {
            ResumeCharacterSpeedFactorOnExit();//改变移动速度因子
        }
        if (mPauseCharacter)
        {
            ResumeCharacterAnimationOnExit();//暂停角色动作表现
        }
        if (mIsActivedWeaponFlag)
        {
            RestoreDefaultWeaponOnExit();
        }
        // The skill turned off auto-locking on its attacker, so it is switched back on when the
        // skill exits.
        if (mDisableBeAutoLockedFlag)
        {
            mAttackerRef.AutoLocked = true;
        }
        if (mOwnedBuffs.Count > 0)
        {
            // Each owned buff ID is looked up through the manager; IDs that no longer resolve are
            // skipped, and the rest are told their owning skill has finished.
            for (int i = 0; i < mOwnedBuffs.Count; i++)
            {
                BuffControllerContext bc = BuffControllerContextManager.Instance.GetBuffControllerContext(mOwnedBuffs[i]);
                if (bc != null)
                {
                    bc.OwnedSkillFinished();
                }
            }
            // Cleared after notifying, so the buffs are not notified again by a later Stop on a
            // reused context.
            mOwnedBuffs.Clear();
        }
        //Manual攻击目标数据
        if (mSkillFriendTargetIDList != null)
        {
            // Only the contents are dropped, and the list object is kept for reuse.
            mSkillFriendTargetIDList.Clear();
        }
        //Type 9 ~ 11攻击目标数据
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            // Round-attack targets are pooled objects, so each one goes back to
            // SimpleObjectPoolManager before the list is emptied; the nearest-target list below
            // holds nothing pooled and is simply cleared.
            for (int i = 0; i < RoundAttackTargetList.Count; i++)
            {
                SimpleObjectPoolManager.Instance.Discard(RoundAttackTargetList[i]);
            }
            RoundAttackTargetList.Clear();
        }
        //Type 12 ~ 14攻击目标数据
        if (NearestTargetList != null)
        {
            NearestTargetList.Clear();
        }
        // Templates in the inclusive range 400000 to 500000 switch camera field-of-view auto-fit
        // back on when they exit. For example, 450000 does this, but 500001 does not.
        if (SkillTemplate >= 400000 &&
            SkillTemplate <= 500000)
        {
            cMainCameraManager.SetEnableFieldViewAutoFit(true);
        }
        #region 角色隐藏技能相关
        //恢复
        if (SkillTemplate == 100613 || 
            SkillTemplate == 211013)
        {
            // These two templates hide the character, so on exit target checking is turned back on
            // and the mesh renderers are reset; this is skipped when the Attacker is already null.
            if (Attacker != null)
            {
                Attacker.SetCheckAttackTarget(true);
                cCharacterManager.Instance.ResetCharacterMeshRenderer(Attacker);
            }
        }
        #endregion

        #endregion

        // Runs last, after every per-character restore, because it discards the spawned objects
        // and hands this context to the exec module's discard list.
        ClearSkillControllerContext();
    }
    /// <summary>
    /// 角色显示
    /// </summary>
    private void ShowCharacterOnExit()
    {
        // This guard means ProcessShow runs once per hide, even if the method is called twice.
        if (mCharacterIsHidden == false)
        {
            return;
        }
        this.mAttackerRef.ProcessShow();
        mCharacterIsHidden = false;
    }
    /// <summary>
    /// 角色播放动作恢复
    /// </summary>
    private void ResumeCharacterAnimationOnExit()
    {
        // Like ShowCharacterOnExit, this does nothing unless the character is currently paused by
        // this skill.
        if (mPauseCharacter == false)
        {
            return;
        }
        this.mAttackerRef.AnimationModuleAgent.ResumeAction();
        mPauseCharacter = false;
    }
    /// <summary>
    /// 角色武器恢复
    /// </summary>
    private void RestoreDefaultWeaponOnExit()
    {
        // There is no guard here, so callers check mIsActivedWeaponFlag before calling.
        this.mAttackerRef.RestoreDefaultWeapon();
        mIsActivedWeaponFlag = false;
    }
    /// <summary>
    /// 角色动作恢复
    /// </summary>
    private void ResumeCharacterSpeedFactorOnExit()
    {
        // The speed change is keyed by this context's unique ID, so only this skill's speed
        // modification is removed and those of other contexts stay.
        this.mAttackerRef.ResumeSpeedFromSkill(mUniqueSkillControllerContextID);
        mIsSetSpeedFactor = false;
    }
    #endregion
    /// <summary>
    /// 清理技能不用的东西,这个方法在一个附加技能终止时调用
    /// </summary>
    public void ClearSkillControllerContext()
    {
        // Skill data is cleared first, then the dynamic objects that were bound to this context.
        ClearSkillData();
        //将与SKC相关的动态攻击对象/动态逻辑对象/动态表现对象清除
        if (this.mDynamicAttackObjectDict.Count > 0)
        {
            using (var iter = mDynamicAttackObjectDict.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    // Before each attack object is discarded, its context binding is set to
                    // int.MinValue and its owner to the error ID, so the pooled object keeps no
                    // link to this context or its attacker.
                    iter.Current.Value.mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
                    iter.Current.Value.mOwnerID = cCharacterManager.ErrorUniqueCharacterID;
                    iter.Current.Value.Discard(false);
                }
            }
        }
        if (this.mDynamicLogicObjectDict.Count > 0)
        {
            using (var iter = mDynamicLogicObjectDict.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    // Logic objects are unbound with 0 as the context ID, not the int.MinValue
                    // used for attack objects.
                    iter.Current.Value.mBundingGlobalSkillControllerContextUniqueID = 0;
                    iter.Current.Value.mOwnerID = cCharacterManager.ErrorUniqueCharacterID;
                    iter.Current.Value.Discard(false);
                }
            }
        }
        if (mDynamicEffectObjectDict.Count > 0)
        {
            using (var iter = mDynamicEffectObjectDict.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    // Effect objects are discarded without touching their bindings.
                    iter.Current.Value.Discard(false);
                }
            }
        }
        if (AutoDestoryDiscardEffectWithSkillObjectList.Count > 0)
        {
            for (int i = 0; i < AutoDestoryDiscardEffectWithSkillObjectList.Count; i++)
            {
                // These effects go through DynamicEffectManager.DiscardImmediately rather than
                // through their own Discard(false).
                DynamicEffectManager.Instance.DiscardImmediately(AutoDestoryDiscardEffectWithSkillObjectList[i]);
            }
        }
        //清理容器对象容器和容器列表
        this.mDynamicAttackObjectDict.Clear();
        this.mDynamicLogicObjectDict.Clear();
        this.mDynamicEffectObjectDict.Clear();
        AutoDestoryDiscardEffectWithSkillObjectList.Clear();
        // This needs mSkillExecModuleAgentRef to still be set, so it must run before
        // UnloadSkillControllerContext sets that reference to null.
        mSkillExecModuleAgentRef.AddDiscardSkillInstanceToDiscardList(this);
    }
    /// <summary>
    /// 各技能根环境中独立的清理函数
    /// </summary>
    public void UnloadSkillControllerContext()
    {
        // Attacker release comes first because ReleaseAttackerOnExit uses mAttackerRef and
        // mSkillExecModuleAgentRef, both of which are set to null just below.
        if (mIsHasAttackerControl == true)
        {
            ReleaseAttackerOnExit();
        }
        mAttackerRef = null;
        mAttackerID = cCharacterManager.ErrorUniqueCharacterID;
        mSkillExecModuleAgentRef = null;
        mCharacterCommandInterfaceAgentRef = null;
        mCharacterHitedReceiverAgentRef = null;
        mEvniDataSupportSyncModuleAgentRef = null;
        // After this the context holds no character, module agents or camp until it is set up
        // again.
        mCamp = CharacterCamp.Camp_Unkown;
    }

    /// <summary>
    /// 屏蔽强制玩家出生技能动作打断的问题
    /// </summary>
    private void _StopBossAppearEffect()
    {
        // Tells the battle UI to end its boss-appear presentation.
        UIBattleWndDAL.Instance.EndBossAppear();
    }

    /// <summary>
    /// 退出前重设角色动作状态
    /// </summary>
    private void ReleaseAttackerOnExit()
    {
        if (IsAutoPlayGhostEffect == true)
        {
            StopGhostEffect();
        }
        if (mAttackerRef != null)
        {
            // Finds the first XWeaponTrail below the attacker's root, then disables it and hides
            // its mesh so the trail does not stay on screen after the skill. Unity's bool test on
            // the component is also false for a destroyed component.
            Xft.XWeaponTrail trail = mAttackerRef.Root.transform.GetComponentInChildren<Xft.XWeaponTrail>();
            if (trail)
            {
                trail.enabled = false;
                trail.hideMesh();
            }
        }
        if (mIsHasAttackerControl == true)
        {
            // For a born skill, if the attacker ended on blocked nav ground, both the server and
            // the client are moved to mSkillTargetPosition. After that the born state is ended on
            // the character and on its battle entity, and a boss also ends the boss-appear UI.
            if (mSkillControllerContextConfigDataRef.IsBornSkill == true)
            {
                if (NavigationCommon.IsBlockNavLayerGround(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z) == true)
                {
                    //不能在阻挡区
                    //同步当前位置到服务器
                    GameUnit.REQ_UpdatePos(mAttackerRef.ID, MathConvert.Convert(this.mSkillTargetPosition));
                    //同步当前位置到客户端
                    mAttackerRef.SetPosition(this.mSkillTargetPosition);
                }
                this.mAttackerRef.BornState = false;
                GameBattleEntity ge = GameEntityManager.Get(mAttackerID);
                if (ge != null)
                {
                    ge.EndBornSpell();
                }
                if (UIBattleWndDAL.Instance.IsBoss(mAttackerID))
                {
                    _StopBossAppearEffect();
                }
            }
            else if (NavigationCommon.ValidPositionNavLayerGround(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))//所有非出生的动作结束，都报告当前与服务器同步坐标有效的情况。
            {
                // A non-born skill resets the sync position only when the current root lies on
                // valid nav ground; otherwise the sync position is left as it was.
                this.mAttackerRef.ResetSyncPosition();
            }
            StopTraceSkillTarget();
            if (mDisableManualCommandFlag == true)
            {
                EnableManualSkillCommand();
            }
            // Clearing the flag here stops this block from running again during the same release.
            mIsHasAttackerControl = false;

            if (mSkillControllerContextConfigDataRef.mEnableAntiPushBack == true)
            {
                mAttackerRef.PositionSyncAgent.StopSkillAntiPushProcess();
            }
            // The animation control registered under this context's unique ID is removed, and then
            // the exec module and the character are told the attacker is released.
            mAttackerRef.AnimationModuleAgent.SkillUnregisterCharacterAnimationControl(mUniqueSkillControllerContextID);
            mSkillExecModuleAgentRef.ReleaseAttacker(this);
            mAttackerRef.SkillReleaseAttacker(SkillTemplate);
            // This flag is separate from mDisableManualCommandFlag above; when it is set, the
            // character's manual command execution is switched back on and the flag is cleared.
            if (DisableManualCommandFlag == true)
            {
                mAttackerRef.ExecManualCommand = true;
                DisableManualCommandFlag = false;
            }
            // 放到最后处理，之前会有状态检查
            m_bIsRelease = true;
        }
    }
    /// <summary>
    /// 销毁时执行
    /// </summary>
    public override void Destroy()
    {
        // The context is removed from the manager's look-back dictionary before its objects are
        // torn down.
        SkillControllerContextManager.Instance.DelFromLookBackDict(this);
        if (this.SkillPrimaryController != null)
        {
            BindContextActionInterfaceAgent sidtActionAgent = this.SkillPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
            if (sidtActionAgent != null)
            {
                // The action agent is unbound so it no longer points back to this context.
                sidtActionAgent.Unbind();
            }
            if (SkillPrimaryController.transform.parent != null)
            {
                // The controller is detached from its parent before pooling, so it is not moved or
                // destroyed along with the old parent.
                SkillPrimaryController.transform.parent = null;
            }
            GameObjectPoolManager.Instance.Discard(SkillPrimaryController);
        }
        // Every reference is set to null even when there was no controller, so the object holds
        // nothing after base.Destroy.
        SkillPrimaryController = null;
        mAttackerRef = null;
        mSkillExecModuleAgentRef = null;
        FsmMainController = null;
        FsmHitEventHandler = null;
        FsmActionController = null;
        FsmSkillEffectHandler = null;
        FsmCharacterPositionController = null;
        mSkillControllerContextConfigDataRef = null;
        base.Destroy();
    }
    /// <summary>
    /// 选择敌人目标
    /// </summary>
    /// <param name="TargetCharacterID"></param>
    /// <param name="TargetPos"></param>
    /// <param name="TargetDamageObjectPos"></param>
    public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        // Selections that arrive when no skill is running are ignored.
        if (mSkillIsRunning == false)
        {
            return;
        }
        // The parameters are written before the event is sent, so the FSM reads the new position
        // and target when it reacts.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_Position_vec3, TargetPos);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_AttackableTarget_CharacterID_string, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(TargetCharacterID));

        Vector2 TempTargetPos;
        TempTargetPos.x = TargetDamageObjectPos.x;
        TempTargetPos.y = TargetDamageObjectPos.z;
        Vector3 TmpPos = TargetDamageObjectPos;
        TmpPos.y = NavigationCommon.GetGroundHeight(TempTargetPos);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_AttackableTarget_ShootTarget_Position_vec3, TargetDamageObjectPos);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Player_SelectAttackableTarget);
    }
    /// <summary>
    /// 选择地面目标
    /// </summary>
    /// <param name="TargetPos"></param>
    public void SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_Position_vec3, TargetPos);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Player_SelectGround);
    }
    /// <summary>
    /// 获取控制器FSM
    /// </summary>
    private void GetSkillControllerFsm()
    {
        // The FSM references come from SkillControllerDescData on the primary controller; if that
        // component is missing, the fields keep whatever they held before.
        SkillControllerDescData descData = SkillPrimaryController.GetComponent<SkillControllerDescData>();
        if (descData != null)
        {
            FsmMainController = descData.mFsmMainControllerRef;
            FsmHitEventHandler = descData.mFsmHitEventHandlerRef;
            FsmActionController = descData.mFsmActionControllerRef;
            FsmSkillEffectHandler = descData.mFsmSkillEffectHandlerRef;
            FsmSkillAttributeHandler = descData.mFsmSkillAttributeHandlerRef;
            FsmCharacterPositionController = descData.mFsmCharacterPositionControllerRef;
        }
    }
    /// <summary>
    /// 检查FSM变量的正确性
    /// </summary>
    [Conditional("_CHECKFSMVARIABLE_")]
    [Conditional("UNITY_EDITOR")]
    private void _CheckFsmVar()
    {
    }
    /// <summary>
    /// 绑定组件
    /// </summary>
    private void InitComponentInnerLink()
    {
    }

    //设置状态机参数
    private void InitUserDefineData()
    {
        // An empty user-data list means there is nothing to push into the FSM.
        if (mSkillControllerContextConfigDataRef.GetUserDefineData().Count == 0)
        {
            return;
        }
        List<CustomConfigDataEntry> userData = mSkillControllerContextConfigDataRef.GetUserDefineData();
        for (int i = 0; i < userData.Count; i++)
        {
            CustomConfigDataEntry configData = userData[i];
            // Each entry's boxed Paramter is cast to its declared ParamType. An unboxing cast
            // throws InvalidCastException when the stored type differs, while STRING uses as and
            // gives null instead, and unknown types are skipped.
            switch (configData.ParamType)
            {
            case CustomConfigDataEntry.UserParamTypes.INT:
                SetSkillFsmParameter(configData.ParamName, (int)configData.Paramter);
                break;
            case CustomConfigDataEntry.UserParamTypes.FLOAT:
                SetSkillFsmParameter(configData.ParamName, (float)configData.Paramter);
                break;
            case CustomConfigDataEntry.UserParamTypes.BOOLEAN:
                SetSkillFsmParameter(configData.ParamName, (bool)configData.Paramter);
                break;
            case CustomConfigDataEntry.UserParamTypes.STRING:
                SetSkillFsmParameter(configData.ParamName, configData.Paramter as string);
                break;
            case CustomConfigDataEntry.UserParamTypes.VECTOR2:
                SetSkillFsmParameter(configData.ParamName, (Vector2)configData.Paramter);
                break;
            case CustomConfigDataEntry.UserParamTypes.VECTOR3:
                SetSkillFsmParameter(configData.ParamName, (Vector3)configData.Paramter);
                break;
            }
        }
    }
    /// <summary>
    /// 记录攻击到敌人最后的血量
    /// </summary>
    public int AttackedTargetHP
    {
        get
        {
            // This is the last stored target HP in mLastAttackedTargetHP.
            return this.mLastAttackedTargetHP;
        }
    }
    /// <summary>
    /// 获取距离最近的指定阵营的英雄,最近对象为自己,则联机跳友军
    /// </summary>
    /// <param name="_targetIDStr"></param>
    /// <param name="_position"></param>
    public void GetWeakestGameUnitIDFromFriend(ref string _targetIDStr, ref Vector3 _position, ref float _eulerY)
    {
        // The outputs start as the "no target" error ID plus the attacker's own position and yaw,
        // which is what the caller gets if the skill is not running or no unit is found.
        _targetIDStr = cCharacterManager.ErrorUniqueCharacterIDStr;
        _position = mAttackerRef.RootPosition;
        _eulerY = mAttackerRef.Root.transform.eulerAngles.y;

        if (false == mSkillIsRunning)
        {
            return;
        }
        // Camp 0 or Camp_Friend searches Faction.FRIEND, and any other camp searches ENEMY, so
        // "friend" always means the attacker's own side.
        Faction eFaction = Faction.FRIEND;
        if (mAttackerRef.Camp == 0 || mAttackerRef.Camp == CharacterCamp.Camp_Friend)
        {
            eFaction = Faction.FRIEND;
        }
        else
        {
            eFaction = Faction.ENEMY;
        }
        // GameWorld picks the weakest unit of that faction; if the ID does not resolve to a
        // character, the default outputs stay.
        ulong targetID = GameWorld.Instance.GetWeakestGameUnitID(mAttackerID, eFaction);
        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(targetID);
        if (null == character)
        {
            return;
        }
        _targetIDStr = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(targetID);
        _position = character.RootPosition;
        _eulerY = character.Root.transform.eulerAngles.y;
    }

    public void StartLevelTwoCondition()
    {
        // Marks the input distributor as in a relation skill and routes commands to this FSM's
        // action controller. It then swaps the main camera on and the ship camera and ship sky off
        // before starting level two.
        cInputCommandDist.Instance.InRalationSkill = true;
        cInputCommandDist.Instance.CurrentActionController = FsmActionController;
        cMainCameraManager.MainCamera.enabled = true;
        cMainCameraManager.ShipCamara.mMainCamara.enabled = false;
        cMainCameraManager.ShipCamara.ShowShipSky(false);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillLevelTwoStart);
    }

    public void StartLevelTwoEnemyCondition()
    {
        // The enemy variant only changes the input routing and leaves the cameras alone.
        cInputCommandDist.Instance.InEnemyRalationSkill = true;
        cInputCommandDist.Instance.CurrentEnemyActionController = FsmActionController;

        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillLevelTwoStart);
    }


    /// <summary>
    /// 获取距离最近的指定阵营的英雄,最近对象为自己,则联机跳
    /// </summary>
    /// <param name="_targetIDStr"></param>
    /// <param name="_position"></param>
    public void GetWeakestGameUnitIDFromEnemy(ref string _targetIDStr, ref Vector3 _position, ref float _eulerY)
    {
        _targetIDStr = cCharacterManager.ErrorUniqueCharacterIDStr;
        _position = mAttackerRef.RootPosition;
        _eulerY = mAttackerRef.Root.transform.eulerAngles.y;

        if (false == mSkillIsRunning)
        {
            return;
        }
        Faction eFaction = Faction.FRIEND;
        // This mirrors the friend lookup: a friendly-camp attacker searches ENEMY, and any other
        // camp searches FRIEND.
        if (mAttackerRef.Camp == 0 || mAttackerRef.Camp == CharacterCamp.Camp_Friend)
        {
            eFaction = Faction.ENEMY;
        }
        else
        {
            eFaction = Faction.FRIEND;
        }
        ulong targetID = GameWorld.Instance.GetWeakestGameUnitID(mAttackerID, eFaction);
        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(targetID);
        if (null == character)
        {
            return;
        }
        _targetIDStr = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(targetID);
        _position = character.RootPosition;
        _eulerY = character.Root.transform.eulerAngles.y;
    }
    /// <summary>
    /// 技能命中友军目标事件
    /// </summary>
    /// <param name="_friendCharacterID"></param>
    private void SkillAttackFriendTargetEvent(ulong _friendCharacterID)
    {
        // The hit is ignored when the ID no longer resolves or the character is not an available
        // target, so the FSM only gets events for valid friends.
        iCharacterControllerBaseInterface targetCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(_friendCharacterID);
        if (targetCharacter == null)
        {
            return;
        }
        if (targetCharacter.AvailableTarget == false)
        {
            //不是有效目标
            return;
        }
        string _TargetStringIDStr = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(_friendCharacterID);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_CharacterID_string, _TargetStringIDStr);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillToFriend_Hited);
    }
    /// <summary>
    /// 阵营对比
    /// </summary>
    /// <param name="leftCamp"></param>
    /// <param name="rightCamp"></param>
    /// <returns></returns>
    public static bool CheckFriendCamp(CharacterCamp leftCamp, CharacterCamp rightCamp)
    {
        // Camp_GuardFrend and Camp_Friend count as friendly in either order, and every other pair
        // is friendly only when the camps are equal. For example, GuardFrend with Friend is true,
        // while GuardFrend with Camp_Unkown is false.
        if (leftCamp == CharacterCamp.Camp_GuardFrend && rightCamp == CharacterCamp.Camp_Friend)
        {
            return true;
        }
        if (leftCamp == CharacterCamp.Camp_Friend && rightCamp == CharacterCamp.Camp_GuardFrend)
        {
            return true;
        }
        return (leftCamp == rightCamp);
    }
    /// <summary>
    /// 攻击指定敌人
    /// </summary>
    /// <param name="other"></param>
    public void AttackTargetEvent(Collider other, int GlobalAttackObjectUniqueID, DynamicAttackObjectController DynamicAttackObjectAgent = null,
        AttackAgent AttackObjectAgent=null)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        // A collider counts only when it carries a HitedAgent whose owner is an available target,
        // and hits on the attacker itself are dropped.
        HitedAgent hAgent = other.GetComponent<HitedAgent>();
        if(hAgent == null)
        {
            return;
        }
        if (hAgent.Owner.AvailableTarget == false)
        {
            return;
        }
        //通知攻击对象已经击中受击者
        ulong _TargetCharacterID = hAgent.Owner.ID;
        if (_TargetCharacterID == this.mAttackerID)
        {
            return;
        }
        if (DynamicAttackObjectAgent != null)
        {
            // With EnableHitSpecialID set, a dynamic attack object hits only its SpecialID, and
            // only once. For example, with SpecialID 7, target 8 is rejected; target 7 passes
            // once, which sets mIsHit and stops tracing, and any later hit returns early.
            if (DynamicAttackObjectAgent.EnableHitSpecialID == true)
            {
                if (DynamicAttackObjectAgent.mIsHit == true)
                {
                    return;
                }
                if (DynamicAttackObjectAgent.SpecialID != _TargetCharacterID)
                {
                    return;
                }
                DynamicAttackObjectAgent.mIsHit = true;
                ObjectAutoTraceForwardToTarget traceController = DynamicAttackObjectAgent.
                    GetComponent<ObjectAutoTraceForwardToTarget>();
                if (traceController != null)
                {
                    traceController.IsTrace = false;
                }
            }
            DynamicAttackObjectFollowHelper _follower =
                DynamicAttackObjectFollowHelper.IsGameobjectInHelper(DynamicAttackObjectAgent.gameObject);
            if (_follower != null)
            {
                // Adds the follow person four transform levels above the collider, so the
                // collider's transform must have at least four ancestors or this throws a
                // NullReferenceException.
                _follower.AddFollowPerson(other.gameObject.transform.parent.parent.parent.parent.gameObject);
            }
            DynamicAttackObjectAgent.ComfirmHited();
            SetSkillFsmParameter(
                FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_AttackGameObject_GameObject,
                DynamicAttackObjectAgent.gameObject);
        }
        if (AttackObjectAgent != null)
        {
            // AttackAgent filters only on SpecialID and has no once-only check.
            if (AttackObjectAgent.EnableHitSpecialID == true)
            {
                if (AttackObjectAgent.SpecialID != _TargetCharacterID)
                {
                    return;
                }
            }
        }
        // The target ID, collider and attack-object ID are written before TargetHited is sent.
        string _TargetStringIDStr = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(_TargetCharacterID);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_CharacterID_string, _TargetStringIDStr);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_Collider_Object, other);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_AttackObjectUniqueID_int, GlobalAttackObjectUniqueID);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_TargetHited);
    }

    /// <summary>
    /// 技能击中目标，指定技能效果作用类别
    /// </summary>
    public void ConfirmSkillExportToTarget(bool _isEnemy, string _characterIDStr, bool _enableSkillExportType1, bool _enableSkillExportType2,
                                           bool _enableSkillExportType3, Vector3 _lookAtPosition, bool _specialPositionFlag, Collider other, int _GlobalAttackObjectUniqueID,
                                           GameObject _DynamicAttackObjectRef = null)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        // At least one export type must be set. The flags map to indices 0, 1 and 2 in the reused
        // _SkillExportTypes list; for example, type1 and type3 true gives [0, 2].
        if ((_enableSkillExportType1 == false) && (_enableSkillExportType2 == false) &&
             (_enableSkillExportType3 == false))
        {
            //检查是否存在非法的参数
            return;
        }
        this._SkillExportTypes.Clear();
        if (_enableSkillExportType1 == true)
        {
            this._SkillExportTypes.Add(0);
        }
        if (_enableSkillExportType2 == true)
        {
            this._SkillExportTypes.Add(1);
        }
        if (_enableSkillExportType3 == true)
        {
            this._SkillExportTypes.Add(2);
        }
        // Only the enemy path receives the collider, attack-object ID and dynamic object, while
        // the friend path receives just the flags and the look-at data.
        if (_isEnemy == true)
        {
            ConfirmSkillExportToEnemyTarget(_characterIDStr, _enableSkillExportType1, _enableSkillExportType2,
                                            _enableSkillExportType3, other, _GlobalAttackObjectUniqueID,
                                            _DynamicAttackObjectRef, _lookAtPosition, _specialPositionFlag);
        }
        else
        {
            ConfirmSkillExportToFriendTarget(_characterIDStr, _enableSkillExportType1,
                                             _enableSkillExportType2, _enableSkillExportType3,
                                             _lookAtPosition, _specialPositionFlag);
        }
    }

    /// <summary>
    /// 技能命中目标处理logic设置的buffs
    /// </summary>
    /// <param name="_target"></param>
    private void ProcessHitedBuffs(iCharacterControllerBaseInterface _target)
    {
        if (this.kBuffList.Count == 0)
        {
            return;
        }
        for(int i=0;i<kBuffList.Count;++i)
        {
            // Each kBuffList pair, filled by the last damage calculation, is attached to the
            // target with its Value, this context's UniqueID and its Key.
            _target.AttachBuffToCharacter(kBuffList[i].Value, this.UniqueID, kBuffList[i].Key, false);
        }
    }
    /// <summary>
    /// 攻击指定敌人
    /// </summary>
    /// <param name="_characterIDStr"></param>
    private void ConfirmSkillExportToEnemyTarget(string _characterIDStr, bool _enableSkillExportType1,
                                       bool _enableSkillExportType2, bool _enableSkillExportType3,
                                       Collider _other, int _GlobalAttackObjectUniqueID,
                                       GameObject _DynamicAttackObjectRef, Vector3 _lookAtPosition, bool _specialPositionFlag)
    {
        if (mSkillIsRunning == false)
        {
            return;
        }
        // The string ID is turned back into a ulong ID before the character is looked up.
        iCharacterControllerBaseInterface TargetCharacterRef = cCharacterManager.Instance.GetCharacterInAllGroup(
            cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_characterIDStr));
        if (TargetCharacterRef == null)
        {
            return;
        }
        if (TargetCharacterRef.AvailableTarget == false)
        {
            //不是有效目标
            return;
        }
        // While the static ship-skill flag is set, the manual character is never damaged by this
        // path.
        if (GameSkillSelect.m_s_bIsExceShipSkill && null != cCharacterManager.Instance.Manual && TargetCharacterRef.ID == cCharacterManager.Instance.Manual.ID)
        {
            return;
        }
        if ((null != cCharacterManager.Instance.Manual && TargetCharacterRef.ID == cCharacterManager.Instance.Manual.ID) && ManualAutoPlayModuleManager.AutoPlay == false)
        {
            GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardHeroState(false);
        }//尽量让副本中有 守护英雄 在主角色的情况下，可以配置到脚本策略中，这里暂时硬编码

        //已经打过的怪物不再参加伤害结算
        if (HitedTargetDict.ContainsKey(
            TargetCharacterRef.ID))
        {
            if (this.mIsEnableHitTargetFilter == true ||
                this.Config.HitOnce == true)
            {

                return;
            }
        }
        else
        {
            HitedTargetDict.Add(TargetCharacterRef.ID, TargetCharacterRef);
        }
        HitRet _ReturnValue = HitRet.HIT_RET_NULL;
        int _FinishDamage = 0;
        int _FinishHealValue = 0;
        int _FinalDamageBack = 0;
        int _SetHitAction = -1;

        if (null == _SkillExportTypes) return;
        if (null == kBuffList) return;
        if (kBuffList.Count > 0)
        {
            // The buff list is emptied so that CalculateDamage, which fills it by ref, holds only
            // this hit's buffs when ProcessHitedBuffs runs at the end.
            kBuffList.Clear();
        }

        // Returns the hit result and fills in the damage, heal, damage-back and hit-action values;
        // a hit action of -1 means no reaction animation.
        _ReturnValue = BattleDamageHelper.CalculateDamage(this.mAttackerID, TargetCharacterRef.ID, (uint)SkillTemplate, _SkillExportTypes,
                                                     ref _FinishDamage, ref _FinishHealValue, ref _FinalDamageBack, ref _SetHitAction,
                                                     ref this.kBuffList);

        // A miss returns before the AI notice, the FSM event, any reaction and the buffs.
        if (HitRet.HIT_RET_MISS == _ReturnValue) return;

        TargetCharacterRef.AIEventHostHited(this.mAttackerID);

        //判断是不是死宝箱子弹，开始掉落
        if (GameWorld.Instance.SpaceID == 50001)
        {
            // In the one space ID checked here, each non-miss hit on a boss creates a drop item at
            // the boss's position.
            if (TargetCharacterRef.Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss)
            {
                DropItemObjectManager.Instance.CreateDropItem(10010, TargetCharacterRef.Root.transform.position, 3.0f);
            }
        }

        // The damage has already been calculated at this point, but without these roots no hit
        // event, reaction or buffs follow.
        if (null == TargetCharacterRef.Root || null == mAttackerRef || null == mAttackerRef.Root)
        {
            return;
        }

        TargetCharacterRef.HitedReceiverAgent.SkillExportEventHandler(
            this.SkillTemplate, TargetCharacterRef.RootPosition,
            _FinishDamage, mAttackerRef.RootPosition);

        // When a collider is given, its HitedAgent must belong to this same target; otherwise the
        // method returns here, skipping the confirm event, the reactions and the buffs.
        if (_other != null)
        {
            HitedAgent hitedAgent = _other.GetComponent<HitedAgent>();
            if (hitedAgent == null)
            {
                return;
            }
            if (hitedAgent.Owner == null)
            {
                return;
            }
            if ( hitedAgent.Owner.ID != TargetCharacterRef.ID)
            {
                return;
            }
            Vector3 _hittedEffectPos;
            // The hit effect is placed on the dedicated transform when there is one, and on the
            // collider's own position otherwise.
            if (hitedAgent.mHitedEffectPositionTransformAgentRef == null)
            {
                _hittedEffectPos = _other.transform.position;
            }
            else
            {
                _hittedEffectPos = hitedAgent.mHitedEffectPositionTransformAgentRef.position;
            }
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitedEffectPosition_vec3, _hittedEffectPos);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_DamagedObject_HitedAgent_Object, hitedAgent);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_Radius_float, hitedAgent.Owner.CharacterRadius);
            SetSkillFsmParameter(
                FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitedPosition_vec3, _other.transform.position);
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_DamagedObject_GameObject, _other.gameObject);
        }
        // These values are set whether or not a collider was given, and the export-type indicator
        // is always written as 0.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_Position_vec3, TargetCharacterRef.RootPosition);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float, TargetCharacterRef.HitEffectScale);
        SetSkillFsmParameter
            (FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int, (int)_ReturnValue);
        //SkillExportType 先
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int,  0);
        SetSkillFsmParameter(
            FSM_Skill_Variable_Name.Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string, _characterIDStr);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_TargetHited_ConfirmSkillExport);

        //播放命中特效，获得受击点坐标信息
        if (-1 != _SetHitAction)
        {
            // With a reaction animation, the color hit effect is played without a direction; with
            // -1 it gets the attacker's position instead.
            TargetCharacterRef.HitedReceiverAgent.PlayHitColorEffect(false);

            //防止技能打击(hero.bytes表)与动态对象的位置不一致时，走另外的方向
            if (_specialPositionFlag == false)
            {
                // Unless the caller asked for a special position, the reaction faces the
                // attacker's root.
                _lookAtPosition = this.mAttackerRef.RootPosition;
            }
            // Setting y to the target's height keeps the facing horizontal, so the target never
            // tilts toward a higher or lower point.
            _lookAtPosition.y = TargetCharacterRef.RootPosition.y;

            switch (_SetHitAction)
            {
                // 100, 101 and 102 choose fixed reactions, 0 to 2 push the target with that value
                // passed as the push kind, and any other value plays no reaction.
                case 100:
                    HitTargetAction(TargetCharacterRef, _lookAtPosition);
                    break;
                case 101:
                    IdleHitTargetAction(TargetCharacterRef, _lookAtPosition);
                    break;
                case 102:
                    HitDownTargetAction(TargetCharacterRef, _lookAtPosition);
                    break;
                case 0:
                case 1:
                case 2:
                    PushTargetAction(TargetCharacterRef, _SetHitAction, _lookAtPosition);
                    break;
                default:
                    break;
            }
        }
        else
        {
            TargetCharacterRef.HitedReceiverAgent.PlayHitColorEffect(true, this.Attacker.RootPosition);
        }
        // A dead target is turned to face the attacker on the horizontal plane, and the one space
        // ID checked above also creates drop items when a boss dies.
        if (TargetCharacterRef.IsDead)
        {
            //判断是不是死宝箱子弹，开始掉落
            if (GameWorld.Instance.SpaceID == 50001)
            {
                if (TargetCharacterRef.Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss)
                {
                    DropItemObjectManager.Instance.CreateDropItem(10010, TargetCharacterRef.Root.transform.position, 3.0f);
                    DropItemObjectManager.Instance.CreateDropItem(10010, TargetCharacterRef.Root.transform.position, 3.0f);
                    DropItemObjectManager.Instance.CreateDropItem(10010, TargetCharacterRef.Root.transform.position, 3.0f);
                    DropItemObjectManager.Instance.CreateDropItem(10010, TargetCharacterRef.Root.transform.position, 3.0f);
                    DropItemObjectManager.Instance.CreateDropItem(10010, TargetCharacterRef.Root.transform.position, 3.0f);
                }
            }

            // 夹角计算貌似不准导致BOSS快死前无法正确执行死亡动作
            _lookAtPosition = this.mAttackerRef.RootPosition;
            _lookAtPosition.y = TargetCharacterRef.RootPosition.y;
            TargetCharacterRef.Root.transform.LookAt(_lookAtPosition);
        }

        // Buffs are applied last, after damage, FSM events and reactions, including on a target
        // that has just died.
        ProcessHitedBuffs(TargetCharacterRef);
    }
}
