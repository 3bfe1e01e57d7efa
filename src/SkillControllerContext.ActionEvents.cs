/*
 * Exposes read-only views of a released skill's config, attacker and primary controller object,
 * and turns animation, checkpoint and timer events into parameters and events for the skill's
 * FSMs. Every animation-event entry point does nothing unless mSkillIsRunning is set. When it
 * runs, it writes its argument into a shared FSM variable and then sends the event, so the
 * listening FSMs read the new value while they handle it. The SetSkillFsmParameter overloads copy
 * one named value to six FSM components, skipping any that are disabled.
 * ConfirmSkillExportToFriendTarget resolves a character, records it in HitedTargetDict, calculates
 * damage, notifies the target, publishes the hit data to the FSMs, applies a reaction chosen by
 * the checkpoint indicator and then processes buffs.
 */
using UnityEngine;

/*
*  这个类只负责控制 释放出来的技能控制器.
*/

public partial class SkillControllerContext : iManagedObjectInterface
{
    public int UniqueID
    {
        get { return mUniqueSkillControllerContextID; }
    }

    /// <summary>
    /// Falls back to SkillControllerContextConfigData.DefaultMaxAttackDis while no config reference
    /// is set. The other config-backed properties below read mSkillControllerContextConfigDataRef
    /// without such a check, so they need it to be assigned first.
    /// </summary>
    public float MaxSkillDistance
    {
        get
        {
            if (mSkillControllerContextConfigDataRef == null)
                return SkillControllerContextConfigData.DefaultMaxAttackDis;

            return mSkillControllerContextConfigDataRef.mMaxAttackDis;
        }
    }
    public int SkillTemplate
    {
        get
        {
            return mSkillTemplateID;
        }
    }

    public SkillControllerContextConfigData Config
    {
        get { return mSkillControllerContextConfigDataRef; }
    }

    /// <summary>
    /// Enemy-camp attackers and attackers whose Manual flag is false get a capped alive time. If
    /// the configured time is strictly above EnemySkillAliveTimeMaxLimit,
    /// EnemySkillAliveTimeDefault is returned instead of the limit itself. For example, with limit
    /// L and default D, a configured time of L is kept, while L plus any amount yields D. Manual
    /// attackers outside the enemy camp always get the configured value. Both mAttackerRef and the
    /// config must be non-null.
    /// </summary>
    public float SkillAliveTime
    {
        get
        {
            if(mAttackerRef.Camp == CharacterCamp.Camp_Enemy || !mAttackerRef.Manual)
            {
                if (mSkillControllerContextConfigDataRef.mSkillAliveTime > SkillControllerContextConfigData.EnemySkillAliveTimeMaxLimit)
                {
                    return SkillControllerContextConfigData.EnemySkillAliveTimeDefault;
                }
                else
                {
                    return mSkillControllerContextConfigDataRef.mSkillAliveTime;
                }
            }else
            {
                return mSkillControllerContextConfigDataRef.mSkillAliveTime;
            }
        }
    }

    /// <summary>
    /// IsBornSkill, IsSprintSkill and IsNorMallSkill all read through Config with no fallback, so
    /// each one dereferences the config reference directly.
    /// </summary>
    public bool IsBornSkill
    {
        get { return Config.IsBornSkill; }
    }

    public bool IsSprintSkill
    {
        get { return Config.IsSprintSkill; }
    }

    public bool IsNorMallSkill
    {
        get { return Config.IsNormalSkill; }
    }

    public float SkillChantTime
    {
        get { return mSkillControllerContextConfigDataRef.mSkillChantTime; }
    }

    public float SkillLeadingTime
    {
        get { return mSkillControllerContextConfigDataRef.mSkillLeadingTime; }
    }

    /// <summary>
    /// Write-only: this part of the class only stores the value in mParentSkillUniqueID and never
    /// reads it back.
    /// </summary>
    public int ParentSkillID{
        set
        {
            mParentSkillUniqueID = value;
        }
    }

    /// <summary>
    /// Proxies the transform of SkillPrimaryController. While that object is null, reads return
    /// Vector3.zero and writes are silently dropped, so a zero result does not prove the skill sits
    /// at the origin.
    /// </summary>
    public Vector3 Position
    {
        get
        {
            if (SkillPrimaryController == null)
                return Vector3.zero;

            return SkillPrimaryController.transform.position;
        }
        set
        {
            if (SkillPrimaryController != null)
                SkillPrimaryController.transform.position = value;
        }
    }

