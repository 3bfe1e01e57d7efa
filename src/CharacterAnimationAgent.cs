/*
 * Drives one character's Animator in two ways. It keeps a counted pause and a move-speed factor on
 * the animator. It also plays a queue of ActionSequenceUnit entries in order through the coroutine
 * AutoProcessActionSequence. Adding to an empty queue starts the coroutine. The coroutine plays
 * the front unit, waits until the state is entered and its play time or clip has run, then removes
 * that unit and loads the next. A skill or a buff binds by unique ID and locks the queue. After
 * that, only calls carrying the bound ID can add, advance or stop actions. When the sequence ends
 * toward idle, the event at index 83 of GlobalDataDefine.GlobalEventName is sent to the owner's
 * active FSM controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CharacterAnimationAgent : iAgentBaseInterface
{
	/// <summary>
	/// Lifecycle calls (Dead, Deactived, Actived, BindToCharacter, UnbindCharacter, Destory) are
	/// forwarded to this executor only when it is non-null.
	/// </summary>
	public iCharacterAnimationExecutorInterface miCharacterAnimationExecutorInterfaceRef;
    public GameObject mAnimationRootObjectRef;
    CharacterDeadActionController mDeadActionController;
    public Animator mAnimatorRef;
	/// <summary>
	/// Nesting depth of PauseAction calls. Speed drops to 0 on the first pause and is restored only
	/// when the count returns to 0. Dead, Deactived and BindToCharacter reset it to 0.
	/// </summary>
	private int mPauseActionCount;
	/// <summary>
	/// When set, a resume that ends the last pause restores speed to Owner.Speed /
	/// Owner.ConfigSpeed rather than 1.
	/// </summary>
	private bool mIsMoveState;
	string m_strCurAniName = string.Empty;
	#region Prepare Action
	/// <summary>
	/// Range used to clamp a unit's normalized start time. A start of 0.95 becomes 0.8, so only 20%
	/// of the clip is counted as remaining.
	/// </summary>
	public static readonly float AnimationStartTimeMin = 0.0f;
    public static readonly float AnimationStartTimeMax = 0.8f;
	/// <summary>
	/// Int32.MinValue means no skill is bound, and BindBuffUniqueID 0 means no buff is bound. Each
	/// register method checks both, so at most one of them is bound at a time.
	/// </summary>
	private int BindSkillUniqueID = Int32.MinValue;
	private int BindBuffUniqueID = 0;
	/// <summary>
	/// Set by LockActionSequence. While it is set, the coroutine does not end on its own at an
	/// endless unit (not once mode, play time &lt;= 0), and AddAction/PlayNext/Stop calls from the
	/// bound skill or buff are accepted.
	/// </summary>
	public bool SequenceActionIsLockedUnderSkillBuff = false;
	#endregion

	#region Test Action
	/// <summary>
	/// The action queue. Index 0 (ActivedActionDefaultIndicator) is the unit being played; later
	/// entries wait their turn.
	/// </summary>
	private List<ActionSequenceUnit> ActivedActionSequence = new List<ActionSequenceUnit>();
	private bool ActivedActionOnceMode = false;
	private float ActivedActionAdditionParameter = 0;
	/// <summary>
	/// Copied from the front unit when it is loaded. For a cross-faded unit it is recomputed to
	/// include the blend time.
	/// </summary>
	private float ActivedActionAnimationLenghtRemaind = cCharacterManager.ErrorCharacterAnimationLenght;
	private float ActivedActionStartTime = 0f;
	private bool ActivedActionStopToIdleMode = true;
	/// <summary>
	/// Set by StartActionSequence even when the coroutine is not started (component inactive or
	/// animator disabled). Terminate and StopExecute only act while it is true.
	/// </summary>
	private bool IsPlayingActionSequence = false;
	/// <summary>
	/// When true, the coroutine loads the front unit on its next pass. It is set again after each
	/// finished unit is removed.
	/// </summary>
	private bool PlayNextSequenceActionImmediatelyCommand = true;
	private string ActivedActionName = string.Empty;
	private string ActivedActionFullName = string.Empty;
	public static readonly int ActivedActionDefaultIndicator = 0;

	/// <summary>
	/// Yielded by the coroutine. Unity treats a yielded value of this kind as a one-frame wait, not
	/// as seconds.
	/// </summary>
	public static readonly uint ActionSequenceProcessStepTime = 1;
	#endregion

	public iCharacterAnimationExecutorInterface Executor
	{
		get {
			return miCharacterAnimationExecutorInterfaceRef;
		}
		set {
			miCharacterAnimationExecutorInterfaceRef = value;
		}
	}

	public void SetCurAniName(string strCurAniName)
	{
		m_strCurAniName = strCurAniName;
	}

	public string GetCurAniName()
	{
		return m_strCurAniName;
	}
	/// <summary>
	/// Gives the seconds left of actionName only while it is the current base-layer state. In every
	/// other case, including a null or empty name, no animator, or an action the owner lacks, it
	/// returns DefaultCharacterAnimationLenght.
	/// </summary>
	public float AnimationRemain(string actionName, bool appendFrame = false)
	{
        if (string.IsNullOrEmpty(actionName))
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }
        if (mAnimatorRef == null)
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }
        if (!this.Owner.HasAction(actionName))
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }
        AnimatorStateInfo stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo(MecanimaControlParameter.MecanimaLayer_BaseIndicator);
        if (!stateInfo.IsName(MecanimaControlParameter.GetFullMecanimaStateName(actionName)))
        {
            return cCharacterManager.DefaultCharacterAnimationLenght;
        }
        float lenght = this.Owner.AnimationLenght(actionName, appendFrame);
        // The modulo keeps looping clips within the current loop. Length 2.0 with normalizedTime
        // 2.25 gives rate 0.75 and a result of 1.5, which is then clamped below at the default
        // length.
        float rate = 1.0f - (stateInfo.normalizedTime % 1.0f);
        return Mathf.Clamp((lenght * rate), cCharacterManager.DefaultCharacterAnimationLenght, 3.4028235e+37f);
	}

	/// <summary>
	/// Writes the speed directly, bypassing mPauseActionCount. EndPauseAni therefore sets 1 even
	/// while a counted PauseAction is still held.
	/// </summary>
	public void SetAniSpeed(float fSpeed)
	{
        if (null == mAnimatorRef)
            return;
        mAnimatorRef.speed = fSpeed;
	}

	public void BeginPauseAni()
	{
		SetAniSpeed(0.0f);
	}

	public void EndPauseAni()
	{
		SetAniSpeed(1.0f);
	}
	#region Animation Interface
		/// <summary>
		/// Disabling the animator also calls StopSequenceActionManual(false). That clears a playing
		/// queue, requests idle for a living non-neutral owner, and sends the FSM event whether or
		/// not a sequence was running.
		/// </summary>
		public bool AnimatorActive
		{
			get
			{
                if (mAnimatorRef != null)
                {
                    return mAnimatorRef.enabled;
                }
                return false;
			}
			set
			{
                if (mAnimatorRef != null)
                {
                    mAnimatorRef.enabled = value;
                    if (!value)
                    {
                        StopSequenceActionManual();
                    }
                }
			}
		}
        public void CharacterTouchedBlock() { }
        /// <summary>
        /// Clears the queue and stops the coroutine first. It then resets speed to 1 and drops any
        /// held pause count, so a pause taken before death does not carry over.
        /// </summary>
        public override void Dead()
        {
			TerminateActionSequence();
			if (miCharacterAnimationExecutorInterfaceRef != null) 
			{
				miCharacterAnimationExecutorInterfaceRef.Dead ();
			}
            if (mAnimatorRef != null)
            {
                mAnimatorRef.speed = 1.0f;
            }
            mPauseActionCount = 0;
		}
		/// <summary>
		/// Same teardown as Dead, except the animator is forced to idle before speed is restored.
		/// </summary>
		public override void Deactived()
		{
			TerminateActionSequence();
            if (miCharacterAnimationExecutorInterfaceRef != null)
            {
                miCharacterAnimationExecutorInterfaceRef.Deactived();
            }
            if (mAnimatorRef != null)
            {
                MecanimaControlParameter.ForceSwitchToIdle(mAnimatorRef);
                mAnimatorRef.speed = 1f;
            }
            mPauseActionCount = 0;
        }

		public override void Actived()
		{
			if (miCharacterAnimationExecutorInterfaceRef != null)
            {
                miCharacterAnimationExecutorInterfaceRef.Actived();
            }
		}
        public void EnableApplyAnimationMotion(bool enable)
        {
            if (mAnimatorRef == null) return;
            if (miCharacterAnimationExecutorInterfaceRef != null)
            {
                miCharacterAnimationExecutorInterfaceRef.EnableApplyRootMotion(enable);
            }
        }
        #endregion
        #region Character Event
        /// <summary>
        /// Returns every queue, lock and binding field to its unbound value before forwarding, so a
        /// reused agent starts with no skill or buff bound.
        /// </summary>
        public override void BindToCharacter()
        {
            mIsMoveState = false;
            mPauseActionCount = 0;
            ActivedActionSequence.Clear();
            BindSkillUniqueID = Int32.MinValue;
            BindBuffUniqueID = 0;
            SequenceActionIsLockedUnderSkillBuff = false;
            ActivedActionName = string.Empty;
            IsPlayingActionSequence = false;
			if (miCharacterAnimationExecutorInterfaceRef != null) 
			{
				miCharacterAnimationExecutorInterfaceRef.BindToCharacter ();
			}
        }
        public override void UnbindCharacter()
        {
			if (miCharacterAnimationExecutorInterfaceRef != null) 
			{
				miCharacterAnimationExecutorInterfaceRef.UnbindCharacter ();
			}
        }
        /// <summary>
        /// Forwards destruction to the executor, then drops the executor, root object and animator
        /// references before the base teardown runs.
        /// </summary>
        public override void Destory()
        {
            mAnimationRootObjectRef = null;
            if (miCharacterAnimationExecutorInterfaceRef != null)
            {
                miCharacterAnimationExecutorInterfaceRef.Destory();
            }
			miCharacterAnimationExecutorInterfaceRef = null;
            mAnimationRootObjectRef = null;
			mAnimatorRef = null;
           base.Destory();
        }
        /// <summary>
        /// Counted pause. Two PauseAction calls need two ResumeAction calls before the animator
        /// moves again.
        /// </summary>
        public void PauseAction()
        {
            if (mAnimatorRef == null)
                return;
            if (mPauseActionCount == 0)
            {
                mAnimatorRef.speed = 0;
            }
            ++mPauseActionCount;
        }
        public void ResumeAction()
        {
            if (mAnimatorRef == null)
                return;
            // Extra resumes at count 0 are ignored, so the counter never goes negative.
            if (mPauseActionCount == 0) return;
            --mPauseActionCount;
            if (mPauseActionCount == 0)
            {
                if (mIsMoveState)
                {
                    // Example: Owner.Speed 6 with ConfigSpeed 4 gives animator speed 1.5.
                    mAnimatorRef.speed = this.Owner.Speed / Owner.ConfigSpeed;
                }
                else
                {
                    mAnimatorRef.speed = 1;
                }
            }
        }
        /// <summary>
        /// Sets speed without looking at mPauseActionCount, so it takes effect even during a
        /// counted pause.
        /// </summary>
        public void StartMove()
        {
            mIsMoveState = true;
            mAnimatorRef.speed = this.Owner.Speed / Owner.ConfigSpeed;
        }
        public void StopMove()
        {
            mAnimatorRef.speed = 1;
            mIsMoveState = false;
        }
        /// <summary>
        /// Recomputes the move speed ratio after Owner.Speed changes. It does nothing while not
        /// moving.
        /// </summary>
        public void ResetMoveSpeed()
        {
            if (mIsMoveState)
            { 
                mAnimatorRef.speed = this.Owner.Speed / Owner.ConfigSpeed;
            }
        }
        /// <summary>
        /// Unity calls this when the component is disabled. It clears move state and ends any
        /// running sequence.
        /// </summary>
        void OnDisable()
        {
            mIsMoveState = false;
			TerminateActionSequence();
        }
		#endregion
	#region Skill Event
		/// <summary>
		/// First binder wins. The call is ignored if a buff or a skill is already bound; otherwise
		/// it records the buff ID and tries to lock the queue.
		/// </summary>
		public void BuffRegisterCharacterAnimationControl(int _buffUniqueID)
		{
            if (mAnimatorRef == null) return;
			if(BindBuffUniqueID !=  0){return;}
            if (BindSkillUniqueID !=  Int32.MinValue) { return; }
			BindBuffUniqueID = _buffUniqueID;
			LockActionSequence ();
		}

		/// <summary>
		/// Only the bound buff can release the lock, and only when no skill is bound.
		/// </summary>
		public void BuffUnregisterCharacterAnimationControl(int _buffUniqueID)
		{
            if (mAnimatorRef == null) return;
            if (BindSkillUniqueID !=  Int32.MinValue) { return; }
			if (BindBuffUniqueID != _buffUniqueID) { return; }
            BindBuffUniqueID = 0;
			UnlockActionSequence ();
		}
		/// <summary>
		/// Same first-binder rule as the buff version, keyed by skill ID.
		/// </summary>
		public void SkillRegisterCharacterAnimationControl(int _skillUniqueID)
		{
            if (mAnimatorRef == null) return;
			if(BindBuffUniqueID !=  0){return;}
            if (BindSkillUniqueID !=  Int32.MinValue) { return; }
			BindSkillUniqueID = _skillUniqueID;
			LockActionSequence ();
		}

		public void SkillUnregisterCharacterAnimationControl(int _skillUniqueID)
		{
            // Cleared before any check, so it resets even when the animator is missing or the ID
            // does not match.
            Owner.AnimationEventRecived = false;
            if (mAnimatorRef == null) return;
            if (BindSkillUniqueID != _skillUniqueID) { return; }
            BindSkillUniqueID = Int32.MinValue;
			UnlockActionSequence ();
		}

		/// <summary>
		/// Does nothing when Owner.ProcessCommand is false. The ID then stays bound but the lock
		/// stays off, so the FromSkill/FromBuff calls that check the lock are rejected.
		/// </summary>
		private void LockActionSequence()
		{
			if (!this.Owner.ProcessCommand) { return; }
			if (SequenceActionIsLockedUnderSkillBuff) { return; }
			SequenceActionIsLockedUnderSkillBuff = true;
		}
		/// <summary>
		/// Releases the skill or buff lock and trims the queue. A queue holding only an endless
		/// action (not once mode, no play time) is stopped and returned to idle. With several
		/// queued actions, everything from the last endless action with no play time onward is
		/// dropped. If that action is at the front, the whole sequence ends instead.
		/// </summary>
		private void UnlockActionSequence()
		{
			if (ActivedActionSequence.Count == 0) 
			{
				// An empty queue with a stale playing flag is reset so the next AddAction can
				// start cleanly.
				if (IsPlayingActionSequence) 
				{
					TerminateActionSequence ();
				}
			} 
			else if (ActivedActionSequence.Count == 1) 
			{
				if (ActivedActionSequence [0].OnceMode == false && ActivedActionSequence [0].AdditionParameter <= 0)
				{
					TerminateActionSequence ();
                    SequenceActionIsLockedUnderSkillBuff = false;
                    if (this.Owner.AcitvedFsmController != null)
                    {
                        PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                    }
					return;
				}
			} 
			else 
			{
				// Ends holding the index of the last endless unit. For the queue [once A, endless
				// B, once C] it is 1, so B and C are removed and A keeps playing.
				int indicator = System.Int32.MinValue;
				for (int i = 0; i < ActivedActionSequence.Count; ++i) 
				{
					if (ActivedActionSequence [i].OnceMode == false && ActivedActionSequence [i].AdditionParameter <= 0f) 
					{
						indicator = i;
					}
				}
				if (indicator != System.Int32.MinValue) 
				{
					if (indicator == 0) 
					{
						TerminateActionSequence ();
                        SequenceActionIsLockedUnderSkillBuff = false;
                        if (this.Owner.AcitvedFsmController != null)
                        {
                            PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                        }
						return;
					} 
					else 
					{
						ActivedActionSequence.RemoveRange (indicator, ActivedActionSequence.Count - indicator);
					}
				}
			}
			// Reached when the queue is kept, wholly or trimmed. The lock is lifted so the
			// coroutine's top-of-loop check can end at a later endless unit.
			SequenceActionIsLockedUnderSkillBuff = false;
		}

		/// <summary>
		/// Estimates seconds for a queue that is not yet playing. While playing or when empty it
		/// returns the default length. Per unit it takes min(play time, clip remaining) when both
		/// are positive, otherwise whichever of the two is positive, and 0 if neither is. Units
		/// (1.0, 0.6) and (0, 1.2) add 0.6 + 1.2 to the default base.
		/// </summary>
		public float GetActionSequenceRemaindTime()
		{
			if (IsPlayingActionSequence || ActivedActionSequence.Count == 0) { return cCharacterManager.DefaultCharacterAnimationLenght; }
			float totalLenght = cCharacterManager.DefaultCharacterAnimationLenght;
			for (int i = 0; i < ActivedActionSequence.Count; ++i) 
			{
				ActionSequenceUnit unit =  ActivedActionSequence[i];
				float unitRemaind = 0;
				if (unit.AdditionParameter > 0) 
				{
					if (unit.AnimationLenghtRemaind > 0) 
					{
						unitRemaind = Math.Min (unit.AdditionParameter, unit.AnimationLenghtRemaind);
					} 
					else 
					{
						unitRemaind = unit.AdditionParameter;
					}
				}
				else
				{
					if (unit.AnimationLenghtRemaind > 0) 
					{
						unitRemaind = unit.AnimationLenghtRemaind;
					} 
				}
				totalLenght += unitRemaind;
			}
			return totalLenght;
		}

		/// <summary>
		/// Accepted only when the animator exists, the owner processes commands, the queue is
		/// locked, no buff is bound and _uniqueID matches the bound skill. Start time is always
		/// passed as 0.
		/// </summary>
		public void AddActionFromSkill(string _actionSlotName,
		                               bool _OnceMode = true,
		                               float _actionPlayLenght = 0,
		                               bool _ActionStopMode = true,
		                               bool _crossMode = false,
		                               float _duration = 0.1f,
		                               float _destNormalizedTime = 0.1f,
		                               int _uniqueID = Int32.MinValue)
		{
			if (mAnimatorRef == null) { return; }
			if (!Owner.ProcessCommand) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindBuffUniqueID != 0) { return; }
			if (BindSkillUniqueID != _uniqueID) { return; }
            Owner.AnimationEventRecived = true;
			AddAction(_actionSlotName, _OnceMode, _actionPlayLenght, _ActionStopMode, 0, _crossMode, _duration, _destNormalizedTime);
		}

		/// <summary>
		/// Buff counterpart of AddActionFromSkill. Unlike the skill path, it does not set
		/// Owner.AnimationEventRecived.
		/// </summary>
		public void AddActionFromBuff(string _actionSlotName,
									   bool _OnceMode = true,
									   float _actionPlayLenght = 0,
									   bool _ActionStopMode = true,
									   bool _crossMode = false,
									   float _duration = 0.1f,
									   float _destNormalizedTime = 0.1f,
									   int _uniqueID = 0)
		{
			if (mAnimatorRef == null) { return; }
			if (!Owner.ProcessCommand) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindSkillUniqueID != Int32.MinValue) { return; }
			if (BindBuffUniqueID != _uniqueID) { return; }
			AddAction(_actionSlotName, _OnceMode, _actionPlayLenght, _ActionStopMode, 0, _crossMode, _duration, _destNormalizedTime);
		}

		/// <summary>
		/// Returns null when the slot has no owner-dictionary entry and no Mecanim state name.
		/// Remaining length is source × (1 − start): source 2.0 with start 0.25 gives 1.5. The
		/// error sentinel length is kept as is.
		/// </summary>
		private ActionSequenceUnit CreateActionSequenceUnit( 
		                string _actionSlotName,
						bool _OnceMode,
						float _actionPlayLenght,
						bool _ActionStopMode,
						float _startTime,
			            bool _crossMode = false,
			            float _duration = 0.1f,
			            float _destNormalizedTime = 0.1f)
		{
			ActionSequenceUnit unit = null;
			if (this.Owner.ActionSequenceUnitDict != null && this.Owner.ActionSequenceUnitDict.ContainsKey (_actionSlotName))
            {
				// A dictionary unit is the owner's shared instance and is changed in place. Its
				// AnimationSourceLenght is not recomputed here, and the same object can sit in the
				// queue more than once.
				unit = this.Owner.ActionSequenceUnitDict[_actionSlotName];
			}
			if (unit != null)
            {
                unit.OnceMode = _OnceMode;
				unit.StopToIdleMode = _ActionStopMode;
				unit.AdditionParameter = _actionPlayLenght;
				unit.AnimationStartTime = Mathf.Clamp (_startTime, AnimationStartTimeMin, AnimationStartTimeMax);
			}
			else
            {
				string mecanimaStateName = MecanimaControlParameter.GetFullMecanimaStateName(_actionSlotName);
				if (mecanimaStateName == string.Empty) 
				{ 
					return null; 
				}
				unit = new ActionSequenceUnit ();
				unit.ActionName = _actionSlotName;
				unit.FullActionName = mecanimaStateName;
				unit.OnceMode = _OnceMode;
				unit.StopToIdleMode = _ActionStopMode;
				unit.AdditionParameter = _actionPlayLenght;
				unit.AnimationStartTime = Mathf.Clamp (_startTime, AnimationStartTimeMin, AnimationStartTimeMax);
				unit.AnimationSourceLenght = Owner.AnimationLenghtWithError (_actionSlotName, false);
			}
			unit.CrossMode = _crossMode;
			unit.CrossDuration = _duration;
			unit.CrossDestStartTime = _destNormalizedTime;
			if (unit.AnimationSourceLenght != cCharacterManager.ErrorCharacterAnimationLenght) 
			{
				unit.AnimationLenghtRemaind = unit.AnimationSourceLenght * (1 - unit.AnimationStartTime);
			} 
			else
			{
				unit.AnimationLenghtRemaind = cCharacterManager.ErrorCharacterAnimationLenght;
			}
			return unit;
		}

		/// <summary>
		/// Rejects an empty name and a negative play length. The coroutine starts only when this
		/// call turns an empty queue into a non-empty one. Otherwise the unit is appended and the
		/// running loop reaches it in order.
		/// </summary>
		public void AddAction(string _actionSlotName,
						bool _OnceMode = true,
						float _actionPlayLenght = 0,
						bool _ActionStopMode = true,
						float _startTime = 0.0f,
						bool _crossMode = false,
						float _duration = 0.1f,
		                float _destNormalizedTime = 0.1f
		                      )
		{
			if (_actionSlotName == string.Empty) { return; }
			if (_actionPlayLenght < 0) { return; }
			// A playing flag left set on an empty queue is reset first, because
			// StartActionSequence skips its start while the flag is true.
			if (ActivedActionSequence.Count == 0 && IsPlayingActionSequence) 
			{
				TerminateActionSequence ();
			}
			ActionSequenceUnit unit = CreateActionSequenceUnit(_actionSlotName, _OnceMode, _actionPlayLenght, _ActionStopMode,
								_startTime, _crossMode, _duration, _destNormalizedTime);
			if (unit == null) { return; }
			bool emptyDebug = ActivedActionSequence.Count == 0;
			ActivedActionSequence.Add (unit);
			if (ActivedActionSequence.Count > 0 && emptyDebug) 
			{
				StartActionSequence ();
			}
		}

		/// <summary>
		/// These overloads append units as given, without validating their fields and without the
		/// stale-flag reset of the string overload.
		/// </summary>
		public void AddAction(ActionSequenceUnit _unit)
		{
			if (_unit == null)
            {
				return;
			}
			bool emptyDebug = ActivedActionSequence.Count == 0;
			ActivedActionSequence.Add (_unit);
			if (ActivedActionSequence.Count > 0 && emptyDebug) 
			{
				StartActionSequence ();
			}
		}

		public void AddAction(ActionSequenceUnit[] _units)
		{
			if (_units == null) { return; }
			if (_units.Length == 0) { return; }
			bool emptyDebug = ActivedActionSequence.Count == 0;
			for (int i = 0; i < _units.Length; ++i) 
			{
				ActivedActionSequence.Add (_units [i]);
			}
			if (ActivedActionSequence.Count > 0 && emptyDebug) 
			{
				StartActionSequence ();
			}
		}

		public void AddAction(List<ActionSequenceUnit> _units)
		{
			if (_units == null) { return; }
			if (_units.Count == 0) { return; }
			bool emptyDebug = ActivedActionSequence.Count == 0;
			for (int i = 0; i < _units.Count; ++i) 
			{
				ActivedActionSequence.Add (_units [i]);
			}
			if (ActivedActionSequence.Count > 0 && emptyDebug) 
			{
				StartActionSequence ();
			}
		}

		/// <summary>
		/// With a non-empty queue it rebuilds the list with the new unit first, terminates
		/// (clearing the queue and stopping coroutines) and re-adds through AddAction. The unit
		/// that was playing therefore restarts from its own start later. The trailing
		/// StartActionSequence is a no-op once the re-add has started it.
		/// </summary>
		public void AddActionToTopFront(ActionSequenceUnit _unit)
		{
			if (_unit == null)
			{
				return;
			}
			if (ActivedActionSequence.Count == 0) 
			{
				ActivedActionSequence.Add(_unit);
			} 
			else 
			{
				List<ActionSequenceUnit> temp = new List<ActionSequenceUnit>();
				temp.Add (_unit);
				for (int i = 0; i < ActivedActionSequence.Count; ++i) 
				{
					temp.Add (ActivedActionSequence [i]);
				}
				TerminateActionSequence ();
				AddAction (temp);
			}
			if (ActivedActionSequence.Count > 0) 
			{
				StartActionSequence ();
			}
		}

		/// <summary>
		/// Array form of the front insert. The given units keep their order ahead of the existing
		/// queue.
		/// </summary>
		public void AddActionToTopFront(ActionSequenceUnit[] _units)
		{
			if (_units == null) { return; }
			if (_units.Length == 0) { return; }
			bool emptyDebug = ActivedActionSequence.Count == 0;
			if (ActivedActionSequence.Count == 0) 
			{
				for (int i = 0; i < _units.Length; ++i) 
				{
					ActivedActionSequence.Add (_units [i]);
				}
			}
			else
			{
				List<ActionSequenceUnit> temp = new List<ActionSequenceUnit>();
				for (int i = 0; i < _units.Length; ++i)
				{
					temp.Add (_units [i]);
				}
				for (int i = 0; i < ActivedActionSequence.Count; ++i) 
				{
					temp.Add (ActivedActionSequence [i]);
				}
				TerminateActionSequence ();
				AddAction (temp);
			}
			if (ActivedActionSequence.Count > 0) 
			{
				StartActionSequence ();
			}
		}
		/// <summary>
		/// Advances only for the bound skill, with no buff bound and the queue locked.
		/// </summary>
		public void PlayNextSequenceActionFromSkill(int _uniqueID)
		{
			if (mAnimatorRef == null) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindBuffUniqueID != 0) { return; }
			if (BindSkillUniqueID != _uniqueID) { return; }
			PlayNextSequenceAction (true);
		}

		public void PlayNextSequenceActionFromBuff(int _uniqueID)
		{
			if (mAnimatorRef == null) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindSkillUniqueID != Int32.MinValue) { return; }
			if (BindBuffUniqueID != _uniqueID) { return; }
			PlayNextSequenceAction (true);
		}

		/// <summary>
		/// Empty queue: the sequence ends and a living owner is forced to idle. One unit: the
		/// playing state is terminated, and idle plus the FSM event follow if the last loaded unit
		/// asked to stop to idle. Several units: the coroutine stops with the queue kept, the front
		/// is dropped and playback restarts at the new front.
		/// </summary>
		public void PlayNextSequenceAction(bool _keepNowAction = false)
		{
			if (mAnimatorRef == null) { return; }
			if (ActivedActionSequence.Count == 0) {	
				if (IsPlayingActionSequence) {TerminateActionSequence ();}
				if (!Owner.IsDead) { MecanimaControlParameter.ForceSwitchToIdle (mAnimatorRef); }
				return; 
			}
			if (ActivedActionSequence.Count == 1) 
			{
				if (IsPlayingActionSequence) 
				{
					TerminateActionSequence ();
				}
				if (ActivedActionStopToIdleMode) 
				{
					// ActivedActionStopToIdleMode still holds the value of the unit loaded last by
					// the coroutine, not of the unit remaining in the queue.
					if (!Owner.IsDead && Owner.Camp != CharacterCamp.Camp_Neutral) 
					{
						MecanimaControlParameter.SwitchToIdle (mAnimatorRef);
					}
                    if (this.Owner.AcitvedFsmController != null)
                    {
                        PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                    }
                }
			} 
			else 
			{
				// Must stop before the removal and restart, because StartActionSequence does
				// nothing while the playing flag is set.
				StopExecuteActionSequence ();
                RemoveFinishedActionFromActionSequence();
				StartActionSequence ();
			}
		}

		public void PauseActionSequence()
		{
		}
		/// <summary>
		/// Replays the front unit's ActionName at MecanimaState_ActionStartTime without restarting
		/// the coroutine or resetting its timers.
		/// </summary>
		public void ResumeActionSequence()
		{
            if (ActionSequence.Count > 0)
            {
                mAnimatorRef.Play(ActionSequence[0].ActionName, MecanimaControlParameter.MecanimaLayer_BaseIndicator, MecanimaControlParameter.MecanimaState_ActionStartTime);
            }
		}
		/// <summary>
		/// Returns the live list, so callers that change it change what the coroutine will play
		/// next.
		/// </summary>
		public List<ActionSequenceUnit> ActionSequence 
		{
			get { return ActivedActionSequence; }
		}
		public bool SkillBuffLocked
		{
			get { return SequenceActionIsLockedUnderSkillBuff; }
		}
		public string GetCurrentActionSequenceActionName()
		{
			return ActivedActionName;
		}

		/// <summary>
		/// Each unit goes through three phases. Load plays it. A start check waits until the state
		/// is entered or the default length has passed. A timing phase waits for the play time or
		/// the clip end and then removes the unit. An endless unit under the lock is held until
		/// PlayNext, Stop or Unlock acts from outside.
		/// </summary>
		private IEnumerator AutoProcessActionSequence()
		{
			IsPlayingActionSequence = true;
			PlayNextSequenceActionImmediatelyCommand = true;
			bool _NextActionIsStartPlay = false;
            float _preAnimationTimeLenght = cCharacterManager.DefaultCharacterAnimationLenght;
			// Resets speed to 1 for the sequence, overriding any counted pause or move scaling set
			// before.
			mAnimatorRef.speed = 1;
            if (ActivedActionSequence.Count > 0) 
			{
				float OnceModePlayTimeLenght = float.MinValue;
				ActivedActionOnceMode = ActivedActionSequence [0].OnceMode;
				ActivedActionAdditionParameter = ActivedActionSequence [0].AdditionParameter;
                while (true)
                {
                    // Checked on every pass, so an unlock while an endless unit plays ends the
                    // sequence here with idle and the FSM event.
                    if (!SequenceActionIsLockedUnderSkillBuff && !ActivedActionOnceMode && ActivedActionAdditionParameter <= 0f)
                    {
                        if (!Owner.IsDead
                            && Owner.Camp != CharacterCamp.Camp_Neutral)
                        {
                            MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                        }
                        if (this.Owner.AcitvedFsmController != null)
                        {
                            PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                        }
                        break;
                    }
                    if (PlayNextSequenceActionImmediatelyCommand)
                    {
                        // When the queue has run empty, idle and the event follow only for a
                        // stop-to-idle unit, or for an unlocked queue with a living non-neutral
                        // owner. A locked queue of non-stop-to-idle units ends without idle.
                        if (ActivedActionSequence.Count == 0)
                        {
                            if (ActivedActionStopToIdleMode)
                            {
                                if (!Owner.IsDead
                                    && Owner.Camp != CharacterCamp.Camp_Neutral)
                                {
                                    MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                                }
                                if (this.Owner.AcitvedFsmController != null)
                                {
                                    PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                                }
                            }
                            else if (!SequenceActionIsLockedUnderSkillBuff)
                            {
                                if (!Owner.IsDead
                                    && Owner.Camp != CharacterCamp.Camp_Neutral)
                                {
                                    MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                                    if (this.Owner.AcitvedFsmController != null)
                                    {
                                        PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                                    }
                                }
                            }
                            break;
                        }
                        ActionSequenceUnit _unit = ActivedActionSequence[ActivedActionDefaultIndicator];
                        ActivedActionName = _unit.ActionName;
                        ActivedActionFullName = _unit.FullActionName;
                        // Cross mode hands the helper the destination start time and blend
                        // duration. Otherwise the unit's start time is used with a duration of −1.
                        if (_unit.CrossMode)
                        {
                            HayAnimatorPlayByFSMHelp.AnimatorPlay(Owner.Root, mAnimatorRef, ActivedActionName, MecanimaControlParameter.MecanimaLayer_BaseIndicator, _unit.CrossDestStartTime, _unit.CrossDuration, false);
                        }
                        else
                        {
                            HayAnimatorPlayByFSMHelp.AnimatorPlay(Owner.Root, mAnimatorRef, ActivedActionName, MecanimaControlParameter.MecanimaLayer_BaseIndicator, _unit.AnimationStartTime, -1f, false);
                        }
                        ActivedActionOnceMode = _unit.OnceMode;
                        ActivedActionAdditionParameter = _unit.AdditionParameter;
                        ActivedActionStopToIdleMode = _unit.StopToIdleMode;
                        ActivedActionAnimationLenghtRemaind = _unit.AnimationLenghtRemaind;
                        if (_unit.CrossMode && ActivedActionAnimationLenghtRemaind > 0f)
                        {
                            // The blend time is counted from the previous clip's length. With a
                            // previous length of 1.0, CrossDuration 0.1, destination 0.1 and
                            // remaining 2.0, the result is 0.1 + 0.9 × 2.0 = 1.9.
                            ActivedActionAnimationLenghtRemaind = _preAnimationTimeLenght * _unit.CrossDuration + Mathf.Clamp(1f - _unit.CrossDestStartTime, 0f, 1f) * ActivedActionAnimationLenghtRemaind;
                        }
                        ActivedActionStartTime = Time.time;
                        PlayNextSequenceActionImmediatelyCommand = false;
                        _NextActionIsStartPlay = false;
                        // An explicit play time wins. Otherwise the clip remaining is used, or 0
                        // if that is lower, and a non-positive result falls back to the default
                        // length.
                        if (ActivedActionAdditionParameter > 0)
                        {
                            OnceModePlayTimeLenght = ActivedActionAdditionParameter;
                        }
                        else
                        {
                            OnceModePlayTimeLenght = Mathf.Max(ActivedActionAnimationLenghtRemaind, ActivedActionAdditionParameter);
                        }
                        if (OnceModePlayTimeLenght <= 0)
                        {
                            OnceModePlayTimeLenght = cCharacterManager.DefaultCharacterAnimationLenght;
                        }
                        // An unlocked endless unit is requested and then switched to idle in the
                        // same pass, after which the loop ends.
                        if (!SequenceActionIsLockedUnderSkillBuff && !ActivedActionOnceMode && ActivedActionAdditionParameter <= 0f)
                        {
                            if (!Owner.IsDead
                                && Owner.Camp != CharacterCamp.Camp_Neutral)
                            {
                                MecanimaControlParameter.SwitchToIdle(mAnimatorRef);
                            }
                            if (this.Owner.AcitvedFsmController != null)
                            {
                                PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                            }
                            break;
                        }
                    }
                    yield return ActionSequenceProcessStepTime;
                    // Timing starts only after the start check below has seen the state, so
                    // animator transition delay does not eat into the play time.
                    if (_NextActionIsStartPlay)
                    {
                        if (ActivedActionOnceMode)
                        {
                            if (OnceModePlayTimeLenght > 0f)
                            {
                                // Waits only what is left. A 1.5 play time with 0.2 already
                                // elapsed waits 1.3 seconds.
                                float _deltaExecuted = Time.time - ActivedActionStartTime;
                                _deltaExecuted = OnceModePlayTimeLenght - _deltaExecuted;
                                if (_deltaExecuted > 0)
                                {
                                    yield return new WaitForSeconds(_deltaExecuted);
                                }
                                if (ActivedActionSequence.Count > 0)
                                {
                                    // Stores the finishing unit's source length, at least the
                                    // default, for the cross-fade estimate of the next unit.
                                    _preAnimationTimeLenght = Mathf.Max(ActivedActionSequence[0].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght);
                                }
                                RemoveFinishedActionFromActionSequence();
                                PlayNextSequenceActionImmediatelyCommand = true;
                            }
                            else
                            {
                                // Without a positive play time, the unit ends when the clip
                                // reaches 99% normalized time or when its play time has elapsed,
                                // whichever this pass sees first.
                                AnimatorStateInfo _stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo(MecanimaControlParameter.MecanimaLayer_BaseIndicator);
                                if (_stateInfo.normalizedTime >= 0.99f)
                                {
                                    if (ActivedActionSequence.Count > 0)
                                    {
                                        _preAnimationTimeLenght = Mathf.Max(ActivedActionSequence[0].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght);
                                    }
                                    RemoveFinishedActionFromActionSequence();
                                    PlayNextSequenceActionImmediatelyCommand = true;
                                }
                                if (ActivedActionAdditionParameter > 0f && Time.time - ActivedActionStartTime > ActivedActionAdditionParameter)
                                {
                                    if (ActivedActionSequence.Count > 0)
                                    {
                                        _preAnimationTimeLenght = Mathf.Max(ActivedActionSequence[0].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght);
                                    }
                                    RemoveFinishedActionFromActionSequence();
                                    PlayNextSequenceActionImmediatelyCommand = true;
                                }
                            }
                        }
                        else if (ActivedActionAdditionParameter > 0)
                        {
                            float _deltaExecuted = Time.time - ActivedActionStartTime;
                            _deltaExecuted = ActivedActionAdditionParameter - _deltaExecuted;
                            if (_deltaExecuted > 0)
                            {
                                yield return new WaitForSeconds(_deltaExecuted);
                            }
                            if (ActivedActionSequence.Count > 0)
                            {
                                _preAnimationTimeLenght = Mathf.Max(ActivedActionSequence[0].AnimationSourceLenght, cCharacterManager.DefaultCharacterAnimationLenght);
                            }
                            RemoveFinishedActionFromActionSequence();
                            PlayNextSequenceActionImmediatelyCommand = true;
                        }
                    }
                    else
                    {
                        AnimatorStateInfo _stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo(MecanimaControlParameter.MecanimaLayer_BaseIndicator);
                        // The start is confirmed when the base layer reports the requested state.
                        // The elapsed-time fallback keeps a state that never matches from stalling
                        // the loop.
                        if (_stateInfo.IsName(ActivedActionFullName))
                        {
                            _NextActionIsStartPlay = true;
                        }
                        if (Time.time - ActivedActionStartTime > cCharacterManager.DefaultCharacterAnimationLenght)
                        {
                            _NextActionIsStartPlay = true;
                        }

                    }
                }
			}
			// Cleanup after a normal exit. It does not run when StopAllCoroutines ends the loop,
			// which is why the terminate methods do their own reset.
			ActivedActionSequence.Clear ();
			ActivedActionName = string.Empty;
			IsPlayingActionSequence = false;
		}
		private void RemoveFinishedActionFromActionSequence()
		{
			if (ActivedActionSequence.Count > 0) 
			{
				// The removed object may be queued again, since dictionary units are shared, so it
				// leaves with cross mode off.
				ActivedActionSequence [ActivedActionDefaultIndicator].CrossMode = false;
				ActivedActionSequence.RemoveAt (ActivedActionDefaultIndicator); 
			}
		}
		/// <summary>
		/// The skill stop passes true, which ends the sequence without idle or event. The buff stop
		/// passes false, which also requests idle and sends the event.
		/// </summary>
		public void StopSequenceActionManualFromSkill(int _uniqueID)
		{
			if (mAnimatorRef == null) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindBuffUniqueID != 0) { return; }
			if (BindSkillUniqueID != _uniqueID) { return; }
			StopSequenceActionManual (true); 
		}

		public void StopSequenceActionManualFromBuff(int _uniqueID)
		{
			if (mAnimatorRef == null) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindSkillUniqueID != Int32.MinValue) { return; }
			if (BindBuffUniqueID != _uniqueID) { return; }
			StopSequenceActionManual (false); 
		}

		public void StopSequenceActionManual(bool _keepNowAction = false)
		{
			if (mAnimatorRef == null) { return; }
			// When nothing is playing, the idle request and the FSM event are still issued, so
			// this also works as a plain return-to-idle.
			if (IsPlayingActionSequence) 
			{
				if (_keepNowAction) 
				{
					TerminateActionSequence (); 
				} 
				else 
				{
					TerminateActionSequence ();
					if (!Owner.IsDead && Owner.Camp != CharacterCamp.Camp_Neutral)
					{
						MecanimaControlParameter.SwitchToIdle (mAnimatorRef);
					}
                    if (this.Owner.AcitvedFsmController != null)
                    {
                        PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                    }
                }
			} 
			else 
			{
				if (!Owner.IsDead && Owner.Camp != CharacterCamp.Camp_Neutral) 
				{
					MecanimaControlParameter.SwitchToIdle (mAnimatorRef); 
				}
                if (this.Owner.AcitvedFsmController != null)
                {
                    PMHelper.SendEvent(this.Owner.AcitvedFsmController, GlobalDataDefine.GlobalEventName[83]);
                }
            }
        }

		/// <summary>
		/// Both outputs start at the default length. Only a front unit whose name contains the hit
		/// prefix fills the first one; the heavy-hit output is never changed here. Source 1.0 at
		/// normalizedTime 0.5 gives 0.5, and at 0.95 the clamp to 0.8 gives 0.2.
		/// </summary>
		public MecanimaControlParameter.ACTIONTYPE ActionSequenceHasHitAction(ref float _remaindLenghtHitAction, ref float _remaindLenghtHeavyHitAction)
		{
			_remaindLenghtHitAction = cCharacterManager.DefaultCharacterAnimationLenght;
			_remaindLenghtHeavyHitAction = cCharacterManager.DefaultCharacterAnimationLenght;
			if (!IsPlayingActionSequence) 
			{
				return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_UNKNOWN;
			}
			if (ActivedActionSequence.Count == 0) 
			{
				return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_UNKNOWN;
			}
			AnimatorStateInfo _stateInfo = mAnimatorRef.GetCurrentAnimatorStateInfo (MecanimaControlParameter.MecanimaLayer_BaseIndicator);
			if (ActivedActionSequence [0].ActionName.Contains(MecanimaControlParameter.MecanimaState_ActionPrefix_Hit)) 
			{
				_remaindLenghtHitAction = ActivedActionSequence[0].AnimationSourceLenght * (1.0f - Mathf.Clamp(_stateInfo.normalizedTime, AnimationStartTimeMin, AnimationStartTimeMax));
				return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_HIT;
			}
			return MecanimaControlParameter.ACTIONTYPE.ACTIONTYPE_UNKNOWN;
		}
		/// <summary>
		/// Replaces the whole queue with one unit (no cross-fade, start 0), which then starts
		/// because the queue is empty again.
		/// </summary>
		public void PlayActionFromSkill(string actionSlotName, bool playOnce = true, int _uniqueID = Int32.MinValue)
		{
			if (mAnimatorRef == null) { return; }
			if (!Owner.ProcessCommand) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindBuffUniqueID != 0) { return; }
			if (BindSkillUniqueID != _uniqueID) { return; }
			if (ActivedActionSequence.Count > 0) 
			{ 
				TerminateActionSequence ();
			}
            Owner.AnimationEventRecived = true;
            AddActionFromSkill (actionSlotName, playOnce, 0f, true, false, 0f, 0f, _uniqueID);
		}

		/// <summary>
		/// Buff counterpart of PlayActionFromSkill, with the same replace-then-add order.
		/// </summary>
		public void PlayActionFromBuff(string actionSlotName, bool playOnce = true, int _uniqueID = 0)
		{
			if (mAnimatorRef == null) { return; }
			if (!Owner.ProcessCommand) { return; }
			if (!SequenceActionIsLockedUnderSkillBuff) { return; }
			if (BindSkillUniqueID != Int32.MinValue) { return; }
			if (BindBuffUniqueID != _uniqueID) { return; }
			if (ActivedActionSequence.Count > 0) 
			{ 
				TerminateActionSequence ();
			}
			AddActionFromBuff (actionSlotName, playOnce, 0f, true, false, 0f, 0f, _uniqueID);
		}
		/// <summary>
		/// Terminates the action sequence.
		/// </summary>
		public void TerminateActionSequence()
		{
			// Acts only while the playing flag is set, so a queue filled while the flag is false
			// is left as is. StopAllCoroutines stops every coroutine on this component, not only
			// the sequence loop.
			if (IsPlayingActionSequence) 
			{
				StopAllCoroutines ();
				IsPlayingActionSequence = false;
				ActivedActionName = string.Empty;
				ActivedActionSequence.Clear ();
				return;
			}
		}
		/// <summary>
		/// Like TerminateActionSequence but keeps the queue, so a following StartActionSequence
		/// resumes at its front.
		/// </summary>
		public void StopExecuteActionSequence()
		{
			if (IsPlayingActionSequence) 
			{
				StopAllCoroutines ();
				IsPlayingActionSequence = false;
				ActivedActionName = string.Empty;
				return;
			}
		}
		private void StartActionSequence()
		{
			if (ActivedActionSequence.Count == 0) { return; }
			if (!IsPlayingActionSequence)
			{
				IsPlayingActionSequence = true;
                // The coroutine runs only while the component is active and the animator enabled.
                // The flag above stays set either way until a terminate clears it.
                if (this.isActiveAndEnabled && AnimatorActive)
                {
                    StartCoroutine(AutoProcessActionSequence());
                }
			}
		}
		#endregion
}
