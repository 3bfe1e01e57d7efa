/*
 * Tracks the skill contexts running on one character and relays animation action events and manual
 * target picks, to the executor first and then to each running skill. Running skills sit in a
 * dictionary by unique id for lookup and in a list for ordered broadcasts, and every add or remove
 * updates both. Finished contexts are queued and released in LateUpdate, where each leaves the
 * running set, unloads and returns to the manager's pool, in that order. Character lifecycle calls
 * stop all skills and tracing before they notify the executor. While a trace target is set, Update
 * turns the character toward that character.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能执行模块代理：保存角色正在运行的技能上下文，把动作事件与手动选择转交给它们，
/// 并在帧末回收已结束的技能上下文
/// </summary>
public class SkillExecModuleAgent : iAgentBaseInterface
{
    /// <summary>
    /// May be null; every forward checks it first.
    /// </summary>
    public iSkillExecExecutorInterface miSkillExecExecutorInterfaceRef;
    public CharacterAnimationAgent mCharacterAnimationAgentRef;
    public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgent;

    /// <summary>
    /// Keyed by UniqueID and holding the same contexts as mRunningSkillList.
    /// </summary>
    private Dictionary<int, SkillControllerContext> mRunningSkillDict = new Dictionary<int, SkillControllerContext>();
    /// <summary>
    /// Kept in registration order; event broadcasts walk it by index.
    /// </summary>
    private List<SkillControllerContext> mRunningSkillList = new List<SkillControllerContext>();
    /// <summary>
    /// Contexts waiting for LateUpdate; the Contains check keeps each one in at most once.
    /// </summary>
    private List<SkillControllerContext> mDiscardSkillList = new List<SkillControllerContext>();

    /// <summary>
    /// ErrorUniqueCharacterID means that no target is traced.
    /// </summary>
    private ulong mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
    private CharacterCamp mCamp = CharacterCamp.Camp_Unkown;

    public iSkillExecExecutorInterface Executor
    {
        get { return miSkillExecExecutorInterfaceRef; }
        set { miSkillExecExecutorInterfaceRef = value; }
    }

    /// <summary>
    /// 角色阵营（随角色设置阵营时更新）
    /// </summary>
    public CharacterCamp Camp
    {
        get { return mCamp; }
    }

    public void SetCharacterCamp()
    {
        // With no owner, the last known camp is kept.
        if (Owner != null)
        {
            mCamp = Owner.Camp;
        }
    }

    #region Running skills
    /// <summary>
    /// Registers a started skill under its unique id; a second skill with the same id replaces
    /// the first.
    /// </summary>
    public void AddToRunningSkillControllerContextDict(SkillControllerContext _context)
    {
        if (_context == null)
        {
            return;
        }
        SkillControllerContext _old;
        // Dropping the old context from the list keeps each id in the list only once; a context
        // added twice is removed and re-added at the end.
        if (mRunningSkillDict.TryGetValue(_context.UniqueID, out _old))
        {
            mRunningSkillList.Remove(_old);
        }
        mRunningSkillDict[_context.UniqueID] = _context;
        mRunningSkillList.Add(_context);
    }

    public SkillControllerContext GetRunningSkillContorllerContext(int _uniqueID)
    {
        SkillControllerContext _context = null;
        mRunningSkillDict.TryGetValue(_uniqueID, out _context);
        return _context;
    }

    /// <summary>
    /// A skill that stopped or finished leaves the running set.
    /// </summary>
    public void DiscardSkillControllerContextFromSkillInstance(SkillControllerContext _context)
    {
        if (_context == null)
        {
            return;
        }
        SkillControllerContext _registered;
        // The id entry goes only if it still points at this context, so a replacement with the
        // same id keeps its entry; the list removal matches by object and needs no such check.
        if (mRunningSkillDict.TryGetValue(_context.UniqueID, out _registered) && _registered == _context)
        {
            mRunningSkillDict.Remove(_context.UniqueID);
        }
        mRunningSkillList.Remove(_context);
    }

    /// <summary>
    /// Queues a cleaned-up skill; it goes back to the manager at the end of the frame.
    /// </summary>
    public void AddDiscardSkillInstanceToDiscardList(SkillControllerContext _context)
    {
        // Rejecting duplicates stops one context from being unloaded and pooled twice in the same
        // pass.
        if (_context != null && !mDiscardSkillList.Contains(_context))
        {
            mDiscardSkillList.Add(_context);
        }
    }

    private void ProcessDiscardSkillList()
    {
        if (mDiscardSkillList.Count == 0)
        {
            return;
        }
        // Copying and then clearing means contexts queued while this loop unloads go into the
        // emptied list and wait for the next pass, instead of changing the array being walked.
        SkillControllerContext[] _list = mDiscardSkillList.ToArray();
        mDiscardSkillList.Clear();
        for (int i = 0; i < _list.Length; ++i)
        {
            // The order matters: the context leaves the running set first so no event reaches it
            // mid-unload, then it unloads, then it goes to the pool.
            DiscardSkillControllerContextFromSkillInstance(_list[i]);
            _list[i].UnloadSkillControllerContext();
            SkillControllerContextManager.Instance.DiscardSkillControllerContext(_list[i]);
        }
    }

    /// <summary>
    /// Stops every running skill of the character.
    /// </summary>
    public void StopAllSkill()
    {
        // This is a snapshot, so the loop is unaffected if stopping a skill changes the running
        // list.
        SkillControllerContext[] _list = mRunningSkillList.ToArray();
        for (int i = 0; i < _list.Length; ++i)
        {
            _list[i].StopSkill();
        }
    }

    /// <summary>
    /// Called by a skill when it hands control of the character back: the character's animation
    /// returns to its own move speed.
    /// </summary>
    public void ReleaseAttacker(SkillControllerContext _context)
    {
        // The context is only checked for null; which skill releases control makes no difference
        // to the reset.
        if (mCharacterAnimationAgentRef != null && _context != null)
        {
            mCharacterAnimationAgentRef.ResetMoveSpeed();
        }
    }

    /// <summary>
    /// Starts a sub skill of a running skill at a position; it runs beside its parent without
    /// taking control of the character.
    /// </summary>
    public void DirectFiredSubSkill(int SkillTemplateID, int ParentUniqueID, Vector3 SkillPosition, bool BundingCharacter, string dummyObjectName)
    {
        // A sub skill needs its parent to be running on this agent; otherwise nothing happens and
        // no error is reported.
        if (Owner == null || !mRunningSkillDict.ContainsKey(ParentUniqueID))
        {
            return;
        }
        SkillControllerContext _context = SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID);
        if (_context == null)
        {
            // Only a failed creation is reported as an error.
            SkillHasError();
            return;
        }
        _context.LoadSkillControllerContextToCharacter(Owner);
        // The context is loaded onto the owner and linked to its parent before registration, so it
        // is complete once it enters the running set.
        _context.ParentSkillID = ParentUniqueID;
        AddToRunningSkillControllerContextDict(_context);
        Vector3 _position = SkillPosition;
        // With BundingCharacter set, the named dummy's world position replaces SkillPosition; if
        // the dummy is missing, SkillPosition is kept.
        if (BundingCharacter)
        {
            GameObject _dummy = Owner.GetDummyObject(dummyObjectName);
            if (_dummy != null)
            {
                _position = _dummy.transform.position;
            }
        }
        // The target must be set before Start and Fired run.
        _context.SetSkillTarget(_position);
        _context.Start(false);
        _context.Fired();
    }

    /// <summary>
    /// Reports a skill that could not start to the command executor.
    /// </summary>
    public void SkillHasError()
    {
        // Does nothing when the command agent or its executor is absent.
        if (mCharacterCommandInterfaceAgent != null && mCharacterCommandInterfaceAgent.Executor != null)
        {
            mCharacterCommandInterfaceAgent.Executor.SkillHasError();
        }
    }
    #endregion

    #region Action events
    public void ActionAnimationStart(string stringPar)
    {
        // Each event reaches the executor before the running skills; the loop reads Count on every
        // pass and walks the live list.
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionAnimationStart(stringPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionAnimationStart(stringPar);
        }
    }

    public void ActionAnimationStop(string stringPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionAnimationStop(stringPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionAnimationStop(stringPar);
        }
    }

    public void ActionDamageStart(string stringPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionDamageStart(stringPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionDamageStart(stringPar);
        }
    }

    public void ActionDamageStop(string stringPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionDamageStop(stringPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionDamageStop(stringPar);
        }
    }

    public void SkillShoot(string stringPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.SkillShoot(stringPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].SkillShoot(stringPar);
        }
    }

    /// <summary>
    /// The int overloads repeat the string ones in the same order, executor first.
    /// </summary>
    public void ActionAnimationStart(int intPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionAnimationStart(intPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionAnimationStart(intPar);
        }
    }

    public void ActionAnimationStop(int intPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionAnimationStop(intPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionAnimationStop(intPar);
        }
    }

    public void ActionDamageStart(int intPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionDamageStart(intPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionDamageStart(intPar);
        }
    }

    public void ActionDamageStop(int intPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.ActionDamageStop(intPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionDamageStop(intPar);
        }
    }

    public void SkillShoot(int intPar)
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.SkillShoot(intPar);
        }
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].SkillShoot(intPar);
        }
    }

    /// <summary>
    /// A check point named by text carries its index as the number.
    /// </summary>
    public void ActionCheckPoint(string stringPar)
    {
        int _index;
        // Text such as "3" calls ActionCheckPoint(3); text that is not a whole number is dropped.
        if (int.TryParse(stringPar, out _index))
        {
            ActionCheckPoint(_index);
        }
    }

    public void ActionCheckPoint(int intPar)
    {
        // Check points and the common events below go only to running skills, never to the
        // executor.
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCheckPoint(intPar);
        }
    }

    /// <summary>
    /// ActionCommonEvent01 to 19 each pass their number unchanged to every running skill.
    /// </summary>
    public void ActionCommonEvent01(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent01(intPar);
        }
    }

    public void ActionCommonEvent02(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent02(intPar);
        }
    }

    public void ActionCommonEvent03(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent03(intPar);
        }
    }

    public void ActionCommonEvent04(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent04(intPar);
        }
    }

    public void ActionCommonEvent05(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent05(intPar);
        }
    }

    public void ActionCommonEvent06(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent06(intPar);
        }
    }

    public void ActionCommonEvent07(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent07(intPar);
        }
    }

    public void ActionCommonEvent08(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent08(intPar);
        }
    }

    public void ActionCommonEvent09(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent09(intPar);
        }
    }

    public void ActionCommonEvent10(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent10(intPar);
        }
    }

    public void ActionCommonEvent11(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent11(intPar);
        }
    }

    public void ActionCommonEvent12(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent12(intPar);
        }
    }

    public void ActionCommonEvent13(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent13(intPar);
        }
    }

    public void ActionCommonEvent14(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent14(intPar);
        }
    }

    public void ActionCommonEvent15(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent15(intPar);
        }
    }

    public void ActionCommonEvent16(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent16(intPar);
        }
    }

    public void ActionCommonEvent17(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent17(intPar);
        }
    }

    public void ActionCommonEvent18(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent18(intPar);
        }
    }

    public void ActionCommonEvent19(int intPar)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].ActionCommonEvent19(intPar);
        }
    }

    #endregion

    #region Manual selection
    public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        // The pick goes to all running skills alike, with no filtering here.
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos, TargetDamageObjectPos);
        }
    }

    public void SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        for (int i = 0; i < mRunningSkillList.Count; ++i)
        {
            mRunningSkillList[i].SelectGroundPos_ManualCommand(TargetPos);
        }
    }
    #endregion

    #region Trace target
    /// <summary>
    /// Keeps the character turned toward the target until StopTraceTarget.
    /// </summary>
    public void StartTraceTarget(ulong _targetID)
    {
        // Replaces any earlier target; the turning itself happens in ProcessTraceTarget.
        mTraceTargetID = _targetID;
    }

    public void StopTraceTarget()
    {
        mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
    }

    private void ProcessTraceTarget()
    {
        // There is nothing to do without a target or a root to turn.
        if (mTraceTargetID == cCharacterManager.ErrorUniqueCharacterID || Owner == null || Owner.Root == null)
        {
            return;
        }
        iCharacterControllerBaseInterface _target = cCharacterManager.Instance.GetCharacterInAllGroup(mTraceTargetID);
        // A missing or dead target ends tracing for good, not just for this frame.
        if (_target == null || _target.IsDead)
        {
            StopTraceTarget();
            return;
        }
        Vector3 _dir = _target.RootPosition - Owner.RootPosition;
        // Zeroing y limits the turn to yaw: a target offset of (3, 5, 4) gives a facing of (3, 0,
        // 4).
        _dir.y = 0f;
        // A squared length above 0.0001, which is a flat distance above 0.01, skips LookRotation
        // on a near-zero vector when both stand on the same spot.
        if (_dir.sqrMagnitude > 0.0001f)
        {
            Owner.Root.transform.rotation = Quaternion.LookRotation(_dir);
        }
    }
    #endregion

    void Update()
    {
        ProcessTraceTarget();
    }

    void LateUpdate()
    {
        // Releasing contexts here, after the frame's events, keeps discards from removing entries
        // from mRunningSkillList while an event loop walks it.
        ProcessDiscardSkillList();
    }

    #region Character events
    public override void BindToCharacter()
    {
        // A new binding starts with no trace target.
        mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.BindToCharacter();
        }
    }

    public override void UnbindCharacter()
    {
        // Unbind, Deactived and Dead all stop skills and tracing before the executor is told.
        StopAllSkill();
        StopTraceTarget();
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.UnbindCharacter();
        }
    }

    public override void Actived()
    {
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.Actived();
        }
    }

    public override void Deactived()
    {
        StopAllSkill();
        StopTraceTarget();
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.Deactived();
        }
    }

    public override void Dead()
    {
        StopAllSkill();
        StopTraceTarget();
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.Dead();
        }
    }

    public override void Destory()
    {
        StopAllSkill();
        // The discard queue is flushed at once rather than left for LateUpdate, so queued contexts
        // are released before the references below are cleared and base.Destory runs.
        ProcessDiscardSkillList();
        if (miSkillExecExecutorInterfaceRef != null)
        {
            miSkillExecExecutorInterfaceRef.Destory();
        }
        // These are cleared only after the executor has been told, so any later call on this agent
        // skips every forward.
        miSkillExecExecutorInterfaceRef = null;
        mCharacterAnimationAgentRef = null;
        mCharacterCommandInterfaceAgent = null;
        base.Destory();
    }
    #endregion
}