    /// <summary>
    /// Returns the same object that Position uses, and may be null.
    /// </summary>
    public GameObject MainController
    {
        get
        {
            return SkillPrimaryController;
        }
    }
    public iCharacterControllerBaseInterface Attacker
    {
        get
        {
            return mAttackerRef;
        }
    }

    /// <summary>
    /// Mirrors mSkillIsRunning, the flag that gates the hit confirmation and every animation-event
    /// and checkpoint handler below.
    /// </summary>
    public bool Running
    {
        get
        {
            return mSkillIsRunning;
        }
    }

    /// <summary>
    /// Handles one confirmed hit on a character named by a string ID. _specialPositionFlag picks
    /// whether the reaction origin is the attacker's root position or _lookAtPosition. Damage is
    /// calculated with the _SkillExportTypes field and the SkillTemplate ID.
    /// </summary>
    private void ConfirmSkillExportToFriendTarget(
        string _characterIDStr,
        bool _enableSkillExportType1,
        bool _enableSkillExportType2,
        bool _enableSkillExportType3,Vector3 _lookAtPosition,bool _specialPositionFlag)
    {
        if (!mSkillIsRunning)
            return;

        // Two-step lookup: the string ID is first converted to the ulong ID and then searched
        // across all character groups. An unknown or unavailable character ends the call with no
        // side effects.
        iCharacterControllerBaseInterface kCharacterController = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_characterIDStr));
        if (kCharacterController == null)
            return;

        if (!kCharacterController.AvailableTarget)
            return;

        // The first hit on a target records it in HitedTargetDict. A repeat hit is dropped when
        // the hit-target filter is on or the config is HitOnce; otherwise it is processed again
        // and the dictionary stays unchanged. Recording happens before the damage calculation, so
        // a target that is then missed still counts as hit.
        if (HitedTargetDict.ContainsKey(kCharacterController.ID))
        {
            if(mIsEnableHitTargetFilter || Config.HitOnce)
                return;
        }
        else
        {
            HitedTargetDict.Add(kCharacterController.ID, kCharacterController);
        }

        HitRet kHitRet = HitRet.HIT_RET_NULL;
        int kSeed = 0;
        int kTemplateIDFromAttacker = 0;
        int kTemplateIDFromHitted = 0;
        // Starts at -1 so that, with the ref output below, -1 still means no reaction if the
        // calculation leaves it unchanged.
        int kCheckPointIndicator = -1;
        // kBuffList is a reused field rather than a local. Clearing it keeps buffs from a previous
        // target out of this hit's ProcessHitedBuffs.
        if (kBuffList.Count > 0)
            kBuffList.Clear();

        // CalculateDamage also returns, through ref parameters, the random seed, a checkpoint
        // indicator and the buff list. The indicator is -1 when the hit causes no knockback or hit
        // reaction.
        kHitRet = BattleDamageHelper.CalculateDamage(mAttackerID, kCharacterController.ID,(uint)SkillTemplate, _SkillExportTypes, ref kSeed,ref kTemplateIDFromAttacker,ref kTemplateIDFromHitted,ref kCheckPointIndicator,ref kBuffList);

        // A miss returns before the receiver notification, the FSM update, any reaction and buff
        // processing, but leaves the target recorded in HitedTargetDict.
        if (kHitRet == HitRet.HIT_RET_MISS)
            return;

        // mAttackerRef is dereferenced next for its RootPosition, so a missing attacker ends the
        // hit here after the damage has already been calculated.
        if (kCharacterController == null || mAttackerRef == null)
            return;

        // Passes the seed from CalculateDamage on to the target's hit receiver, together with the
        // skill template and both root positions.
        kCharacterController.HitedReceiverAgent.SkillExportEventHandler(SkillTemplate, kCharacterController.RootPosition, kSeed, mAttackerRef.RootPosition);

        // All five parameters are set before the event is sent, so FSM states handling the
        // confirm-export event read this target's position, effect scale, result code and ID. The
        // export type indicator is reset to 0 on every hit.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_Position_vec3, kCharacterController.RootPosition);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float, kCharacterController.HitEffectScale);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int, (int)kHitRet);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int, 0);                          //重置
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string, _characterIDStr);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillToFriend_Hited_ConfirmSkillExport);

        // Any indicator other than -1 builds a reaction origin: the attacker's root by default, or
        // _lookAtPosition when _specialPositionFlag is set. Its height is then replaced with the
        // target's own height. Buff processing runs after this block whether or not a reaction was
        // applied.
        if(kCheckPointIndicator != -1)
        {
            Vector3 kHitPosition;
            if (!_specialPositionFlag)
            {
                kHitPosition = mAttackerRef.RootPosition;
            }
            else
            {
                kHitPosition = _lookAtPosition;
            }
                
            //设置被击飞时的高度不变
            kHitPosition.y = kCharacterController.RootPosition.y;

            // 100 maps to HitTargetAction, 101 to IdleHitTargetAction, 102 to HitDownTargetAction,
            // and 0, 1 and 2 to PushTargetAction, which also receives the indicator. For example,
            // an indicator of 2 calls PushTargetAction(target, 2, origin). Any other value gets no
            // reaction.
            switch (kCheckPointIndicator)
            {
                case 100:
                    HitTargetAction(kCharacterController, kHitPosition);
                    break;
                case 102:
                    HitDownTargetAction(kCharacterController, kHitPosition);
                    break;
                case 101:
                    IdleHitTargetAction(kCharacterController, kHitPosition);
                    break;
                case 0:
                case 1:
                case 2:
                    PushTargetAction(kCharacterController, kCheckPointIndicator, kHitPosition);
                    break;
            }
        }
        //处理Buff
        ProcessHitedBuffs(kCharacterController);
    }

    /// <summary>
    /// Animation-event entry point. The string overloads write the shared string animation-event
    /// variable and the int overloads write the int one. Both send the same FSM event, so handlers
    /// must read whichever variable their event source filled. The other variable keeps its last
    /// value.
    /// </summary>
    public void ActionAnimationStart(string stringPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Start);
    }
    /// <summary>
    /// Same pattern as the start event, but it sends SkillEvent_SkillAction_Stop.
    /// </summary>
    public void ActionAnimationStop(string stringPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Stop);
    }

    /// <summary>
    /// Marks the start of the damage window for the FSMs, with the string argument available in the
    /// animation-event string variable.
    /// </summary>
    public void ActionDamageStart(string stringPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Start);
    }

    /// <summary>
    /// Closes the damage window and leaves the string argument in the shared variable.
    /// </summary>
    public void ActionDamageStop(string stringPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Stop);
    }

    /// <summary>
    /// Sends the shoot event; the argument is written first so the shooting state can read it.
    /// </summary>
    public void SkillShoot(string stringPar)
    { 
        if(!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Shoot);
    }

    /// <summary>
    /// Int counterpart of the string start event. Only the int animation-event variable changes.
    /// </summary>
    public void ActionAnimationStart(int intPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Start);
    }

    /// <summary>
    /// Int counterpart of the string stop event.
    /// </summary>
    public void ActionAnimationStop(int intPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Stop);
    }

    /// <summary>
    /// Int counterpart of the string damage-start event.
    /// </summary>
    public void ActionDamageStart(int intPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Start);
    }

    /// <summary>
    /// Int counterpart of the string damage-stop event.
    /// </summary>
    public void ActionDamageStop(int intPar)
    {
        if (!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Stop);
    }

    /// <summary>
    /// Int counterpart of the string shoot event.
    /// </summary>
    public void SkillShoot(int intPar)
    { 
        if(!mSkillIsRunning)
            return;

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Shoot);
    }

    /// <summary>
    /// ActionCommonEvent01 to ActionCommonEvent19 share one body. Each writes its argument to the
    /// int animation-event variable and sends its own numbered common event, so the number in the
    /// method name picks the event and not the variable.
    /// </summary>
    public void ActionCommonEvent01(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent01);
    }
    /// <summary>
    /// Sends CommonEvent02 and shares the int variable with every other common event.
    /// </summary>
    public void ActionCommonEvent02(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent02);
    }
    public void ActionCommonEvent03(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent03);
    }
    public void ActionCommonEvent04(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent04);
    }
    public void ActionCommonEvent05(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent05);
    }
    /// <summary>
    /// Sends CommonEvent06; the value it writes persists until the next int animation event.
    /// </summary>
    public void ActionCommonEvent06(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent06);
    }
    public void ActionCommonEvent07(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent07);
    }
    public void ActionCommonEvent08(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent08);
    }
    public void ActionCommonEvent09(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent09);
    }
    /// <summary>
    /// Sends CommonEvent10 and follows the same guard-then-set-then-send order.
    /// </summary>
    public void ActionCommonEvent10(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent10);
    }
    public void ActionCommonEvent11(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent11);
    }
    public void ActionCommonEvent12(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent12);
    }
    public void ActionCommonEvent13(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent13);
    }
    public void ActionCommonEvent14(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent14);
    }
    /// <summary>
    /// Sends CommonEvent15; it is ignored when the skill is not running.
    /// </summary>
    public void ActionCommonEvent15(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent15);
    }
    public void ActionCommonEvent16(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent16);
    }
    public void ActionCommonEvent17(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent17);
    }
    public void ActionCommonEvent18(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent18);
    }
    /// <summary>
    /// Sends CommonEvent19, the last of the numbered common events.
    /// </summary>
    public void ActionCommonEvent19(int intPar)
    {
        if (!mSkillIsRunning)
            return;
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Action_CommonEvent19);
    }


    /// <summary>
    /// Returns the index stored by the latest ActionCheckPoint call. Nothing here resets it, so it
    /// keeps the previous checkpoint until a new one arrives.
    /// </summary>
    public int GetSkillActionSection()
    {
        return mCheckPointIndex;
    }

    /// <summary>
    /// Unlike the other events, the checkpoint value goes into the mCheckPointIndex field rather
    /// than an FSM variable. It is stored before the event is sent, so FSM handlers that call
    /// GetSkillActionSection see the new index.
    /// </summary>
    public void ActionCheckPoint(int intPar)
    {
        if(!mSkillIsRunning)
            return;

        mCheckPointIndex = intPar;
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillEvent_ActionCheck);
    }

    /// <summary>
    /// Timer callback with no mSkillIsRunning guard. The 'as' cast yields null instead of throwing
    /// for other TimerEventObject types. In that case, or when the argument is null, the event is
    /// still sent and the FSM int variable keeps its previous value.
    /// </summary>
    public void UserTimerEventHandler_IntPar_Handler(float time, TimerEventObject _timerEvent_intPar)
    {
        if (_timerEvent_intPar != null)
        {
            SkillTimerEvent_WithIntPar kTimerEvent_IntPar = (object)_timerEvent_intPar as SkillTimerEvent_WithIntPar;
            if (kTimerEvent_IntPar != null)
            {
                SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_TimerEvent_IntPar_int, kTimerEvent_IntPar._mIntParamter);
            }
        }
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_TimerEvent_IntPar);
    }

    /// <summary>
    /// String-parameter twin of the int timer handler. It follows the same rules: no running guard,
    /// a wrong type or null leaves the old string value, and the event always fires.
    /// </summary>
    public void UserTimerEventHandler_StringPar_Handler(float time, TimerEventObject _timerEvent_StringPar)
    {
        if (_timerEvent_StringPar != null)
        {
            SkillTimerEvent_WithStringPar kTimerEvent_StringPar = (object)_timerEvent_StringPar as SkillTimerEvent_WithStringPar;
            if (kTimerEvent_StringPar != null)
            {
                SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_TimerEvent_StringPar_string, kTimerEvent_StringPar._mStringParamter);
            }
        }
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Skill_TimerEvent_StringPar);
    }

    #region SetFsmParameter Method
    /// <summary>
    /// Each overload writes the same named variable to six FSM components in a fixed order: main,
    /// hit, action, effect, attribute and position. Components whose enabled flag is false are
    /// skipped, so they keep a stale value if they are enabled later. All six references must be
    /// non-null because enabled is read on each one.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, int _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Float variant, used for the hit effect scale.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, float _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Bool variant; it follows the same enabled check per component.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, bool _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// String variant, used for animation-event strings and the confirmed target's character ID.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, string _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Vector2 variant.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Vector2 _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// The only public overload, so outside code can push Vector3 values such as positions into all
    /// the enabled skill FSMs.
    /// </summary>
    public void SetSkillFsmParameter(string _FsmParaName, Vector3 _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Color variant.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Color _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Quaternion variant.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Quaternion _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// GameObject variant; the reference is passed on as given to each enabled FSM.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, GameObject _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Material variant.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Material _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    /// <summary>
    /// Texture variant; it is the last of the overloads and has the same six-component fan-out.
    /// </summary>
    private void SetSkillFsmParameter(string _FsmParaName, Texture _Paramter)
    {
        if (FsmMainController.enabled)
        {
            PMHelper.SetFsmParamter(FsmMainController, _FsmParaName, _Paramter);
        }
        if (FsmHitEventHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmHitEventHandler, _FsmParaName, _Paramter);
        }
        if (FsmActionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmActionController, _FsmParaName, _Paramter);
        }
        if (FsmSkillEffectHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillEffectHandler, _FsmParaName, _Paramter);
        }
        if (FsmSkillAttributeHandler.enabled)
        {
            PMHelper.SetFsmParamter(FsmSkillAttributeHandler, _FsmParaName, _Paramter);
        }
        if (FsmCharacterPositionController.enabled)
        {
            PMHelper.SetFsmParamter(FsmCharacterPositionController, _FsmParaName, _Paramter);
        }
    }
    #endregion
}
