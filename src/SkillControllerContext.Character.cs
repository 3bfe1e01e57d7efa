/*
 * Gives a running skill control over its attacking character: animation sequences, weapons and
 * weapon effects, visibility, speed, buffs, effect pausing, locked-target queries, typed key-value
 * scratch data, and hits on friendly targets. Nearly every public entry point first checks
 * mSkillIsRunning. Those that change animation, weapons or speed also require
 * mIsHasAttackerControl, so calls made before the skill runs or after ReleaseAttacker clears
 * control become no-ops or return fallback values. Flags such as mPauseCharacter,
 * mCharacterIsHidden, mIsSetSpeedFactor and mIsActivedWeaponFlag record what was done to the
 * character, so paired calls stay balanced. Timed work goes through TimeDispatcher, and
 * ReleaseAttacker hands the character back and undoes the skill's changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能的上下文
/// </summary>
public partial class SkillControllerContext : iManagedObjectInterface
{
    /// <summary>
    /// 激活技能模型
    /// </summary>
    /// <param name="_deactiveSkinMeshKey"></param>
    /// <param name="_activeSkinMeshKey"></param>
    public void SkillActivedSkinMesh(string _deactiveSkinMeshKey, string _activeSkinMeshKey)
    {
        // All three guards must pass before the attacker swaps models. An empty key on either side
        // makes the call a no-op rather than a one-sided hide or show.
        if (!mSkillIsRunning)
        {
            return;
        }

        if (string.IsNullOrEmpty(_activeSkinMeshKey))
        {
            return;
        }

        if (string.IsNullOrEmpty(_deactiveSkinMeshKey))
        {
            return;
        }

        mAttackerRef.ActivedSkinMesh(_deactiveSkinMeshKey, _activeSkinMeshKey);
    }

    /// <summary>
    /// 播放技能的摄像机动作
    /// </summary>
    public void PlayCameraAction()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // Marks this context's camera action as playing. The scene manager plays it keyed by the
        // attacker ID.
        CameraActionIsPlay = true;
        SceneLogicObjectManager.Instance.PlayCameraAction(mAttackerID);
    }

    /// <summary>
    /// 停止播放技能动作
    /// </summary>
    public void StopCameraAction()
    {
        // Unlike PlayCameraAction, this has no mSkillIsRunning guard. It still stops the camera
        // and clears the flag after the skill has stopped running.
        SceneLogicObjectManager.Instance.StopCameraAction();
        CameraActionIsPlay = false;
    }

    /// <summary>
    /// 隐藏角色
    /// </summary>
    public void HiddenCharacter()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // mCharacterIsHidden makes hide and show idempotent. Repeated HiddenCharacter calls hide
        // the attacker only once, and ShowCharacter only shows a character this context hid.
        if (mCharacterIsHidden)
        {
            return;
        }
        mAttackerRef.Hidden();
        mCharacterIsHidden = true;
    }

    /// <summary>
    /// 显示角色
    /// </summary>
    public void ShowCharacter()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mCharacterIsHidden)
        {
            return;
        }
        mAttackerRef.Show();
        mCharacterIsHidden = false;
    }

    /// <summary>
    /// 获取角色当前动作名称
    /// </summary>
    /// <returns></returns>
    public string GetCurrentActionSequenceActionName()
    {
        if (!mSkillIsRunning)
        {
            // Returns an empty string, not null, when the skill is not running, so callers can
            // compare without a null check.
            return string.Empty;
        }
        return mAttackerRef.AnimationModuleAgent.GetCurrentActionSequenceActionName();
    }

    public void EnableBeAutoLocked()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // mDisableBeAutoLockedFlag records whether this skill has switched off auto-locking on the
        // attacker. Each call sets both the flag and AutoLocked, so the two always agree after a
        // call.
        mDisableBeAutoLockedFlag = false;
        mAttackerRef.AutoLocked = true;
    }

    public void DisableBeAutoLocked()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // Pairs with EnableBeAutoLocked. The flag stays set until the skill enables auto-locking
        // again.
        mDisableBeAutoLockedFlag = true;
        mAttackerRef.AutoLocked = false;
    }

    /// <summary>
    /// 瞬间调整角色角度瞬间看向玩家
    /// </summary>
    public void LookToPlayer()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 当前角色有效,不处理
        if (cCharacterManager.Instance.Manual == null || cCharacterManager.Instance.Manual == mAttackerRef)
        {
            return;
        }
        // The guard above skips the case with no manual character and the case where the attacker
        // is the manual character. This line turns the attacker's root instantly toward the manual
        // character's position, keeping world up as its up axis.
        Vector3 tPos = cCharacterManager.Instance.Manual.mCharacterRootGameObjectRef.transform.position;
        mAttackerRef.mCharacterRootGameObjectRef.transform.LookAt(tPos, Vector3.up);
    }

    /// <summary>
    /// 技能把buff控制权转给技能
    /// </summary>
    /// <param name="_uniqueBuffID"></param>
    public void OwnedBuffHasControl(int _uniqueBuffID)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        // The buff ID parameter is written before the event is sent. This lets the FSM state
        // entered on SkillEvent_OwnedBuff_HasCharacterControl read which buff took control.
        this.SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_OwnedBuff_UniqueID_int, _uniqueBuffID);
        this.SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_OwnedBuff_HasCharacterControl);
    }

    #region 技能数据,以Key-Data的方式记录技能的临时参数
    /// <summary>
    /// Empties the three typed stores but keeps the dictionary instances for later Set calls, and
    /// skips null stores. The stores are independent, so one key can hold a Vector3, a Vector2 and
    /// an int at the same time.
    /// </summary>
    private void ClearSkillData()
    {
        if (SkillDataDictVector3 != null && SkillDataDictVector3.Count > 0)
        {
            SkillDataDictVector3.Clear();
        }

        if (SkillDataDictVector2 != null && SkillDataDictVector2.Count > 0)
        {
            SkillDataDictVector2.Clear();
        }

        if (SkillDataDictInt != null && SkillDataDictInt.Count > 0)
        {
            SkillDataDictInt.Clear();
        }
    }

    /// <summary>
    /// An empty key is ignored. The store is created on first use, and an existing key is
    /// overwritten. For example, SetSkillDataVector3("p", a) then ("p", b) leaves b.
    /// </summary>
    public void SetSkillDataVector3(string _key, Vector3 _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            return;
        }
        if (SkillDataDictVector3 == null)
        {
            SkillDataDictVector3 = new Dictionary<string, Vector3>();
        }

        if (SkillDataDictVector3.ContainsKey(_key))
        {
            SkillDataDictVector3[_key] = _data;
        }
        else
        {
            SkillDataDictVector3.Add(_key, _data);
        }
    }

    /// <summary>
    /// Same rules as the Vector3 setter, applied to the Vector2 store.
    /// </summary>
    public void SetSkillDataVector2(string _key, Vector2 _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            return;
        }
        if (SkillDataDictVector2 == null)
        {
            SkillDataDictVector2 = new Dictionary<string, Vector2>();
        }

        if (SkillDataDictVector2.ContainsKey(_key))
        {
            SkillDataDictVector2[_key] = _data;
        }
        else
        {
            SkillDataDictVector2.Add(_key, _data);
        }
    }

    /// <summary>
    /// Same rules as the other setters. For example, SetSkillDataInt("n", 1) then ("n", 2) leaves 2
    /// under "n".
    /// </summary>
    public void SetSkillDataInt(string _key, int _data)
    {
        if (string.IsNullOrEmpty(_key))
        {
            return;
        }
        if (SkillDataDictInt == null)
        {
            SkillDataDictInt = new Dictionary<string, int>();
        }

        if (SkillDataDictInt.ContainsKey(_key))
        {
            SkillDataDictInt[_key] = _data;
        }
        else
        {
            SkillDataDictInt.Add(_key, _data);
        }
    }

    /// <summary>
    /// Returns the caller's _errorData for an empty key, a store never created, or a missing key. A
    /// stored value equal to _errorData therefore cannot be told apart from absence.
    /// </summary>
    public Vector3 GetSkillDataVector3(string _key, Vector3 _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            return _errorData;
        }
        if (SkillDataDictVector3 != null)
        {
            if (SkillDataDictVector3.ContainsKey(_key))
            {
                return SkillDataDictVector3[_key];
            }
            else
            {
                return _errorData;
            }
        }
        else
        {
            return _errorData;
        }
    }

    /// <summary>
    /// Same fallback rules as the Vector3 getter, for the Vector2 store.
    /// </summary>
    public Vector2 GetSkillDataVector2(string _key, Vector2 _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            return _errorData;
        }
        if (SkillDataDictVector2 != null)
        {
            if (SkillDataDictVector2.ContainsKey(_key))
            {
                return SkillDataDictVector2[_key];
            }
            else
            {
                return _errorData;
            }
        }
        else
        {
            return _errorData;
        }
    }

    /// <summary>
    /// For example, GetSkillDataInt("n", -1) returns -1 until some SetSkillDataInt("n", ...) call
    /// has run, and the stored value afterward.
    /// </summary>
    public int GetSkillDataInt(string _key, int _errorData)
    {
        if (string.IsNullOrEmpty(_key))
        {
            return _errorData;
        }
        if (SkillDataDictInt != null)
        {
            if (SkillDataDictInt.ContainsKey(_key))
            {
                return SkillDataDictInt[_key];
            }
            else
            {
                return _errorData;
            }
        }
        else
        {
            return _errorData;
        }
    }

    #endregion

    /// <summary>
    /// 播放技能动作T-POSE
    /// </summary>
    public void PlayNextSkillAction()
    {
        // Requires attacker control, and does nothing while mSkillIsFirstPlayActionFlag is still
        // set. In this code only AddSkillAction and PlaySkillAction clear that flag.
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // 是跟随FSM第一次动作,切换角色状态
        if (mSkillIsFirstPlayActionFlag)
        {
            return;
        }
        mAttackerRef.AnimationModuleAgent.PlayNextSequenceActionFromSkill(this.UniqueID);
    }

    /// <summary>
    /// 增加播放动作序列动作
    /// </summary>
    /// <param name="_actionSlotName"></param>
    /// <param name="_OnceMode"></param>
    public void AddSkillAction(string _actionSlotName, bool _OnceMode, float _actionPlayLenght, bool _ActionStopMode, bool _crossMode, float _duration, float _destNormalizedTime)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // An empty slot name or a negative play length rejects the action. A length of zero is
        // accepted.
        if (_actionSlotName == string.Empty)
        {
            return;
        }
        if (_actionPlayLenght < 0)
        {
            return;
        }
        // 是跟随FSM第一次动作,切换角色状态
        if (mSkillIsFirstPlayActionFlag)
        {
            // On the skill's first action, the character's current sequence for this UniqueID is
            // stopped and the flag is cleared. Later adds then append to the skill's own sequence
            // instead of stopping it again.
            this.StopSkillActionManual();
            mSkillIsFirstPlayActionFlag = false;
        }
        // this.UniqueID is passed so the animation module attributes the queued action to this
        // skill context.
        mAttackerRef.AnimationModuleAgent.AddActionFromSkill(_actionSlotName, _OnceMode, _actionPlayLenght, _ActionStopMode, _crossMode, _duration, _destNormalizedTime, this.UniqueID);
    }

    /// <summary>
    /// 设置角色位置
    /// </summary>
    /// <param name="position"></param>
    public void SetAttackerPosition(Vector3 position)
    {
        if (!mSkillIsRunning)
        {
            return;
        }


        // The position is converted with MathConvert and sent through GameUnit.REQ_UpdatePos for
        // the attacker ID, then applied locally. Only the running check applies, not attacker
        // control.
        GameUnit.REQ_UpdatePos(mAttackerRef.ID, MathConvert.Convert(position));
        mAttackerRef.SetPosition(position);
    }

    /// <summary>
    /// 获得角色武器发射位置
    /// </summary>
    /// <returns>武器发射位置</returns>
    public Vector3 GetWeaponShootPosition()
    {
        // Falls back to the character root position both when the skill is not running and when
        // the attacker has no shoot transform at index 0. Callers always get a position.
        if (!mSkillIsRunning)
        {
            return mAttackerRef.mCharacterRootGameObjectRef.transform.position;
        }

        Transform attackerWeaponShootPos = mAttackerRef.GetSkillShootPosition(0);
        if (attackerWeaponShootPos == null)
        {
            return mAttackerRef.mCharacterRootGameObjectRef.transform.position;
        }
        return attackerWeaponShootPos.position;
    }

    /// <summary>
    /// 激活武器。
    /// </summary>
    /// <param name="_weaponName"></param>
    public void ChangeWeapon(string _weaponName)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (!mIsHasAttackerControl)
        {
            return;
        }
        // Records that the skill swapped weapons. RestoreDefaultWeapon clears the flag after
        // restoring the default.
        mIsActivedWeaponFlag = true;
        mAttackerRef.ChangeWeapon(_weaponName);
    }

    /// <summary>
    /// 还原默认魔法
    /// </summary>
    public void RestoreDefaultWeapon()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        mAttackerRef.RestoreDefaultWeapon();
        mIsActivedWeaponFlag = false;
    }

    /// <summary>
    /// 激活右手武器
    /// </summary>
    public void ActivedRightHandWeapon()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        mAttackerRef.ActivedRightHandWeapon();
    }

    /// <summary>
    /// 激活左手武器
    /// </summary>
    public void ActivedLeftHandWeapon()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        mAttackerRef.ActivedLeftHandWeapon();
    }

    /// <summary>
    /// 关闭右手武器
    /// </summary>
    public void DeactivedRightHandWeapon()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        mAttackerRef.DeactivedRightHandWeapon();
    }

    public GameObject GetHandWeaponDummyObject(bool isRight)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        // Checks only that the skill is running, not control. Returns null when it is not running,
        // otherwise the right or left hand link dummy chosen by isRight.
        return isRight ? mAttackerRef.GetRightHandWeaponLinkDummy() : mAttackerRef.GetLeftHandWeaponLinkDummy();
    }

    public void DeactivedLeftHandWeapon()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        mAttackerRef.DeactivedLeftHandWeapon();
    }

    /// <summary>
    /// 设置角色速度->要成对调用
    /// </summary>
    /// <param name="_speed"></param>
    public void SetCharacterSpeedFactor(float _speed)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // Zero or negative factors are rejected. The scale is registered under this.UniqueID, and
        // ResumeCharacterSpeedFactor removes it by the same ID, so calls must be made in pairs
        // from the same context.
        if (_speed <= 0)
        {
            return;
        }
        mAttackerRef.SetSpeedScaleFromSkill(this.UniqueID, _speed);
        mIsSetSpeedFactor = true;
    }

    /// <summary>
    /// 恢复角色速度->要成对调用
    /// </summary>
    public void ResumeCharacterSpeedFactor()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // Clears mIsSetSpeedFactor only after the attacker has dropped this context's speed scale.
        mAttackerRef.ResumeSpeedFromSkill(this.UniqueID);
        mIsSetSpeedFactor = false;
    }

    /// <summary>
    /// 暂停指定效果->帧数后自动恢复
    /// </summary>
    /// <param name="_effectobj"></param>
    /// <param name="FrameCount"></param>
    public void PauseEffect(GameObject _effectobj, int FrameCount)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (_effectobj == null)
        {
            return;
        }
        EffectInstanceController tEffCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (tEffCtrl == null)
        {
            return;
        }
        // FrameCount below 1 is rejected. For example, PauseEffect(obj, 3) pauses the effect now
        // and schedules AutoResumeEffectHandler 3 frames later.
        if (FrameCount < 1)
        {
            return;
        }
        EffectResumeEvent tEvt = TimerEventCreater.Timer<EffectResumeEvent>();
        if (tEvt != null)
        {
            // The effect is paused only once a timer event object was obtained. An effect paused
            // here always has a resume scheduled.
            tEffCtrl.Pause();
            tEvt.mEffectInstanceControllerRef = tEffCtrl;

            // The timer ID returned by TimeDispatcher is kept in mUsedTimerIDList. The event
            // carries the controller reference to the handler.
            this.mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(this.AutoResumeEffectHandler, tEvt, FrameCount, false));
        }
    }

    /// <summary>
    /// Resumes the effect carried by the timer event when the cast succeeds and the controller
    /// reference is still set. Unlike AutoResumeCharacterAnimationHandler, it does not touch
    /// mUsedTimerIDList.
    /// </summary>
    private void AutoResumeEffectHandler(float time, TimerEventObject _event)
    {
        EffectResumeEvent eve = _event as EffectResumeEvent;
        if (eve != null && eve.mEffectInstanceControllerRef != null)
        {
            eve.mEffectInstanceControllerRef.Resume();
        }
    }

    /// <summary>
    /// 暂停指定效果
    /// </summary>
    /// <param name="_effectobj"></param>
    public void PauseEffect(GameObject _effectobj)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (_effectobj == null)
        {
            return;
        }
        EffectInstanceController tEffCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (tEffCtrl == null)
        {
            return;
        }
        // This overload schedules no resume. The effect stays paused until something calls
        // ResumeEffect on it.
        tEffCtrl.Pause();
    }

    /// <summary>
    /// 恢复指定效果播放
    /// </summary>
    /// <param name="_effectobj"></param>
    public void ResumeEffect(GameObject _effectobj)
    {
        // There is no mSkillIsRunning guard. An effect paused by the skill can still be resumed
        // after the skill stops running.
        if (_effectobj == null)
        {
            return;
        }
        EffectInstanceController tEffCtrl = _effectobj.GetComponent<EffectInstanceController>();
        if (tEffCtrl == null)
        {
            return;
        }
        tEffCtrl.Resume();
    }

    /// <summary>
    /// 短暂暂停角色动作->帧数后自动恢复
    /// </summary>
    /// <param name="FrameCount"></param>
    public void PauseCharacterAnimation(int FrameCount)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        if (FrameCount < 1)
        {
            return;
        }
        // Rejected while already paused, so at most one timed resume from this method is pending
        // through _PauseAnimationTimeEvent.
        if (mPauseCharacter)
        {
            return;
        }

        _PauseAnimationTimeEvent = TimerEventCreater.Timer<TimerEventObject>();
        // The timer is registered before the pause. PauseCharacterAnimation() then sets
        // mPauseCharacter, so the handler finds the flag set when it fires.
        mUsedTimerIDList.Add(TimeDispatcher.Instance.Timer(AutoResumeCharacterAnimationHandler, _PauseAnimationTimeEvent, (uint)FrameCount, false));

        PauseCharacterAnimation();
    }

    private void AutoResumeCharacterAnimationHandler(float time, TimerEventObject _event)
    {
        // Removes this timer's ID from mUsedTimerIDList, returns the event to TimerEventCreater,
        // and clears the field before resuming. ResumeCharacterAnimation still applies its running
        // and control checks, so no resume happens after control was released.
        mUsedTimerIDList.Remove(_event.UniqueID);
        TimerEventCreater.Discard(_event);
        _PauseAnimationTimeEvent = null;
        ResumeCharacterAnimation();
    }

    /// <summary>
    /// 暂停角色动作
    /// </summary>
    public void PauseCharacterAnimation()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        if (mPauseCharacter)
        {
            return;
        }
        // Set before PauseAction. ResumeCharacterAnimation only calls ResumeAction when this flag
        // is set, so a resume without a matching pause is a no-op.
        mPauseCharacter = true;

        mAttackerRef.AnimationModuleAgent.PauseAction();
    }

    /// <summary>
    /// 恢复角色动作
    /// </summary>
    public void ResumeCharacterAnimation()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        if (!mPauseCharacter)
        {
            return;
        }
        // The flag is cleared only after the resume call, keeping it true while the character is
        // paused.
        mAttackerRef.AnimationModuleAgent.ResumeAction();
        mPauseCharacter = false;
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="SkillTemplateID"></param>
    public void DirectFiredSubSkill(int SkillTemplateID, Vector3 SkillPostion, bool BundingCharacter = true, string dummyObjectName = "Root")
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // Fires the sub-skill through the exec module with this context's UniqueID. Does nothing
        // when there is no exec module reference.
        if (mSkillExecModuleAgentRef != null)
        {
            mSkillExecModuleAgentRef.DirectFiredSubSkill(SkillTemplateID, UniqueID, SkillPostion, BundingCharacter, dummyObjectName);
        }
    }

    /// <summary>
    /// 添加角色拥有的Buff
    /// </summary>
    /// <param name="buffUniqueID"></param>
    public void AddOwnedBuff(int buffUniqueID)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // Records a buff unique ID as owned by this skill. OwnedBuffFinished removes it when the
        // buff ends.
        mOwnedBuffs.Add(buffUniqueID);
    }

    /// <summary>
    /// 通知Buff已经结束
    /// </summary>
    /// <param name="buffUniqueID"></param>
    public void OwnedBuffFinished(int buffUniqueID, int _message)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // The exit message is written before the event is sent, so the FSM state handling
        // SkillEvent_OwnedBuff_Finished can read it. The FSM is notified even for an ID that was
        // never added through AddOwnedBuff.
        this.SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_Chararcter_FsmVarName_OwnedBuff_ExitMessage_int, _message);
        this.SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_OwnedBuff_Finished);

        if (mOwnedBuffs.Contains(buffUniqueID))
        {
            mOwnedBuffs.Remove(buffUniqueID);
        }
    }

    /// <summary>
    /// 角色是否是锁定的角色
    /// </summary>
    /// <param name="_characterIDstr"></param>
    /// <returns></returns>
    public bool CharacterIsLockedTarget(string _characterIDstr)
    {
        if (!mSkillIsRunning)
        {
            return false;
        }
        if (_characterIDstr == string.Empty)
        {
            return false;
        }
        // With no locked target, ErrorUniqueCharacterID comes back and the answer is false.
        // Otherwise the locked ulong ID is compared with the ID converted from the string.
        ulong tAttackTargetID = mAttackerRef.EvniDataSupportSyncModule.GetLockedAttackTargetID();
        if (tAttackTargetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return false;
        }

        return tAttackTargetID == cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_characterIDstr);
    }

    /// <summary>
    /// 获取当前锁定目标的唯一ID
    /// </summary>
    /// <returns></returns>
    public string GetLockedTargetIDString()
    {
        if (!mSkillIsRunning)
        {
            return string.Empty;
        }
        // An empty string means either that the skill is not running or that there is no locked
        // target.
        ulong tAttackTargetID = mAttackerRef.EvniDataSupportSyncModule.GetLockedAttackTargetID();
        if (tAttackTargetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return string.Empty;
        }
        return cCharacterManager.Instance.GetCharacterStringIDFromUlongID(tAttackTargetID);
    }

    /// <summary>
    /// 获取当前锁定目标的唯一ID
    /// </summary>
    /// <returns></returns>
    public ulong GetLockedTargetID()
    {
        if (!mSkillIsRunning)
        {
            return cCharacterManager.ErrorUniqueCharacterID;
        }
        // Passes through whatever the sync module reports, which may itself be
        // ErrorUniqueCharacterID when nothing is locked.
        return mAttackerRef.EvniDataSupportSyncModule.GetLockedAttackTargetID();
    }

    /// <summary>
    /// 获取锁定的目标位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetLockedTargetPosition()
    {
        // Falls back to the attacker's RootPosition in three cases: the skill is not running,
        // there is no locked target, or the locked ID is not found in any character group. A found
        // target yields its root GameObject's transform position.
        if (!mSkillIsRunning)
        {
            return mAttackerRef.RootPosition;
        }
        // 有锁定目标就用锁定目标处理
        ulong tAttackTargetID = mAttackerRef.EvniDataSupportSyncModule.GetLockedAttackTargetID();
        if (tAttackTargetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return mAttackerRef.RootPosition;
        }
        iCharacterControllerBaseInterface tTargetCharacterRef = cCharacterManager.Instance.GetCharacterInAllGroup(tAttackTargetID);
        if (tTargetCharacterRef == null)
        {
            return mAttackerRef.RootPosition;
        }

        return tTargetCharacterRef.mCharacterRootGameObjectRef.transform.position;
    }

    /// <summary>
    /// 技能使用Buff放到锁定目标。
    /// </summary>
    /// <param name="_buffTemplateID"></param>
    public bool RequestAttachBuffToLockedTarget(int _buffTemplateID)
    {
        if (!mSkillIsRunning)
        {
            return false;
        }
        // Rejects unknown buff templates before looking up the target. Returns false without
        // sending a request when the template or the locked target is invalid.
        if (!BuffControllerContextManager.Instance.Valid(_buffTemplateID))
        {
            return false;
        }
        ulong tAttackTargetID = mAttackerRef.EvniDataSupportSyncModule.GetLockedAttackTargetID();
        if (tAttackTargetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return false;
        }
        iCharacterControllerBaseInterface tTargetCharacterRef = cCharacterManager.Instance.GetCharacterInAllGroup(tAttackTargetID);
        if (tTargetCharacterRef == null)
        {
            return false;
        }
        // The attacker is the source, and the skill template ID and context ID go with the
        // request. The return value is the buff manager's result.
        return BuffControllerContextManager.Instance.RequestBuffToTarget(mAttackerID, tAttackTargetID, this.mSkillTemplateID, this.mUniqueSkillControllerContextID, _buffTemplateID);
    }

    /// <summary>
    /// 向技能目标附加一个Buff
    /// </summary>
    /// <param name="TargetCharacterIDString"></param>
    /// <param name="_buffTemplateID"></param>
    public bool RequestAttachBuffToTarget(string TargetCharacterIDString, int _buffTemplateID)
    {
        if (!mSkillIsRunning)
        {
            return false;
        }
        if (!BuffControllerContextManager.Instance.Valid(_buffTemplateID))
        {
            return false;
        }
        ulong TargetCharacterID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(TargetCharacterIDString);
        // A converted ID of 0 counts as no such character. The character must also exist in some
        // group before the request goes out.
        if (TargetCharacterID == 0)
        {
            return false;
        }

        iCharacterControllerBaseInterface tTargetCharacterRef = cCharacterManager.Instance.GetCharacterInAllGroup(TargetCharacterID);
        if (tTargetCharacterRef == null)
        {
            return false;
        }
        return BuffControllerContextManager.Instance.RequestBuffToTarget(mAttackerID, TargetCharacterID, this.mSkillTemplateID, this.mUniqueSkillControllerContextID, _buffTemplateID);
    }

    /// <summary>
    /// 向自身添加一个Buff
    /// </summary>
    /// <param name="_buffTemplateID"></param>
    public bool RequestAttachBuffToSkiller(int _buffTemplateID)
    {
        if (!mSkillIsRunning)
        {
            return false;
        }
        if (!BuffControllerContextManager.Instance.Valid(_buffTemplateID))
        {
            return false;
        }
        // The attacker is both source and target, so no character lookup is done. Only the buff
        // template is validated.
        return BuffControllerContextManager.Instance.RequestBuffToTarget(mAttackerID, mAttackerID, this.mSkillTemplateID, this.mUniqueSkillControllerContextID, _buffTemplateID);
    }

    /// <summary>
    /// 激活攻击可用物体
    /// </summary>
    public void EnableMeleeWeaponAttackObject(string _specialIDStr, bool _enableHitSpcialID, bool _enableHitFilter)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        mIsEnableHitTargetFilter = _enableHitFilter;
        // Each enabling starts with an empty HitedTargetDict, so hits recorded under a previous
        // enabling do not carry over.
        if (HitedTargetDict.Count > 0)
        {
            HitedTargetDict.Clear();
        }

        if (_enableHitSpcialID)
        {
            ulong specialID = cCharacterManager.ErrorUniqueCharacterID;
            // In special-ID mode, the attack object is enabled only when the string is a valid
            // unique character ID. Otherwise nothing is enabled and mIsEnableWeaponAttackObject is
            // left unchanged.
            if (!string.IsNullOrEmpty(_specialIDStr) && cCharacterManager.ValidUniqueIDStr(_specialIDStr))
            {
                specialID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_specialIDStr);
                this.mIsEnableWeaponAttackObject = true;
                mAttackerRef.EnableMeleeWeaponAttackObject(this.UniqueID, specialID, true);
            }
        }
        else
        {
            this.mIsEnableWeaponAttackObject = true;
            // Without a special ID, the attack object is enabled against any target, with
            // ErrorUniqueCharacterID as the special ID.
            mAttackerRef.EnableMeleeWeaponAttackObject(this.UniqueID, cCharacterManager.ErrorUniqueCharacterID, false);
        }
    }

    /// <summary>
    /// 关闭攻击为可用
    /// </summary>
    public void DisableMeleeWeaponAttackObject()
    {
        // The hit filter flag is cleared even without attacker control. There is no
        // mSkillIsRunning guard, so this also works after the skill has stopped running.
        mIsEnableHitTargetFilter = false;
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        if (mIsHasAttackerControl)
        {
            mAttackerRef.DisableMeleeWeaponAttackObject();
            this.mIsEnableWeaponAttackObject = false;
        }
    }

    /// <summary>
    /// 开启武器特效
    /// </summary>
    public void SwicthOnWeapon()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // mIsSwicthOffWeapon records whether the skill last turned the weapon effect off.
        // SwitchOffWeapon sets it.
        mIsSwicthOffWeapon = false;
        mAttackerRef.SwitchOnWeapon();
    }

    /// <summary>
    /// Has no mSkillIsRunning guard and requires only attacker control, so the weapon effect can be
    /// turned off during teardown.
    /// </summary>
    public void SwitchOffWeapon()
    {
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        if (mIsHasAttackerControl)
        {
            mAttackerRef.SwitchOffWeapon();
            mIsSwicthOffWeapon = true;
        }
    }

    /// <summary>
    /// 播放技能动作
    /// </summary>
    /// <param name="_skillActionSlotName"></param>
    /// <param name="playOnce"></param>
    public void PlaySkillAction(string _skillActionSlotName, bool playOnce = true)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // 是跟随FSM第一次动作,切换角色状态
        if (mSkillIsFirstPlayActionFlag)
        {
            // Same first-action handling as AddSkillAction. This method then plays the slot
            // directly rather than queueing it, and accepts any slot name.
            this.StopSkillActionManual();
            mSkillIsFirstPlayActionFlag = false;
        }
        mAttackerRef.AnimationModuleAgent.PlayActionFromSkill(_skillActionSlotName, playOnce, this.UniqueID);
    }

    /// <summary>
    /// 获取角色身上的虚拟物体
    /// </summary>
    /// <returns></returns>
    public GameObject GetDummyObjectFromAttacker(string dummobjectName)
    {
        if (!mSkillIsRunning)
        {
            // Returns the attacker's Root when the skill is not running, otherwise the named dummy
            // object from the attacker.
            return mAttackerRef.Root;
        }
        if (mAttackerRef != null)
        {
            return mAttackerRef.GetDummyObject(dummobjectName);
        }
        return mAttackerRef.Root;
    }

    /// <summary>
    /// 获取角色虚拟位置
    /// </summary>
    /// <param name="dummyObjectName"></param>
    /// <param name="_offset"></param>
    /// <param name="_eulerAngle"></param>
    public void GetDummyPositionAndEulerFromAttacker(string dummyObjectName, Vector3 _offset, bool _isGround, Vector3 _errorPosition, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        // The outputs are preset to _errorPosition and a zero rotation before the attacker fills
        // them. Anything GetDummyPositionAndEuler leaves unwritten keeps these defaults. There is
        // no running check here.
        _position = _errorPosition;
        _eulerAngle = Vector3.zero;
        mAttackerRef.GetDummyPositionAndEuler(dummyObjectName, _offset, _isGround, ref _position, ref  _eulerAngle);
    }

    public void StopSkillActionManual()
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // 无角色控制权
        if (!mIsHasAttackerControl)
        {
            return;
        }
        // Stops only the sequence registered under this context's UniqueID.
        mAttackerRef.AnimationModuleAgent.StopSequenceActionManualFromSkill(this.UniqueID);
    }

    public void StopTraceSkillTarget()
    {
        // Stops tracing only if this context started it, then clears the flag, so repeated calls
        // are harmless. There is no running check.
        if (TraceSkillTargetProcessFlag)
        {
            mAttackerRef.StopTraceTarget();
            TraceSkillTargetProcessFlag = false;
        }
    }

    /// <summary>
    /// 释放使用技能的角色
    /// </summary>
    public void ReleaseAttacker()
    {
        // Runs only once per control grant. It undoes the skill's effects on the character,
        // handles born and non-born endings, and then gives up control.
        if (!mSkillIsRunning)
        {
            return;
        }
        if (!mIsHasAttackerControl)
        {
            return;
        }

        if (IsAutoPlayGhostEffect) { StopGhostEffect(); }

        // 关闭拖尾
        if (mAttackerRef != null)
        {
            // Disables and hides the mesh of the first XWeaponTrail found under the attacker root.
            Xft.XWeaponTrail mTrail = mAttackerRef.Root.transform.GetComponentInChildren<Xft.XWeaponTrail>();
            if (mTrail) { mTrail.enabled = false; mTrail.hideMesh(); }
        }

        if (mIsHasAttackerControl)
        {
            if (mSkillControllerContextConfigDataRef.IsBornSkill)
            {
                // If a born skill leaves the attacker on a blocked nav-ground cell, the attacker
                // is moved to mSkillTargetPosition. SetAttackerPosition needs only the running
                // check, so it works here and also sends the position request.
                if (NavigationCommon.IsBlockNavLayerGround(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    this.SetAttackerPosition(mSkillTargetPosition);
                }

                mAttackerRef.BornState = false;
      
                // 角色在出生技能完成会广播，角色显示出现光柱【服务器没有发出出生完成技能，因此自己行为】
                GameBattleEntity attackerBornEntity = GameEntityManager.Get(this.mAttackerID);
                if (attackerBornEntity != null)
                {
                    // Ends the born spell on the attacker's battle entity when one is registered
                    // under the attacker ID.
                    attackerBornEntity.EndBornSpell();
                }

                // boss出生完成
                if (UIBattleWndDAL.Instance.IsBoss(this.mAttackerID))
                {
                    this._StopBossAppearEffect();
                }
            }
            else
            {
                // For other skills, the sync position is reset only when the attacker stands on a
                // valid nav-ground position.
                if (NavigationCommon.ValidPositionNavLayerGround(mAttackerRef.RootPosition.x, mAttackerRef.RootPosition.z))
                {
                    mAttackerRef.ResetSyncPosition();
                }
            }
            this.StopTraceSkillTarget();

            if (mDisableManualCommandFlag)
            {
                // Turns manual skill commands back on when the skill had disabled them through
                // mDisableManualCommandFlag.
                this.EnableManualSkillCommand();
            }
            // Cleared before animation control is unregistered and the exec module is notified.
            // Any control-guarded method called back during those steps returns early.
            mIsHasAttackerControl = false;

            // 关闭防推回处理
            if (mSkillControllerContextConfigDataRef.mEnableAntiPushBack)
            {
                // Anti-push-back is stopped only for configs that enabled it.
                mAttackerRef.PositionSyncAgent.StopSkillAntiPushProcess();
            }

            // Animation control is released by mUniqueSkillControllerContextID, the same ID used
            // for this context's buff requests.
            mAttackerRef.AnimationModuleAgent.SkillUnregisterCharacterAnimationControl(mUniqueSkillControllerContextID);

            mSkillExecModuleAgentRef.ReleaseAttacker(this);
            mAttackerRef.SkillReleaseAttacker(SkillTemplate);

            if (DisableManualCommandFlag)
            {
                if (mAttackerRef != null)
                {
                    // When DisableManualCommandFlag is set, the attacker executes manual commands
                    // again and the flag is cleared.
                    mAttackerRef.ExecManualCommand = true;
                }
                DisableManualCommandFlag = false;
            }
            // m_bIsRelease records that release ran. A second ReleaseAttacker call returns at the
            // control check, since control is now false.
            m_bIsRelease = true;
        }
    }

    /// <summary>
    /// 攻击者死亡
    /// </summary>
    public void AttackerIsDead()
    {

    }

    #region 技能APM请求

    /// <summary>
    /// 技能只攻击自己
    /// </summary>
    public void SkillToHitSelf()
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        // Reuses the target list, clears it, and fills it with only the attacker's ID.
        if (mSkillFriendTargetIDList == null)
        {
            mSkillFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mSkillFriendTargetIDList.Clear();
        }

        mSkillFriendTargetIDList.Add(this.mAttackerID);

        if (mSkillFriendTargetIDList.Count > 0)
        {
            // A zero-delay timer with a null event defers the hit to
            // SendAllFriendSkillTargetMessageHandler instead of applying it inside this call.
            TimeDispatcher.Instance.Timer(this.SendAllFriendSkillTargetMessageHandler, null, 0u, false);
        }
    }

    /// <summary>
    /// 攻击友军：此点为原点，半径设场为范围，该范围内的友军角色都受到伤害
    /// </summary>
    public void SkillToFriendInRound(Vector2 _Pos, float _radius,bool ExcHost = false)
    {
        // _Pos is a ground-plane point: x pairs with RootPosition.x and y with RootPosition.z.
        // Inclusion needs a distance strictly below _radius. For example, with _Pos (0,0) and
        // radius 5, a target at root (3, h, 4) is at distance 5 and is left out.
        if (!mSkillIsRunning)
        {
            return;
        }

        if (mSkillFriendTargetIDList == null)
        {
            mSkillFriendTargetIDList = new List<ulong>();
        }
        else
        {
            mSkillFriendTargetIDList.Clear();
        }

        // The list is cleared before the radius check. A zero or negative radius leaves the
        // targets empty and sends nothing.
        if (_radius <= 0)
        {
            return;
        }

        // Enemy-camp casters select from damageable enemies, including the caster unless ExcHost
        // is set. All other camps select from the friends list, always excluding the caster at
        // that step.
        if (this.mCamp == CharacterCamp.Camp_Enemy)
        {
            List<iCharacterController_Damaged_Interface> tEnemyList = cCharacterManager.Instance.DamagedableEnemyList;
            if (tEnemyList.Count > 0)
            {
                for (int i = 0; i < tEnemyList.Count; i++)
                {
                    // 存活目标
                    if (tEnemyList[i].AvailableTarget)
                    {
                        iCharacterController_Damaged_Interface EnemyTarget = tEnemyList[i];
                        if (ExcHost && EnemyTarget.ID == mAttackerID)
                        {
                            continue;
                        }
                        Vector2 EnemyPos = new Vector2();
                        EnemyPos.x = EnemyTarget.RootPosition.x;
                        EnemyPos.y = EnemyTarget.RootPosition.z;
                        if (Vector2.Distance(_Pos, EnemyPos) < _radius)
                        {
                            mSkillFriendTargetIDList.Add(EnemyTarget.ID);
                        }
                    }
                }
            }
        }
        else
        {
            List<cFriendController> tFriendList = cCharacterManager.Instance.FriendsList;
            if (tFriendList.Count > 0)
            {
                for (int i = 0; i < tFriendList.Count; i++)
                {
                    // 存活目标
                    if (tFriendList[i].AvailableTarget)
                    {
                        iCharacterControllerBaseInterface FriendTarget = tFriendList[i];
                        if (FriendTarget.ID != mAttackerID)
                        {
                            Vector2 FriendPos = new Vector2();
                            FriendPos.x = FriendTarget.RootPosition.x;
                            FriendPos.y = FriendTarget.RootPosition.z;
                            if (Vector2.Distance(_Pos, FriendPos) < _radius)
                            {
                                mSkillFriendTargetIDList.Add(FriendTarget.ID);
                            }
                        }
                    }
                }
            }

            // A Camp_Friend caster also considers the Player, with the same distance test but
            // without the AvailableTarget check.
            if (mCamp == CharacterCamp.Camp_Friend)
            {
                iCharacterControllerBaseInterface ManualTarget = null;
                if (cCharacterManager.Instance.Player != null)
                {
                    ManualTarget = cCharacterManager.Instance.Player;
                }

                if (ManualTarget != null)
                {
                    Vector2 ManualPos = new Vector2();
                    ManualPos.x = ManualTarget.RootPosition.x;
                    ManualPos.y = ManualTarget.RootPosition.z;
                    if (Vector2.Distance(_Pos, ManualPos) < _radius)
                    {
                        mSkillFriendTargetIDList.Add(ManualTarget.ID);
                    }
                }
            }

            if (!ExcHost)
            {
                // Unless ExcHost is set, the caster is appended without any distance check.
                mSkillFriendTargetIDList.Add(this.mAttackerID);
            }
        }
        if (mSkillFriendTargetIDList.Count > 0)
        {
            TimeDispatcher.Instance.Timer(this.SendAllFriendSkillTargetMessageHandler, null, 0u, false);
        }
    }

    /// <summary>
    /// 通知所有友方技能目标
    /// </summary>
    /// <param name="time"></param>
    private void SendAllFriendSkillTargetMessageHandler(float time, TimerEventObject _timerEvent)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        // Reads the list when the timer fires. A later SkillToFriendInRound or SkillToHitSelf call
        // before then replaces the targets, and each ID is rechecked with SkillValidCharacter
        // before the hit event.
        if (mSkillFriendTargetIDList.Count > 0)
        {
            for (int i = 0; i < mSkillFriendTargetIDList.Count; i++)
            {
                if (cCharacterManager.SkillValidCharacter(mSkillFriendTargetIDList[i]))
                {
                    this.SkillAttackFriendTargetEvent(mSkillFriendTargetIDList[i]);
                }
            }
        }
    }
    #endregion
}
