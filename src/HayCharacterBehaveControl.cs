/*
 * Tracks a character's current behaviour state, a BehaveState held by CharacterBehave that starts
 * at idle, and records the data of its latest skill, hit, move and buff. AttachBehave replaces the
 * state, except that a dead state survives unless forced. Update sets a move state to idle once
 * mMoving is false, and any other non-idle, non-dead state once the owner reports IDLE. It does
 * nothing while the owner is dead or missing.
 */
using UnityEngine;

/// <summary>
/// 角色行为状态：记录角色当前处于待机、移动、技能、受击、Buff 还是死亡，以及进入该状态时的数据（技能、目标、受击方式等）
/// </summary>
public class HayCharacterBehaveControl
{
    /// <summary>
    /// 一个行为状态
    /// </summary>
    public class BehaveState
    {
        /// <summary>
        /// Fixed at construction; changing state means creating a new BehaveState.
        /// </summary>
        private En_CharacterStateMask mState;

        public BehaveState(En_CharacterStateMask _state)
        {
            mState = _state;
        }

        public En_CharacterStateMask GetEnState()
        {
            return mState;
        }
    }

    /// <summary>
    /// 角色的行为：当前状态
    /// </summary>
    public class CharacterBehave
    {
        /// <summary>
        /// Null until SetCurState is called; the outer constructor sets it to idle at once.
        /// </summary>
        private BehaveState mCurState;

        public BehaveState GetCurState()
        {
            return mCurState;
        }

        public void SetCurState(BehaveState _state)
        {
            mCurState = _state;
        }
    }

    /// <summary>
    /// 无效位置（技能没有目标位置时使用）
    /// </summary>
    public Vector3 m_v3ErroPos = SectionCell.ERRORPOSITIONVEC3;

    public CharacterBehave m_pCurCharacterBehave = new CharacterBehave();

    /// <summary>
    /// 当前（最近）技能
    /// </summary>
    public int m_nSkillTemplateID = 0;

    private iCharacterControllerBaseInterface mOwner;
    private string mSkillTargetID = string.Empty;
    private Vector3 mSkillTargetPosition;
    private Vector3 mHitAttackerPosition;
    private EnCharacterHit mHitType = EnCharacterHit.En_NormalHit;
    /// <summary>
    /// Only Update reads this, and only for the move state.
    /// </summary>
    private bool mMoving = false;
    private int mBuffTemplateID = 0;

    public HayCharacterBehaveControl(iCharacterControllerBaseInterface _owner)
    {
        mOwner = _owner;
        // Starting in idle gives Update and AttachBehave a non-null state from the start.
        m_pCurCharacterBehave.SetCurState(new BehaveState(En_CharacterStateMask.ENCHARACTERSTATE_IDLE));
    }

    /// <summary>
    /// Enters the state; with _force it replaces any state, otherwise a dead character stays dead.
    /// </summary>
    public void AttachBehave(En_CharacterStateMask _state, bool _force)
    {
        BehaveState _cur = m_pCurCharacterBehave.GetCurState();
        // Example: while the state is DEAD, AttachBehave(IDLE, false) returns here, and
        // AttachBehave(IDLE, true) switches it to idle.
        if (!_force && _cur != null && _cur.GetEnState() == En_CharacterStateMask.ENCHARACTERSTATE_DEAD)
        {
            return;
        }
        m_pCurCharacterBehave.SetCurState(new BehaveState(_state));
    }

    public void SetSkillBehaveData(int _skillTemplateID, string _targetID, Vector3 _targetPosition)
    {
        m_nSkillTemplateID = _skillTemplateID;
        mSkillTargetID = _targetID;
        mSkillTargetPosition = _targetPosition;
    }

    public void SetHitBehaveData(Vector3 _attackerPosition, EnCharacterHit _hitType)
    {
        mHitAttackerPosition = _attackerPosition;
        mHitType = _hitType;
    }

    public void SetHitBehaveData(EnCharacterHit _hitType)
    {
        mHitType = _hitType;
    }

    public void SetMoveBehaveData(bool _moving)
    {
        mMoving = _moving;
    }

    public void SetBuffBehaveData(int _buffTemplateID, int _ownedSkill, int _buffUniqueID, bool _isRestart)
    {
        mBuffTemplateID = _buffTemplateID;
    }

    /// <summary>
    /// A character back in idle after a skill, hit or buff is in the idle state again.
    /// </summary>
    public void Update()
    {
        // A dead or missing owner freezes the state, whatever it is.
        if (mOwner == null || mOwner.IsDead)
        {
            return;
        }
        BehaveState _cur = m_pCurCharacterBehave.GetCurState();
        if (_cur == null)
        {
            return;
        }
        En_CharacterStateMask _state = _cur.GetEnState();
        if (_state == En_CharacterStateMask.ENCHARACTERSTATE_DEAD || _state == En_CharacterStateMask.ENCHARACTERSTATE_IDLE)
        {
            return;
        }
        // Example: MOVE with mMoving false goes idle, and MOVE with mMoving true stays. Any other
        // state goes idle only when mOwner.IDLE is true.
        if (_state == En_CharacterStateMask.ENCHARACTERSTATE_MOVE ? !mMoving : mOwner.IDLE)
        {
            m_pCurCharacterBehave.SetCurState(new BehaveState(En_CharacterStateMask.ENCHARACTERSTATE_IDLE));
        }
    }
}
