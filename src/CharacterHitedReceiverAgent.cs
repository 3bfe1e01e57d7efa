/*
 * Receives hit, push and buff events aimed at one character, checks the owner's state, and hands
 * hit reactions on to a pluggable executor that is told about each lifecycle step too. It keeps
 * the character's running buff contexts in a dictionary keyed by unique id and in a list for
 * iteration, and keeps the two in step on every add, stop and discard. Finished contexts wait in a
 * discard list until LateUpdate or a teardown call unloads them and returns them to
 * BuffControllerContextManager. Freeze, slow and poison tints are reference-counted, so
 * overlapping buffs share one effect. A buff that releases the character only raises a flag, which
 * the next Update turns into a single FSM event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterHitedReceiverAgent : iAgentBaseInterface
{
    /// <summary>
    /// Receives the forwarded hit events and the lifecycle calls; every use checks it for null
    /// first, so the agent works without one.
    /// </summary>
    public iCharacterHitedReceiverExecutorInterface miCharacterHitedReceiverExecutorInterfaceRef = null;

    /// <summary>
    /// The m character animation agent reference.
    /// </summary>
    public CharacterAnimationAgent mCharacterAnimationAgentRef = null;
    /// <summary>
    /// The m character command interface agent.
    /// </summary>
    public CharacterCommandInterfaceAgent mCharacterCommandInterfaceAgent = null;
    /// <summary>
    /// The m hited color effect reference.
    /// </summary>
    public HitedColorEffect mHitedColorEffectRef = null;

    /// <summary>
    /// The m hit animation reference.
    /// </summary>
    public Animation mHitAnimationRef = null;

    /// <summary>
    /// 多个受击Agent
    /// </summary>
    public List<GameObject> mHitedAgentObjects;

    public List<HitedAgent> mHitedAgentComponents;

    /// <summary>
    /// Set and cleared by AutoPlayHitedAnimation; PlayHitAnimationEffect returns early while it is
    /// set, and OnEnable clears it.
    /// </summary>
    private bool mIsHitAnimationState = false;

    /// <summary>
    /// Reference counts for the three tint effects: the effect starts on the 0→1 step and stops on
    /// the 1→0 step. BindToCharacter resets all three to zero.
    /// </summary>
    private int mFreezeBuffColorEffectCount = 0;
    private int mSlowBuffColorEffectCount = 0;
    private int mPoisonColorEffectCount = 0;

	private static readonly int mAutoHitAnimationFrameLenght = 100;

    /// <summary>
    /// The value AutoPlayHitedAnimation yields between setting and clearing the hit-animation flag.
    /// </summary>
    private static readonly uint mHitedAnimationEffectFrameCount = 3;

    /// <summary>
    /// The m hit name of the action.
    /// </summary>
    private string mHitActionName = string.Empty;
    /// <summary>
    /// Filled by the push and heavy-hit handlers, which both store into the push action name.
    /// </summary>
    private string mHeavyHitActionName = string.Empty;
    private string mHeavyHitStandUpActionName = string.Empty;
    private string mPushActionName = string.Empty;

    /// <summary>
    /// The dictionary gives lookup by buff unique id and the list gives iteration order.
    /// AddToRunningBuffControllerContextDict, StopBuff,
    /// DiscardBuffControllerContextFromBuffInstance and ForceStopAllUnReleaseBuffer change both
    /// together, and the teardown methods clear both.
    /// </summary>
    private Dictionary<int, BuffControllerContext> mRunningBuffControllerContextDict = new Dictionary<int, BuffControllerContext>();
    private List<BuffControllerContext> mRunningBuffControllerContextList = new List<BuffControllerContext>();
    /// <summary>
    /// Contexts that asked to be told about skill export events. Entries are unique, and a context
    /// only receives events while Running.
    /// </summary>
    private List<BuffControllerContext> mSkillExportedEventReceiveBuffControllerContextList = new List<BuffControllerContext>();
    /// <summary>
    /// Contexts waiting for ProcessDiscardBufflControllerContext to unload them and hand them back
    /// to the manager.
    /// </summary>
    private List<BuffControllerContext> mDiscardBuffControllerContextList = new List<BuffControllerContext>();
    /// <summary>
    /// Scratch list for ForceStopAllUnReleaseBuffer, kept as a field and cleared at the start of
    /// each call.
    /// </summary>
    private List<BuffControllerContext> _mDiscardBuff = new List<BuffControllerContext>();
    /// <summary>
    /// Set by ReleaseBuffer and read by Update. Any number of releases in one frame give one FSM
    /// event.
    /// </summary>
    bool mBuffRealeaseCharacter = false;

    /// <summary>
    /// Returns the name cached by the last RespondSkillHitEvent or RespondSkillIdleHitEvent that
    /// passed its guards; it stays empty until then.
    /// </summary>
    public string GetHitActionName()
    {

        return mHitActionName;
    }

    /// <summary>
    /// 获取 受击 重受击 重受击硬直解除 动作 名称
    /// </summary>
    /// <returns></returns>
    public string GetHeavyHitActionName()
    {
        return mHeavyHitActionName;
    }
    public string GetHeavyHitStandUpActionName()
    {
        return mHeavyHitStandUpActionName;
    }

    /// <summary>
    /// Both RespondSkillPushEvent and RespondSkillHeavyHitEvent write this name.
    /// </summary>
    public string GetPushActionName()
    {
        return mPushActionName;
    }

    /// <summary>
    /// Wraps the same field as the public miCharacterHitedReceiverExecutorInterfaceRef, so the two
    /// can be used interchangeably.
    /// </summary>
    public iCharacterHitedReceiverExecutorInterface Executor
    {
        get
        {
            return miCharacterHitedReceiverExecutorInterfaceRef;
        }
        set
        {
            miCharacterHitedReceiverExecutorInterfaceRef = value;
        }
    }

    public void StartFreezeBuffColorEffect()
    {
        // Only the first overlapping freeze buff starts the effect. With two buffs the count goes
        // 0→1 (effect starts), then 1→2.
        if (mFreezeBuffColorEffectCount == 0)
        {
            mHitedColorEffectRef.StartFreezeEffect();
        }
        this.mFreezeBuffColorEffectCount++;
    }

    public void StopFreezeBuffColorEffect()
    {
        // Each stop must pair with an earlier start. In the example above, 2→1 leaves the effect
        // on and 1→0 turns it off.
        this.mFreezeBuffColorEffectCount--;
        if (mFreezeBuffColorEffectCount == 0)
        {
            mHitedColorEffectRef.StopFreezeEffect();
        }
    }

    public void StartSlowBuffColorEffect()
    {
        // The slow tint uses the same counting as freeze, with its own counter.
        if (mSlowBuffColorEffectCount == 0)
        {
            mHitedColorEffectRef.StartSlowEffect();
        }
        this.mSlowBuffColorEffectCount++;
    }

    public void StopSlowBuffColorEffect()
    {
        this.mSlowBuffColorEffectCount--;
        if (mSlowBuffColorEffectCount == 0)
        {
            mHitedColorEffectRef.StopSlowEffect();
        }
    }

    public void StartPoisonBuffColorEffect()
    {
        // The poison tint uses the same counting, with its own counter.
        if (mPoisonColorEffectCount == 0)
        {
            mHitedColorEffectRef.StartPoisionEffect();
        }
        this.mPoisonColorEffectCount++;
    }

    public void StopPoisonBuffColorEffect()
    {
        this.mPoisonColorEffectCount--; 
        if (mPoisonColorEffectCount == 0)
        {
            mHitedColorEffectRef.StopPoisionEffect();
        }
    }

    /// <summary>
    /// 响应SKill HIT的触发事件。
    /// </summary>
    /// <param name='AttackerPosition'>
    /// Attacker position.
    /// </param>
    /// <param name='attacker'>
    /// 攻击源
    /// </param>
    public void RespondSkillHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        // A dead owner still turns to face the attacker, then the guard below stops further
        // handling, so corpses react to the hit direction without playing a hit reaction.
        if(Owner.IsDead)
        {
            Owner.Root.transform.LookAt(AttackerPosition);
        }

        // Inactive, dead and still-spawning characters ignore hits, and so does any owner outside
        // battle mode (checked below).
        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }

        if (Owner.BattleMode == false)
        {
            return;
        }
        // Caches the hit action name before forwarding, so the executor can read it through
        // GetHitActionName.
        mHitActionName = MecanimaControlParameter.GetHitActionName();

        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHitEvent(AttackerPosition, attacker);
        }
    }

    public void RespondSkillHitDownEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        if (Owner.IsDead)
        {
            Owner.Root.transform.LookAt(AttackerPosition);
        }

        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }

        if (Owner.BattleMode == false)
        {
            return;
        }
        // Unlike the plain and idle hit handlers, this path does not refresh the cached hit action
        // name.
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHitDownEvent(AttackerPosition, attacker);
        }        
    }

    public void RespondSkillIdleHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        if (Owner.IsDead)
        {
            Owner.Root.transform.LookAt(AttackerPosition);
        }

        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }

        if (Owner.BattleMode == false)
        {
            return;
        }
        mHitActionName = MecanimaControlParameter.GetHitActionName();

        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillIdleHitEvent(AttackerPosition, attacker);
        }
    }

   
    /// <summary>
    /// 响应 SkillPushEvent
    /// </summary>
    /// <param name="attackerPosition"></param>
    /// <param name="knockUpHeight"></param>
    /// <param name="knockBackDistance"></param>
    /// <param name="fKnockTime"></param>
    public void RespondSkillPushEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        if (Owner.IsDead)
        {
            Owner.Root.transform.LookAt(attackerPosition);
        }

        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }

        if (Owner.BattleMode == false)
        {
            return;
        }
        // The value from MecanimaControlParameter.GetHitActionName is stored as the push action
        // name here.
        mPushActionName = MecanimaControlParameter.GetHitActionName();

        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillPushEvent(attackerPosition, knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime, attacker);
        }
    }

    //重受击事件
    public void RespondSkillHeavyHitEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        if (Owner.IsDead)
        {
            Owner.Root.transform.LookAt(attackerPosition);
        }

        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }

        if (Owner.BattleMode == false)
        {
            return;
        }
        // Heavy hits store into the push action name as well, not into mHeavyHitActionName.
        mPushActionName = MecanimaControlParameter.GetHitActionName();

        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.RespondSkillHeavyHitEvent(attackerPosition, knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime, attacker);
        }
    }

    /// <summary>
    /// 播放受击动画光效
    /// </summary>
	public void PlayHitAnimationEffect()
    {        
        // Returns early when the owner is inactive or dead, when no hit Animation is set, or while
        // the hit-animation flag is raised.
        if (Owner.IsActived == false || Owner.IsDead == true)
        {
            return;
        }

        if (mHitAnimationRef == null)
        {
            return;
        }
        if (mIsHitAnimationState == true)
        {
            return;
        }
    }

	void OnEnable()
	{
		// Clears the flag when the component is re-enabled, so a coroutine cut off by disabling
		// cannot leave it set.
		mIsHitAnimationState = false;
	}
    /// <summary>
    /// Raises the hit-animation flag around one yield of mHitedAnimationEffectFrameCount, then
    /// lowers it.
    /// </summary>
    IEnumerator AutoPlayHitedAnimation()
    {
        mIsHitAnimationState = true;
        
        yield return mHitedAnimationEffectFrameCount;

		mIsHitAnimationState = false;
    }

	IEnumerator PushActionTimeTicker(float _pushTimeLenght)
	{
		// Waits the push duration in seconds, then ends the push through the owner's position sync
		// agent.
		yield return new WaitForSeconds (_pushTimeLenght);
        PushActionTimerIsEnd();
	}

	public void StartPushActionTimer(float _pushTimeLenght)
	{
		// Stops every coroutine started on this component before starting the new timer, so only
		// the newest push timer fires. For example, a 0.5 s push replaced after 0.2 s by a 1 s
		// push ends 1 s after the second call.
		this.StopAllCoroutines();
		this.StartCoroutine(PushActionTimeTicker(_pushTimeLenght));
	}
	
	public void PushActionTimerIsEnd()
	{
		Owner.PositionSyncAgent.StopPushAction ();
	}

    /// <summary>
    /// 显示目标位移标识
    /// </summary>
    public void ShowHitMove()
    {
        // Needs an active owner and a color effect; if either is missing, nothing is shown.
        if (Owner.IsActived == false)
        {
            return;
        }
        if (mHitedColorEffectRef != null)
        {
            mHitedColorEffectRef.ShowHitMove();
        } 
    }

	public void PlayHitColorEffect(bool bIsShowMove = false)
	{
        if (Owner.IsActived == false)
        { 
            return;
        }
        // Virtual persons reported by SeperatePersonMgr get no hit tint.
        if (SeperatePersonMgr.instance.IsVirtualPerson(Owner.ID) == true)
        {
            return;
        }

        if (mHitedColorEffectRef != null)
		{
            // While the hit-move marker is already showing, the effect plays without movement
            // whatever bIsShowMove asks for.
            if (mHitedColorEffectRef.IsShowHitMove() == true)
            {
                mHitedColorEffectRef.PlayHitedEffect(false);
            }
            else
            {
                mHitedColorEffectRef.PlayHitedEffect(bIsShowMove);
            }
        }
    }

    public void PlayHitColorEffect(bool bIsShowMove, Vector3 TargetPos)
    {
        if (Owner.IsActived == false)
        {
            return;
        }
        if (SeperatePersonMgr.instance.IsVirtualPerson(Owner.ID) == true)
        {
            return;
        }

        if (mHitedColorEffectRef != null)
        {
            if (mHitedColorEffectRef.IsShowHitMove() == true)
            {
                mHitedColorEffectRef.PlayHitedEffect(false);
            }
            else
            {
                // Sets the move target only on the path that may show movement; when the marker is
                // already up, TargetPos is ignored.
                mHitedColorEffectRef.m_v3moveForward = TargetPos;
                mHitedColorEffectRef.PlayHitedEffect(bIsShowMove);
            }
        }
    }

    public void AttachBuffToCharacter(int BuffTemplateID, int OwnedSkill, int BuffUniqueID, bool _isRestart)
    {
        // Buffs are refused for inactive, dead or still-spawning characters, and for any unique id
        // the manager reports as a valid instance.
        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }
        
        if (BuffControllerContextManager.Instance.ValidInstance(BuffUniqueID) == true)
        {
            return;
        }

        // A buff that needs control goes through the command interface while the character is on
        // its feet. If the owner is in the knock state, the buff starts here at once with
        // hasControll false.
        if (BuffControllerContextManager.Instance.BuffNeedControl(BuffTemplateID) == true)
        {
            if (Owner.KnockState == true)
            {
                StartExecuteBuff(BuffTemplateID, OwnedSkill, BuffUniqueID, false, _isRestart);
            }
            else
            {
                Owner.CommandInterfaceAgent.CharacterHitedBuff(BuffTemplateID, OwnedSkill, BuffUniqueID, _isRestart);
            }
        }
        else
        {
            StartExecuteBuff(BuffTemplateID, OwnedSkill, BuffUniqueID, false, _isRestart);
        }
    }

    /// <summary>
    /// Same routing as AttachBuffToCharacter, but passes int.MinValue as the owning skill id.
    /// </summary>
    public void DirectAttackBuffToCharacter(int BuffTemplateID, int BuffUniqueID, bool _isRestart)
    {
        if (Owner.IsActived == false || Owner.IsDead == true || Owner.BornState == true)
        {
            return;
        }

        if (BuffControllerContextManager.Instance.ValidInstance(BuffUniqueID) == true)
        {
            return;
        }

        if (BuffControllerContextManager.Instance.BuffNeedControl(BuffTemplateID) == true)
        {
            if (Owner.KnockState == true)
            {
                StartExecuteBuff(BuffTemplateID, int.MinValue, BuffUniqueID, false, _isRestart);
            }
            else
            {
                Owner.CommandInterfaceAgent.CharacterHitedBuff(BuffTemplateID, int.MinValue, BuffUniqueID, _isRestart);
            }
        }
        else
        {
            StartExecuteBuff(BuffTemplateID, int.MinValue, BuffUniqueID, false, _isRestart);
        }
    }
    
    public BuffControllerContext StartExecuteBuff(int BuffTemplateID, int OwnedSkill, int BuffUniqueID, bool hasControll, bool _isRestart)
    {
        // If the manager cannot create a context, a controlling start reports BuffHasError to the
        // command interface, and the method returns null.
        BuffControllerContext context = BuffControllerContextManager.Instance.CreateBuffControllerContext(BuffTemplateID, BuffUniqueID);
        if (context == null)
        {
            if (hasControll == true)
            {
                Owner.CommandInterfaceAgent.BuffHasError();
            }
            return null;
        }

        context.LoadBuffControllerContextToCharacter(Owner);
        // The context is loaded and registered before Start runs, so lookups by unique id during
        // Start already find it. Dictionary.Add throws if the unique id is already registered.
        AddToRunningBuffControllerContextDict(context);
        context.OwnerSkillUniqueID = OwnedSkill;
        context.Start(hasControll, _isRestart);
        if(hasControll == true)
        {
            // A controlling buff writes its unique id into the active FSM's control-owner
            // variable; ForceBuffReControlCharacter writes the same variable.
            PMHelper.SetFsmParamter(Owner.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ControlOwnedBuff_UniqueID_int, BuffUniqueID);
        }
        return context;
    }

    public void StopBuff(int BuffUniqueID, BuffControllerContextConfigData.BuffExitType _exitType)
    {
        // Unknown ids are ignored. The context leaves both collections before StopBuff, and the
        // exit type is set first so StopBuff can read it.
        if (mRunningBuffControllerContextDict.ContainsKey(BuffUniqueID) == true)
        {
            BuffControllerContext ctx = mRunningBuffControllerContextDict[BuffUniqueID];
            mRunningBuffControllerContextDict.Remove(BuffUniqueID);
            mRunningBuffControllerContextList.Remove(ctx);
            ctx.ExitType = _exitType;
			ctx.StopBuff();
        }
    }

    public override void Dead()
    {
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.Dead();
        }
        // Clearing the dictionary first means that DiscardBuffControllerContextFromBuffInstance,
        // called back during StopBuff, finds no key and leaves the list alone, so the index loop
        // below does not skip entries. The same order is used in StopAllBuff, Deactived and
        // UnbindCharacter.
        mRunningBuffControllerContextDict.Clear();
        
        
        if(mRunningBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningBuffControllerContextList.Count; i++)
            {
                BuffControllerContext _cur = mRunningBuffControllerContextList[i];
                _cur.StopBuff();
            }
        }
        
        mRunningBuffControllerContextList.Clear();
        mBuffRealeaseCharacter = false;
        // Contexts queued for discard by the stops above are unloaded and returned at once,
        // without waiting for LateUpdate.
        ProcessDiscardBufflControllerContext();
        
        base.Dead();
    }

    public void StopAllBuff()
    {
        mRunningBuffControllerContextDict.Clear();
        
        
        if (mRunningBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningBuffControllerContextList.Count; i++)
            {
                BuffControllerContext _cur = mRunningBuffControllerContextList[i];
                _cur.StopBuff();
            }
        }

        mRunningBuffControllerContextList.Clear();
        mBuffRealeaseCharacter = false;
        ProcessDiscardBufflControllerContext();
    }

    public override void Deactived()
    {
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.Deactived();
        }
        mRunningBuffControllerContextDict.Clear();
        
        if (mRunningBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningBuffControllerContextList.Count; i++)
            {
                BuffControllerContext _cur = mRunningBuffControllerContextList[i];
                _cur.StopBuff();
            }
        }

        mRunningBuffControllerContextList.Clear();
        mBuffRealeaseCharacter = false;
        ProcessDiscardBufflControllerContext();
        
        base.Deactived();
    }

    public override void Actived()
    {
        // Clears any release left pending, so reactivation does not send a stale release event.
        mBuffRealeaseCharacter = false;
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.Actived();
        }
    }

    public override void InitObject()
    {
        
    }

    public override void BindToCharacter()
    {
        // Resets the tint counters, so a rebound character starts with no tint references.
        mFreezeBuffColorEffectCount = 0;
        mSlowBuffColorEffectCount = 0;
        mPoisonColorEffectCount = 0;
        mBuffRealeaseCharacter = false;
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.BindToCharacter();
        }
    }

    public override void UnbindCharacter()
    {
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.UnbindCharacter();
        }
        mRunningBuffControllerContextDict.Clear();
        if (mRunningBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningBuffControllerContextList.Count; i++)
            {
                BuffControllerContext _cur = mRunningBuffControllerContextList[i];
                _cur.StopBuff();
            }
        }

        mRunningBuffControllerContextList.Clear();
        mBuffRealeaseCharacter = false;
        ProcessDiscardBufflControllerContext();
    }

    public override void Destory()
    {
        if (miCharacterHitedReceiverExecutorInterfaceRef != null)
        {
            miCharacterHitedReceiverExecutorInterfaceRef.Destory();
        }
        // Only the executor and the effect, animation and command references are dropped here; the
        // buff collections are left unchanged.
        miCharacterHitedReceiverExecutorInterfaceRef = null;

        mCharacterAnimationAgentRef = null;

        mCharacterCommandInterfaceAgent = null;

        mHitedColorEffectRef = null;

       
        base.Destory();
    }

    void Update()
    {
        // Sends the buff-release FSM event one Update after ReleaseBuffer, then clears the flag so
        // it fires once.
        if (mBuffRealeaseCharacter == true)
        {
            PMHelper.SendEvent(Owner.AcitvedFsmController, FSM_Character_Event_Name.Character_BuffEvent_Release_Buffer);
            mBuffRealeaseCharacter = false;
        }
    }

    void LateUpdate()
    {
        // Discards are processed before the position pass, so contexts finished this frame are
        // unloaded first.
        ProcessDiscardBufflControllerContext();
        if (mRunningBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningBuffControllerContextList.Count; i++)
            {
                BuffControllerContext _cur = mRunningBuffControllerContextList[i];
                // Contexts bound to the character follow the root object's position each frame.
                if (_cur.mIsBundingCharacter == true)
                {
                    _cur.Position = Owner.mCharacterRootGameObjectRef.transform.position;
                }
            }
        }
    }

    public bool HasBuff
    {
        get
        {
            // Stays true while any context is running or still waiting in the discard queue.
            return mRunningBuffControllerContextDict.Count != 0 || mDiscardBuffControllerContextList.Count != 0;
        }
    }

    public void SkillExportEventHandler(int _skillTemplate, Vector3 _hitedPosition, int _exportValue, Vector3 _skillerPosition)
    {
        if (mSkillExportedEventReceiveBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mSkillExportedEventReceiveBuffControllerContextList.Count; i++)
            {
                // Registered contexts that are not Running are skipped but stay registered.
                if(mSkillExportedEventReceiveBuffControllerContextList[i].Running == true)
                {
                    mSkillExportedEventReceiveBuffControllerContextList[i].SkillExportEventHandler(_skillTemplate, _hitedPosition, _exportValue, _skillerPosition);
                }
            }
        }
    }

    public void RegisterReceiveSkillExportedEvent(BuffControllerContext _exec)
    {
        if (_exec == null)
        {
            return;
        }

        // Adding the same context twice has no effect; null is ignored.
        if (mSkillExportedEventReceiveBuffControllerContextList.Contains(_exec) == false)
        {
            mSkillExportedEventReceiveBuffControllerContextList.Add(_exec);
        }
    }

    public void UnregisterReceiveSkillExportedEvent(BuffControllerContext _exec)
    {
        if (_exec == null)
        {
            return;
        }

        if (mSkillExportedEventReceiveBuffControllerContextList.Contains(_exec) == true)
        {
            mSkillExportedEventReceiveBuffControllerContextList.Remove(_exec);
        }
    }

    public bool BuffIsValid(int BuffUniqueID)
    {
        return mRunningBuffControllerContextDict.ContainsKey(BuffUniqueID) ;
    }

    /// <summary>
    /// 此BUFF是否状态允许重新控制角色
    /// </summary>
    /// <param name="BuffUniqueID"></param>
    /// <returns></returns>
    public bool ReControlBuffIsValid(int BuffUniqueID)
    {
        // Returns false for unknown ids; otherwise returns the context's BuffReControlValid.
        if(mRunningBuffControllerContextDict.ContainsKey(BuffUniqueID) == true)
        {
            return mRunningBuffControllerContextDict[BuffUniqueID].BuffReControlValid;
        }

        return false;
    }

    public void AddToRunningBuffControllerContextDict(BuffControllerContext _exec)
    {
        if (_exec == null)
        {
            return;
        }

        // Keeps the dictionary and the list in step; a duplicate unique id throws from
        // Dictionary.Add before the list changes.
        mRunningBuffControllerContextDict.Add(_exec.UniqueID, _exec);
        mRunningBuffControllerContextList.Add(_exec);
    }

    public BuffControllerContext GetRunningBuffContorllerContext(int BuffUniqueID)
    {
        if (mRunningBuffControllerContextDict.ContainsKey(BuffUniqueID) == true)
        {
            return mRunningBuffControllerContextDict[BuffUniqueID];
        }

        return null;
    }

    public void DiscardBuffControllerContextFromBuffInstance(BuffControllerContext _context)
    {
        if(_context == null)
        {
            return;
        }

        // Only removes from the running collections. The context is unloaded later, if it is also
        // passed to AddDiscardBuffInstanceToDiscardList.
        if (mRunningBuffControllerContextDict.ContainsKey(_context.UniqueID) == true)
        {
            mRunningBuffControllerContextDict.Remove(_context.UniqueID);
            mRunningBuffControllerContextList.Remove(_context);
        }
    }

    public void AddDiscardBuffInstanceToDiscardList(BuffControllerContext _context)
    {
        if(_context == null)
        {
            return;
        }

        // No duplicate check is made; a context added twice is unloaded and discarded twice.
        mDiscardBuffControllerContextList.Add(_context);
    }



    void ProcessDiscardBufflControllerContext()
    {
        if (mDiscardBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mDiscardBuffControllerContextList.Count; i++)
            {
                // Each queued context is unloaded from the character before the manager takes it
                // back. The queue is then cleared, so each entry is processed once.
                mDiscardBuffControllerContextList[i].UnloadBuffControllerContext();
                BuffControllerContextManager.Instance.DiscardBuffControllerContext(mDiscardBuffControllerContextList[i]);
            }

            mDiscardBuffControllerContextList.Clear();
        }
    }

    public void ForceStopAllUnReleaseBuffer()
    {
        // Matching contexts are collected first and removed in a second pass, because removing
        // from mRunningBuffControllerContextList while walking it by index would skip the element
        // after each removal.
        _mDiscardBuff.Clear();

        if (mRunningBuffControllerContextList.Count > 0)
        {
            for (int i = 0; i < mRunningBuffControllerContextList.Count; i++)
            {
                if (mRunningBuffControllerContextList[i].BufferControl == true)
                {
                    _mDiscardBuff.Add(mRunningBuffControllerContextList[i]);
                }
            }
        }

        if (_mDiscardBuff.Count > 0)
        {
            for (int i = 0; i < _mDiscardBuff.Count; i++)
            {
                // Each collected context leaves both collections before StopBuff, which keeps
                // callbacks from finding it as running.
                mRunningBuffControllerContextDict.Remove(_mDiscardBuff[i].UniqueID);
                mRunningBuffControllerContextList.Remove(_mDiscardBuff[i]);
                _mDiscardBuff[i].StopBuff();
            }
        }
    }

    public bool ForceBuffReControlCharacter(int buffUniqueID)
    {
        if (mRunningBuffControllerContextDict.ContainsKey(buffUniqueID) == false)
        {
            return false;
        }

        BuffControllerContext context =  mRunningBuffControllerContextDict[buffUniqueID];
        // Returns true only when the id is running, its context allows re-control, and
        // ReControlCharacter succeeds; only then is the FSM control-owner variable updated.
        if (context.BuffReControlValid == true)
        {
            if (context.ReControlCharacter() == true)
            {
                PMHelper.SetFsmParamter(Owner.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ControlOwnedBuff_UniqueID_int, buffUniqueID);
                return true;
            }

            return false;
        }

        return false;
    }

    public void ForceReleaseBuffControl(int buffUniqueID)
    {
        if (mRunningBuffControllerContextDict.ContainsKey(buffUniqueID) == false)
        {
            return;
        }

        BuffControllerContext context = mRunningBuffControllerContextDict[buffUniqueID];
        // Unknown ids are ignored; otherwise the release is left to the context's
        // ForceReleaseBuffer.
        context.ForceReleaseBuffer();
    }

    public bool IsBuffReleaseCharacter()
    {
        return mBuffRealeaseCharacter;
    }

    public void ReleaseBuffer(BuffControllerContext _buff)
    {
        // The argument is not read; any call only sets the flag that Update turns into one release
        // event.
        mBuffRealeaseCharacter = true;
    }

    public void AttackTarget(Collider other, int GlobalAttackObjectUniqueID, int BundingGlobalBuffContorllerContextUniqueID, GameObject DynamicAttackObjectRef = null)
    {
        if (Owner.IsActived == false || Owner.IsDead == true)
        {
            return;
        }

        // Attack collisions are routed to the running context with the given unique id; they are
        // dropped for an inactive or dead owner or when no such context is running.
        if (mRunningBuffControllerContextDict.ContainsKey(BundingGlobalBuffContorllerContextUniqueID) == false)
        {
            return;
        }

        mRunningBuffControllerContextDict[BundingGlobalBuffContorllerContextUniqueID].AttackTargetEvent(other, GlobalAttackObjectUniqueID, DynamicAttackObjectRef);
    }

}
