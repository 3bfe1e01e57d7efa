/*
 * Exposes skill actions to PlayMaker state machines: playing effects, sending hit and push
 * responses to targets, and creating, tracking and launching effect, logic and attack objects.
 * Characters are resolved from string IDs through cCharacterManager, or are passed in directly as
 * references. When keepAlive is false, the ID returned by PlayEffectOnce or SetMaxAliveTime is
 * added to AutoDestoryDiscardEffectWithSkillObjectList. Objects from the Create methods stay in
 * mDynamicEffectObjectDict or mDynamicLogicObjectDict until a SetMaxAliveTime or Delete method
 * removes them. The fly methods place, orient and activate an object, then hand it to a movement
 * component.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;

//<Helper Class>
#region SkillControllerContext Area
public partial class SkillControllerContext : iManagedObjectInterface
{
    #region PlayerMaker Exposed Interface Area

    #region Effect Operation Area
    /// <summary>
    /// Resolves both characters, takes a line effect from LineEffectManager, plays it, and links
    /// its start node to the shooter's dummy and its end node to the target's dummy. Returns null
    /// if the skill has stopped, the IDs are equal, a character is not found, or no effect is
    /// available.
    /// </summary>
    public GameObject PlayLineEffectOnceWithLinkOtherCharacters(string _effectName, string shooterCharacterID,
        string shooterDummyname, string targetCharacterID, string targetDummyName
        , float _effectTimeLenght, bool keepAlive)
    {
        // Every entry point does nothing once the skill has stopped, so late calls from skill
        // logic are ignored.
        if (!mSkillIsRunning)
        {
            return null;
        }

        // A beam from a character to itself is rejected and logged. Only the IDs are compared, not
        // the dummy names.
        if (shooterCharacterID == targetCharacterID)
        {
            // The log carries the skill template ID, the primary controller prefab name and the
            // real time since startup, so the bad call can be matched to a skill.
            HayDebug.LogError(string.Format(
                "<<|Skill执行出现错误|>> --  < 发射者和目标ID相同，不能执行本方法 ><SKILL ID : {0}|主控名称 :{1}><时间点 : {2}>",
                new object[]
                {
                    mSkillTemplateID,
                    mSkillPrimaryControllerPrefabName,
                    Time.realtimeSinceStartup.ToString()
                }
                ));

            return (null);
        }

        // A shooter or target that cannot be found ends the call before any effect is fetched, so
        // nothing is played or queued for discard.
        iCharacterControllerBaseInterface objReq = cCharacterManager.Instance.GetCharacterInAllGroup(
            cCharacterManager.Instance.GetCharacterUlongIDFromStringID(shooterCharacterID));
        if (objReq == null)
        {
            return (null);
        }

        iCharacterControllerBaseInterface objTar = cCharacterManager.Instance.GetCharacterInAllGroup(
            cCharacterManager.Instance.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (objTar == null)
        {
            return (null);
        }

        // Both dummies are looked up by name only after both characters are confirmed, and they
        // are passed to LinkObject as returned.
        GameObject dummyTar = objTar.GetDummyObject(targetDummyName);
        GameObject dummyreq = objReq.GetDummyObject(shooterDummyname);

        //进行调整
        LineEffectInstanceController obj = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (null == obj)
        {
            return (null);
        }

        // Negative lengths become 1 second. Zero is kept here, unlike the other effect methods,
        // which map negative to SkillAliveTime and zero to 1.
        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1f;

        obj.gameObject.SetActive(true);
        // The uint returned by PlayEffectOnce, not the GameObject, is what the discard list
        // stores.
        uint returnID = obj.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
        {
            // Only non-keepAlive effects are registered for automatic discard with the skill
            // object list. A keepAlive effect has to be removed by other code.
            AutoDestoryDiscardEffectWithSkillObjectList.Add(returnID);
        }

        NodeLinkManager.LinkObject(dummyreq, obj.StartNode);
        NodeLinkManager.LinkObject(dummyTar, obj.EndNode);

        // The beam is linked at both ends before sticking starts, so both nodes already follow
        // their dummies.
        obj.StartStick(1);

        return (obj.gameObject);
    }
    //在发射点播放一个单次特效
    public GameObject PlayEffectOnceWithShootPosition(string _effectName, float _effectTimeLenght, bool keepAlive,
        float _scaleFactor)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        // A zero or negative scale falls back to 1. For example, 0.5 halves the effect's size,
        // while -2 leaves it at full size.
        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        //进行调整
        EffectInstanceController obj = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        // The pooled effect is null-checked here, like the other effect methods.
        if (null == obj)
        {
            return (null);
        }
        // Multiplying Vector3.one gives a uniform scale. A factor of 2 sets the scale to (2, 2,
        // 2), replacing whatever local scale the object had.
        obj.transform.localScale = Vector3.one * _scaleFactor;
        obj.gameObject.SetActive(true);

        // Shoot position 0 is used. When it is null, the effect is not linked and keeps whatever
        // position the object already had.
        Transform dummy = mAttackerRef.GetSkillShootPosition(0);
        if (dummy != null)
        {
            //不做技能Action时间记录
            NodeLinkManager.LinkObject(dummy.gameObject, obj.gameObject);
        }

        // Negative means last as long as the skill, and zero falls back to 1 second. The zero test
        // comes second so a SkillAliveTime of 0 also becomes 1. For example, -1 with
        // SkillAliveTime 3 gives 3.
        _effectTimeLenght = _effectTimeLenght < 0.0f ? SkillAliveTime : _effectTimeLenght;
        _effectTimeLenght = _effectTimeLenght == 0.0f ? 1.0f : _effectTimeLenght;
        // For example, a length of -1 with SkillAliveTime 0 becomes 0 after the first test and 1
        // after the second.
        uint returnID = obj.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(returnID);
        }

        return (obj.gameObject);
    }

    //将一个实例黏贴到物体身上，可以看成是反向的选择
    public void PlayEffectOnceStickCharacterDummy(bool _useSpecifyID, string _targetIDStr, string _dummyName,
        Vector3 _errorPosition, Vector3 _offset, bool _stickFlag
        , bool _isGound, string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor,
        bool _useSkillTime)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        // The ID is parsed here only to reject an unparseable specified target before any effect
        // is fetched. It is parsed again below, after the string has been validated.
        ulong targetFromParameter = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        // When _useSpecifyID is false, the parse result is ignored, so an empty or invalid
        // _targetIDStr does not stop the call.
        if (_useSpecifyID && targetFromParameter == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        //进行调整
        EffectInstanceController obj = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        // Unlike the other effect methods, a missing effect is logged with its name and the skill
        // template ID before returning.
        if (obj == null)
        {
            Debug.LogError("Cannot find Effect: " + _effectName + " SkillID: " + mSkillTemplateID);
            return;
        }

        // The skill time wins over the passed length, but the checks below still apply, so a
        // SkillAliveTime of 0 becomes 1 second.
        if (_useSkillTime)
        {
            _effectTimeLenght = SkillAliveTime;
        }

        _effectTimeLenght = _effectTimeLenght < 0.0f ? SkillAliveTime : _effectTimeLenght;
        _effectTimeLenght = _effectTimeLenght == 0.0f ? 1.0f : _effectTimeLenght;

        // The effect is placed at the fallback position and started before any dummy lookup. If a
        // later check returns early, it still plays there.
        obj.gameObject.transform.position = _errorPosition;
        obj.transform.localScale = Vector3.one * _scaleFactor;
        obj.transform.eulerAngles = Vector3.zero;
        obj.gameObject.SetActive(true);
        uint returnID = obj.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(returnID);
        }

        // With no dummy name there is nothing to attach to, so the effect stays at _errorPosition
        // with zero rotation and the given scale.
        if (string.IsNullOrEmpty(_dummyName))
        {
            return;
        }

        // The specified path checks the string format with ValidUniqueIDStr before parsing. The
        // other path always uses the attacker, so the dummy then belongs to the attacker.
        ulong characterID = cCharacterManager.ErrorUniqueCharacterID;
        if (_useSpecifyID)
        {
            if (string.IsNullOrEmpty(_targetIDStr))
            {
                return;
            }

            if (!cCharacterManager.ValidUniqueIDStr(_targetIDStr))
            {
                return;
            }

            characterID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        }
        else
        {
            characterID = mAttackerID;
        }

        if (characterID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        iCharacterControllerBaseInterface targetFilter = null;
        // The attacker is taken from the cached reference rather than looked up in the character
        // manager.
        if (characterID == mAttackerID)
        {
            targetFilter = mAttackerRef;
        }
        else
        {
            targetFilter = cCharacterManager.Instance.GetCharacterInAllGroup(characterID);
        }

        if (targetFilter == null)
        {
            return;
        }

        // This one effect name skips the AvailableTarget check, so it always attaches even to
        // targets that are not available.
        if (_effectName != "Effect_tiaoyue_tuowei" &&
            targetFilter.AvailableTarget == false) //提升技能作用一定强制执行
        {
            return;
        }

        Vector3 dummyPosition = Vector3.zero;
        Vector3 dummyEuler = Vector3.zero;

        // Both outputs start at zero and are filled by reference from the dummy name, offset and
        // ground flag. The effect then takes that pose in place of _errorPosition.
        targetFilter.GetDummyPositionAndEuler(_dummyName, _offset, _isGound, ref dummyPosition, ref dummyEuler);
        obj.transform.position = dummyPosition;
        obj.transform.eulerAngles = dummyEuler;


        //注意添加位置逻辑
        obj.SetBindObjPos(targetFilter.GetDummyObject(_dummyName));

        // Without _stickFlag no ObjectAutoStickCharacterDummy is started. The effect keeps the
        // pose it was given above.
        if (_stickFlag == false)
        {
            return;
        }

        // An object that already carries the component reuses it, so the component is added at
        // most once per object.
        ObjectAutoStickCharacterDummy objAuto = obj.GetComponent<ObjectAutoStickCharacterDummy>();
        if (objAuto == null)
        {
            objAuto = obj.gameObject.AddComponent<ObjectAutoStickCharacterDummy>();
        }

        // Only this effect name passes the extra true flag to StartAction.
        if (_effectName == "Effect_tiaoyue_tuowei")
        {
            objAuto.StartAction(characterID, _dummyName, _offset, _isGound, true);
        }
        else
        {
            objAuto.StartAction(characterID, _dummyName, _offset, _isGound);
        }
    }

    /// <summary>
    /// Plays an effect at a world position. Unlike PlayEffectOnceStickCharacterDummy, its rotation
    /// is not reset, so it keeps whatever rotation the object already had.
    /// </summary>
    public GameObject PlayEffectOnceAtPosition(Vector3 _effectPos, string _effectName, float _effectTimeLenght,
        bool keepAlive, float _scaleFactor, bool _useSkillTime)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1f;
        }

        //进行调整
        EffectInstanceController obj = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (null == obj)
        {
            return (null);
        }

        obj.gameObject.transform.position = _effectPos;
        obj.transform.localScale = Vector3.one * _scaleFactor;
        obj.gameObject.SetActive(true);

        // With _useSkillTime the passed length is ignored. For example, SkillAliveTime 2.5 gives
        // 2.5 seconds, and SkillAliveTime 0 is then raised to 1 second.
        if (_useSkillTime)
        {
            _effectTimeLenght = SkillAliveTime;
        }

        _effectTimeLenght = _effectTimeLenght < 0.0f ? SkillAliveTime : _effectTimeLenght;
        _effectTimeLenght = _effectTimeLenght == 0.0f ? 1.0f : _effectTimeLenght;
        uint returnID = obj.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(returnID);
        }

        return (obj.gameObject);
    }

    /// <summary>
    /// Orients the effect by a direction given as two points, not by a character, then plays it at
    /// a third point with the usual length and discard rules.
    /// </summary>
    public GameObject PlayEffectOnceWithDirectionBy(Vector3 _effectPos, Vector3 _LookAtPos, Vector3 _LookToPos,
        string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1f;
        }

        //进行调整
        EffectInstanceController obj = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (null == obj)
        {
            return (null);
        }

        // For example, _LookAtPos (0,0,0) and _LookToPos (0,0,5) make the effect face +Z. That
        // facing is kept when it moves to _effectPos.
        obj.gameObject.transform.position = _LookAtPos;
        obj.transform.localScale = Vector3.one * _scaleFactor;
        // The object is first moved to _LookAtPos so LookAt aims along _LookAtPos to _LookToPos.
        // It is then moved to _effectPos, keeping that direction.
        obj.gameObject.transform.LookAt(_LookToPos);
        obj.gameObject.transform.position = _effectPos;
        obj.gameObject.SetActive(true);

        _effectTimeLenght = _effectTimeLenght < 0.0f ? SkillAliveTime : _effectTimeLenght;
        _effectTimeLenght = _effectTimeLenght == 0.0f ? 1.0f : _effectTimeLenght;
        uint returnID = obj.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(returnID);
        }

        return (obj.gameObject);
    }

    public void Update()
    {
    }
    #endregion//End Of Effect Operation Area


    #region Hitted Logic Area

    /// <summary>
    /// Resolves the target from its string ID and stops if it is missing or unavailable. Unlike the
    /// overload that takes a reference, a dead, unavailable target is skipped here.
    /// </summary>
    public void HitTargetAction(string _targetIDStr)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        //进行判断，查看目标信息
        iCharacterControllerBaseInterface objTar = cCharacterManager.Instance.GetCharacterInAllGroup(
            cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr));
        if (objTar == null)
        {
            return;
        }

        if (objTar.AvailableTarget == false)
        {
            return;
        }

        // The attacker's root position is sent as the point the target reacts toward.
        objTar.HitedReceiverAgent.RespondSkillHitEvent(mAttackerRef.mCharacterRootGameObjectRef.transform.position,
            mAttackerRef);
    }

    //这个技能用来叠加能量点
    public void IdleHitTargetAction(string _targetIDStr)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        //进行判断，查看目标信息
        iCharacterControllerBaseInterface objTar = cCharacterManager.Instance.GetCharacterInAllGroup(
            cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr));
        if (objTar == null)
        {
            return;
        }

        if (objTar.AvailableTarget == false)
        {
            return;
        }

        // Same lookup and availability rules as HitTargetAction by string ID, but sends the
        // idle-hit response instead of the normal hit.
        objTar.HitedReceiverAgent.RespondSkillIdleHitEvent(mAttackerRef.mCharacterRootGameObjectRef.transform.position,
            mAttackerRef);
    }

    /// <summary>
    /// The config row is chosen before the target is looked up, so a row with neither knock-up nor
    /// knock-back ends the call without touching the character manager.
    /// </summary>
    public void PushTargetAction(string _targetIDStr, int _skillExportType)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        // The export type is clamped to 0..2, so out-of-range values use the first or last
        // HitEffects entry instead of throwing.
        int ActClamp = Mathf.Clamp(_skillExportType, 0, 2);
        // For example, an export type of 5 reads HitEffects[2], and -1 reads HitEffects[0].
        HitEffectPar localPar = Config.HitEffects[ActClamp];
        //检查这个技能是否具有冲击的可能
        if (!localPar.EnableKnockUp && !localPar.EnableKnockBack)
        {
            return;
        }

        //进行判断，查看目标信息
        iCharacterControllerBaseInterface objTar = cCharacterManager.Instance.GetCharacterInAllGroup(
            cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr));
        if (objTar == null)
        {
            return;
        }

        if (objTar.AvailableTarget == false)
        {
            return;
        }

        // The AntiPush test comes after the availability test. An AntiPush target gets neither the
        // push nor the heavy hit, and no plain hit is sent in their place.
        if (objTar.AntiPush)
        {
            return;
        }

        //是否确定为是重击
        if (localPar.IsHeavyHit)
        {
            // Both branches pass the same knock-up height, knock-back distance and knock-down
            // times from the row. IsHeavyHit only chooses which response receives them.
            objTar.HitedReceiverAgent.RespondSkillHeavyHitEvent(mAttackerRef.mCharacterRootGameObjectRef.transform.position
                , localPar.KnockUpHeight, localPar.KnockBackDis
                , localPar.KnockDownTime, localPar.KnockDownLoopTime, mAttackerRef);
        }
        else
        {
            objTar.HitedReceiverAgent.RespondSkillPushEvent(mAttackerRef.mCharacterRootGameObjectRef.transform.position
                , localPar.KnockUpHeight
                , localPar.KnockBackDis, localPar.KnockDownTime, localPar.KnockDownLoopTime, mAttackerRef);
        }
    }

    //实例() hit action

    public void HitTargetAction(iCharacterControllerBaseInterface _targetRef, Vector3 _lookAtPosition)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        // The reference overloads take the look-at position from the caller instead of using the
        // attacker's root position.
        if (_targetRef == null)
        {
            return;
        }

        // A dead target passes even when it is unavailable, so hits on dead targets are still
        // delivered. A living, unavailable target is skipped.
        if (_targetRef.AvailableTarget == false && (_targetRef.IsDead == false))
        {
            return;
        }

        _targetRef.HitedReceiverAgent.RespondSkillHitEvent(_lookAtPosition, mAttackerRef);
    }

    /// <summary>
    /// Same null and availability rules as the reference HitTargetAction, including delivery to
    /// dead targets, but sends the hit-down response.
    /// </summary>
    public void HitDownTargetAction(iCharacterControllerBaseInterface _targetRef, Vector3 _lookAtPosition)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (_targetRef == null)
        {
            return;
        }

        if (_targetRef.AvailableTarget == false && (_targetRef.IsDead == false))
        {
            return;
        }

        _targetRef.HitedReceiverAgent.RespondSkillHitDownEvent(_lookAtPosition, mAttackerRef);
    }

    /// <summary>
    /// Like the string overload, but with the caller's look-at position, and a dead target that is
    /// unavailable still receives the idle hit.
    /// </summary>
    public void IdleHitTargetAction(iCharacterControllerBaseInterface _targetRef, Vector3 _lookAtPosition)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (_targetRef == null)
        {
            return;
        }

        if (_targetRef.AvailableTarget == false && (_targetRef.IsDead == false))
        {
            return;
        }

        _targetRef.HitedReceiverAgent.RespondSkillIdleHitEvent(_lookAtPosition, mAttackerRef);
    }

    /// <summary>
    /// Combines the row selection of the string PushTargetAction with the reference rules. Dead
    /// targets pass the availability test, but AntiPush still stops them.
    /// </summary>
    public void PushTargetAction(iCharacterControllerBaseInterface _targetRef, int _skillExportType,
        Vector3 _lookAtPosition)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        //进行判断，查看目标信息
        int ActClamp = Mathf.Clamp(_skillExportType, 0, 2);
        HitEffectPar localPar = Config.HitEffects[ActClamp];
        //检查这个技能是否具有冲击的可能
        if (!localPar.EnableKnockUp && !localPar.EnableKnockBack)
        {
            return;
        }

        // This null test comes after the row test, so with a non-pushing row a null reference ends
        // the call at the row test instead.
        if (_targetRef == null)
        {
            return;
        }

        if (_targetRef.AvailableTarget == false && (_targetRef.IsDead == false))
        {
            return;
        }

        if (_targetRef.AntiPush)
        {
            return;
        }

        //是否确定为是重击
        if (localPar.IsHeavyHit)
        {
            _targetRef.HitedReceiverAgent.RespondSkillHeavyHitEvent(_lookAtPosition, localPar.KnockUpHeight,
                localPar.KnockBackDis
                , localPar.KnockDownTime, localPar.KnockDownLoopTime, mAttackerRef);
        }
        else
        {
            _targetRef.HitedReceiverAgent.RespondSkillPushEvent(_lookAtPosition, localPar.KnockUpHeight,
                localPar.KnockBackDis, localPar.KnockDownTime, localPar.KnockDownLoopTime, mAttackerRef);
        }
    }

    #endregion//End Of Hitted Logic Area


    #region Dynamic AttackObjectGenerate Operation Area

    /// <summary>
    /// Fetches an effect by prefab name, scales it, records it by UniqueID and activates it without
    /// playing it. Its lifetime is then set by SetEffectObjectMaxAliveTime or DeleteEffectObject,
    /// which both remove the record.
    /// </summary>
    public GameObject CreateEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        EffectInstanceController obj = DynamicEffectManager.Instance.GetObject(EffectObjectPrefabName,
            SkillEffectObjectType);
        if (obj == null)
        {
            return (null);
        }

        obj.transform.localScale = Vector3.one * _scaleFactor;
        // The object is tracked by its unique ID. Dictionary.Add throws if that ID is already
        // present.
        mDynamicEffectObjectDict.Add(obj.UniqueID, obj);

        //Get Out
        if (false == obj.gameObject.activeSelf)
        {
            // The object is activated only if it is inactive, so an object that is already active
            // is not toggled.
            obj.gameObject.SetActive(true);
        }

        return (obj.gameObject);
    }

    //专门用来搞连线的
    public GameObject CreateLineEffectObject(string LineEffectObjectPrefabName)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        // Line effects take no scale factor. After creation, StickLineEffectToDummyObject links
        // their two ends.
        LineEffectInstanceController obj = LineEffectManager.Instance.GetObject(LineEffectObjectPrefabName,
            SkillEffectObjectType);
        if (obj == null)
        {
            return (null);
        }

        // Line effects go into the same dictionary as the other effect kinds, keyed by UniqueID.
        mDynamicEffectObjectDict.Add(obj.UniqueID, obj);

        //Get Out
        if (false == obj.gameObject.activeSelf)
        {
            obj.gameObject.SetActive(true);
        }

        return (obj.gameObject);
    }

    //这里通过IAnimatorEffectObjectInterface来生成Effect
    public GameObject CreateAnimatorEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        if (_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        // Only objects made here carry AnimatorEffectInstanceController, which is the component
        // SetAnimatorEffectSpeed looks for.
        AnimatorEffectInstanceController obj = AnimatorEffectManager.Instance.GetObject(EffectObjectPrefabName,
            SkillEffectObjectType);
        if (null == obj)
        {
            return (null);
        }

        obj.transform.localScale = Vector3.one * _scaleFactor;
        mDynamicEffectObjectDict.Add(obj.UniqueID, obj);

        //Get Out
        if (false == obj.gameObject.activeSelf)
        {
            obj.gameObject.SetActive(true);
        }

        return (obj.gameObject);
    }

    //设置播放速度
    public void SetAnimatorEffectSpeed(GameObject _object, float _speed = 1.0f)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        // Objects from the other Create methods lack this component, so for them the call returns
        // with no change.
        AnimatorEffectInstanceController obj = _object.GetComponent<AnimatorEffectInstanceController>();
        if (null == obj)
        {
            return;
        }

        // The speed is floored at 0.1, so it can never be paused or reversed; 0 becomes 0.1.
        _speed = Mathf.Max(0.1f, _speed);
        obj.EffectSpeed = _speed;
    }

    //对生成的Effect的Obj设置最大生存时间，超过这个时间会强制销毁
    public void SetEffectObjectMaxAliveTime(GameObject _object, float MaxAliveTime, bool keepAlive)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        // Works on any object with an EffectInstanceController, even one not made by
        // CreateEffectObject. For an untracked ID, Remove just returns false.
        EffectInstanceController obj = _object.GetComponent<EffectInstanceController>();
        if (null == obj)
        {
            return;
        }

        // The object leaves the dynamic dictionary because its lifetime is now governed by the
        // max-alive timer. The ID returned from the timer is the one queued for discard.
        mDynamicEffectObjectDict.Remove(obj.UniqueID);

        // With keepAlive true, the object is in neither mDynamicEffectObjectDict nor the discard
        // list after this call.
        uint newUnique = obj.SetMaxAliveTime(MaxAliveTime);
        if (keepAlive == false)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(newUnique);
        }
    }

    /// <summary>
    /// Untracks and destroys an effect object, either now or after a delay. An object without an
    /// EffectInstanceController is left alone and no error is raised.
    /// </summary>
    public void DeleteEffectObject(GameObject _object, float DelayTime)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        EffectInstanceController obj = _object.GetComponent<EffectInstanceController>();
        if (null != obj)
        {
            mDynamicEffectObjectDict.Remove(obj.UniqueID);
            // A positive delay schedules destruction. Zero or negative discards immediately.
            // Either way the object is untracked first.
            if (DelayTime > 0.0f)
            {
                obj.SetDestoryTimeDelay(DelayTime);
            }
            else
            {
                obj.Discard(false);
            }
        }
    }

    //专门用来搞线连接的
    public void StickLineEffectToDummyObject(GameObject lineEffectObject, GameObject startDummyObject,
        GameObject endDummyObject)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == lineEffectObject)
        {
            return;
        }

        if (startDummyObject == null)
        {
            return;
        }

        if (endDummyObject == null)
        {
            return;
        }

        // The object must carry LineEffectInstanceController. Its StartNode and EndNode are linked
        // as in PlayLineEffectOnceWithLinkOtherCharacters, but nothing is played and StartStick is
        // not called.
        LineEffectInstanceController obj = lineEffectObject.GetComponent<LineEffectInstanceController>();
        if (null == obj)
        {
            return;
        }

        // The line effect is activated before its nodes are linked to the dummies.
        if (false == lineEffectObject.activeSelf)
        {
            lineEffectObject.SetActive(true);
        }

        NodeLinkManager.LinkObject(startDummyObject, obj.StartNode);
        NodeLinkManager.LinkObject(endDummyObject, obj.EndNode);
    }

    /// <summary>
    /// Fetches a logic object, binds it to this skill context and the attacker, gives it the attack
    /// tag and layer for mCamp, and tracks it by its global ID. Unlike the effect Create methods,
    /// it is not activated here.
    /// </summary>
    public GameObject CreateLogicObject(string LogicObjectPrefabName)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        SkillLogicObjectController obj = DynamicSkillLogicObjectManager.Instance.GetObject(LogicObjectPrefabName);
        if (null == obj)
        {
            return (null);
        }

        //注意添加数据
        obj.mBundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
        obj.mOwnerID = mAttackerID;

        //统一格式改变layer
        iCharacterControllerBaseInterface._SetCharacterAttackObjectTagAndLayer(mCamp, obj.gameObject);
        // Dictionary.Add throws if this global ID is already tracked.
        mDynamicLogicObjectDict.Add(obj.mGobalUniqueSkillLogicObjectID, obj);

        return (obj.gameObject);
    }

    //对生成的Effect的Obj设置最大生存时间，超过这个时间会强制销毁
    public void SetLogicObjectMaxAliveTime(GameObject _object, float MaxAliveTime, bool keepAlive)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        SkillLogicObjectController obj = _object.GetComponent<SkillLogicObjectController>();
        if (null == obj)
        {
            return;
        }

        // Mirrors SetEffectObjectMaxAliveTime for logic objects. The new ID goes into the same
        // discard list that effects use.
        mDynamicLogicObjectDict.Remove(obj.mGobalUniqueSkillLogicObjectID);

        uint newUnique = obj.SetMaxAliveTime(MaxAliveTime);
        if (keepAlive == false)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(newUnique);
        }
    }

    //如果是对象池管理，那么就直接缓存，如果不是，就直接摧毁
    public void DeleteLogicObject(GameObject _object, float DelayTime)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (_object == null)
        {
            return;
        }

        //注意去除归属逻辑
        UnityLayerAndTags.SetToDead(_object);
        SkillLogicObjectController obj = _object.GetComponent<SkillLogicObjectController>();
        if (obj != null)
        {
            // The owner and context IDs are cleared before discarding, so the object no longer
            // refers to this skill or attacker.
            obj.mOwnerID = 0;
            obj.mBundingGlobalSkillControllerContextUniqueID = 0;
            mDynamicLogicObjectDict.Remove(obj.mGobalUniqueSkillLogicObjectID);

            if (DelayTime > 0.0f)
            {
                obj.SetDestoryTimeDelay(DelayTime);
            }
            else
            {
                obj.Discard(false);
            }
        }
    }

    /// <summary>
    /// Sends an attack object in a straight line from shoot position 0 along the attacker's facing,
    /// using ObjectAutoMoveFroward. Only a speed of exactly 0 returns; a negative speed is passed
    /// on.
    /// </summary>
    public void DirectFlyAttackObjectFromShootDummyObject(GameObject _object, float _FlySpeed)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        if (_FlySpeed == 0.0f)
        {
            return;
        }

        // DynamicAttackObjectController is only required as a gate; it is not used after this
        // test.
        DynamicAttackObjectController objAttack = _object.GetComponent<DynamicAttackObjectController>();
        if (objAttack == null)
        {
            return;
        }

        //查看是否挂载了 ObjectAutoMoveFroward 必须是动态对象
        ObjectAutoMoveFroward objAuto = _object.GetComponent<ObjectAutoMoveFroward>();
        if (objAuto == null)
        {
            objAuto = _object.AddComponent<ObjectAutoMoveFroward>();
        }

        Transform dummy = mAttackerRef.GetSkillShootPosition(0);
        // The object starts at shoot position 0. Unlike PlayEffectOnceWithShootPosition, this is
        // not null-checked.
        _object.transform.position = dummy.position;
        _object.transform.rotation = Quaternion.identity;

        //需求更改为由发射口射出的子弹按造角色的朝向发射
        Quaternion quat = Quaternion.identity;
        // The rotation is taken from the object's forward, which is world Z after the identity
        // reset, to the attacker's facing. The bullet leaves along the character's facing, not the
        // shoot point's rotation.
        quat.SetFromToRotation(_object.transform.forward, mAttackerRef.mCharacterRootGameObjectRef.transform.forward);
        _object.transform.rotation = quat;

        if (false == _object.activeSelf)
        {
            _object.SetActive(true);
        }

        // StartAction runs last, after the object has been placed, rotated and activated.
        objAuto.StartAction(_FlySpeed);
    }

    /// <summary>
    /// Like DirectFlyAttackObjectFromShootDummyObject, but ObjectAutoTraceForwardToTarget is given
    /// the target's parsed ID and dummy name. No finish event or state machine is passed.
    /// </summary>
    public void DirectFlyAttackObjectFromShootDummyObjectTraceToTarget(GameObject _object, float _FlySpeed,
        string _targetIDStr, string _targetDummyObjectName, bool bIsResevStartPos = true)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        if (_FlySpeed == 0.0f)
        {
            return;
        }

        DynamicAttackObjectController objAttack = _object.GetComponent<DynamicAttackObjectController>();
        if (objAttack == null)
        {
            return;
        }

        // A target ID that does not resolve, or an empty dummy name, sets useTargetDummy. Both
        // cases are passed on to the trace component, which decides how to fly.
        bool useTargetDummy = false;
        // If _targetIDStr cannot be parsed, the error ID itself is still passed to StartAction,
        // together with useTargetDummy set to true.
        ulong uniqueID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (uniqueID == cCharacterManager.ErrorUniqueCharacterID)
        {
            useTargetDummy = true;
        }

        if (string.IsNullOrEmpty(_targetDummyObjectName))
        {
            useTargetDummy = true;
        }

        //查看是否挂载了 ObjectAutoMoveFroward 必须是动态对象
        ObjectAutoTraceForwardToTarget objAuto = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (objAuto == null)
        {
            objAuto = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        // When bIsResevStartPos is false, the object keeps its current position.
        if (bIsResevStartPos)
        {
            Transform dummy = mAttackerRef.GetSkillShootPosition(0);
            _object.transform.position = dummy.position;
            _object.transform.rotation = Quaternion.identity;
        }

        //==================20141202:add需求要更改为由发射口射出的子弹按照攻击者的朝向发射
        Quaternion quat = Quaternion.identity;
        // When the start position is kept, the rotation is still overwritten, but it is computed
        // from the object's current forward. It only matches the attacker's facing exactly when
        // the object starts with identity rotation.
        quat.SetFromToRotation(_object.transform.forward, mAttackerRef.mCharacterRootGameObjectRef.transform.forward);
        _object.transform.rotation = quat;

        if (false == _object.activeSelf)
        {
            _object.SetActive(true);
        }

        objAuto.StartAction(_FlySpeed, uniqueID, _targetDummyObjectName, useTargetDummy, null, null);
    }

    /// <summary>
    /// Sends an object straight from a named attacker dummy, with the offset and angle in the
    /// attacker's space. _useEffectPar1 replaces the speed before the zero test, so a config value
    /// of 0 also cancels the launch.
    /// </summary>
    public void DirectFlyAttackObjectFromSpecialDummyObject(GameObject _object, float _FlySpeed,
        string _startDummyObjectName, Vector3 _offset, Vector3 _localAngleDelta, bool _useEffectPar1,
        FsmEvent eventName, Vector3 TargetPos)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        if (_useEffectPar1)
        {
            _FlySpeed = Config.SkillPar_EffectPar1;
        }

        if (_FlySpeed == 0.0f)
        {
            return;
        }

        DynamicAttackObjectController objAttack = _object.GetComponent<DynamicAttackObjectController>();
        if (objAttack == null)
        {
            return;
        }

        //查看是否挂载了 ObjectAutoMoveFroward 必须是动态对象
        ObjectAutoMoveFroward objAuto = _object.GetComponent<ObjectAutoMoveFroward>();
        if (objAuto == null)
        {
            objAuto = _object.AddComponent<ObjectAutoMoveFroward>();
        }

        // The dummy is looked up by name and its position is used directly below.
        GameObject dummy = mAttackerRef.GetDummyObject(_startDummyObjectName);

        //=================================隔离计算,防止
        _object.transform.parent = mAttackerRef.Root.transform;
        // The attacker's root is the temporary parent, so the angle delta and offset are in the
        // attacker's local space; unparenting afterwards keeps the world pose and frees the object
        // from the attacker's later movement.
        _object.transform.localEulerAngles = _localAngleDelta;
        _object.transform.position = dummy.transform.position;
        // While the object is parented, the offset is added in the root's local axes. For example,
        // (0,0,1) moves the object along the root's forward.
        _object.transform.localPosition += _offset;
        _object.transform.parent = null;

        if (false == _object.activeSelf)
        {
            _object.SetActive(true);
        }

        // A finish event is set only when one is given. It receives the event name,
        // FsmMainController and TargetPos before the movement starts.
        if (eventName != null)
        {
            objAuto.SetTargetEvent(eventName.Name, FsmMainController, TargetPos);
        }

        objAuto.StartAction(_FlySpeed);
    }

    /// <summary>
    /// Same placement as DirectFlyAttackObjectFromSpecialDummyObject, but the angle delta is fixed
    /// at zero, so the object starts with the root's rotation before the trace component steers it.
    /// </summary>
    public void DirectFlyAttackObjectFromSpecialDummyObjectTraceToTarget(GameObject _object, float _FlySpeed,
        string _startDummyObjectName, string _targetIDStr, string _targetDummyObjectName, Vector3 _offset)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        if (_FlySpeed == 0.0f)
        {
            return;
        }

        DynamicAttackObjectController objAttack = _object.GetComponent<DynamicAttackObjectController>();
        if (objAttack == null)
        {
            return;
        }

        bool useTargetDummy = false;
        ulong uniqueID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (uniqueID == cCharacterManager.ErrorUniqueCharacterID)
        {
            useTargetDummy = true;
        }

        if (string.IsNullOrEmpty(_targetDummyObjectName))
        {
            useTargetDummy = true;
        }

        //查看是否挂载了 ObjectAutoMoveFroward 必须是动态对象
        ObjectAutoTraceForwardToTarget objAuto = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (objAuto == null)
        {
            objAuto = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        GameObject dummy = mAttackerRef.GetDummyObject(_startDummyObjectName);

        //=================================隔离计算,防止
        _object.transform.parent = mAttackerRef.Root.transform;
        _object.transform.localEulerAngles = Vector3.zero;
        _object.transform.position = dummy.transform.position;
        _object.transform.localPosition += _offset;
        _object.transform.parent = null;

        if (false == _object.activeSelf)
        {
            _object.SetActive(true);
        }

        objAuto.StartAction(_FlySpeed, uniqueID, _targetDummyObjectName, useTargetDummy, null, null);
    }

    /// <summary>
    /// Starts from a given world position plus an offset in the root's space. This is the only
    /// trace launcher here that passes a finish event and FsmMainController to the trace component.
    /// </summary>
    public void DirectFlyAttackObjectFromPositionTraceToTarget(GameObject _object, float _FlySpeed,
        Vector3 startPosition, string _targetIDStr, string _targetDummyObjectName, Vector3 _offset,
        FsmEvent finishEvent)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (null == _object)
        {
            return;
        }

        if (_FlySpeed == 0.0f)
        {
            return;
        }

        DynamicAttackObjectController objAttack = _object.GetComponent<DynamicAttackObjectController>();
        if (objAttack == null)
        {
            return;
        }

        bool useTargetDummy = false;
        ulong uniqueID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (uniqueID == cCharacterManager.ErrorUniqueCharacterID)
        {
            useTargetDummy = true;
        }

        if (string.IsNullOrEmpty(_targetDummyObjectName))
        {
            useTargetDummy = true;
        }

        //查看是否挂载了 ObjectAutoMoveFroward 必须是动态对象
        ObjectAutoTraceForwardToTarget objAuto = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (objAuto == null)
        {
            objAuto = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        //=================================隔离计算,防止
        _object.transform.parent = mAttackerRef.Root.transform;
        _object.transform.localEulerAngles = Vector3.zero;
        // The start is set in world space and the offset is then added locally. With an unrotated,
        // unscaled root at the origin, startPosition (1,0,0) and offset (0,0,2) give (1,0,2).
        _object.transform.position = startPosition;
        _object.transform.localPosition += _offset;
        _object.transform.parent = null;

        if (false == _object.activeSelf)
        {
            _object.SetActive(true);
        }

        objAuto.StartAction(_FlySpeed, uniqueID, _targetDummyObjectName, useTargetDummy, finishEvent, FsmMainController);
    }

    #endregion//End Of Dynamic AttackObjectGenerate Operation Area

    #endregion
}
#endregion
//</Helper Class>
