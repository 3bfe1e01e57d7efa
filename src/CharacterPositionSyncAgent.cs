/*
 * Wraps a position-sync executor for one character. Start, Update and LateUpdate, the skill
 * anti-push calls, animation events and lifecycle calls are forwarded to the executor when one is
 * present. Alongside this, LateUpdate measures how far the root moved since the previous
 * LateUpdate, which drives the Moving flag and a per-skill moved flag. StopMove, SetPosition,
 * Deactived, Dead and BindToCharacter reset that measurement, so a teleport or a rebind is not
 * read as movement. The executor may be null; SetPosition then writes the root transform directly.
 */
using UnityEngine;

/// <summary>
/// 角色位置同步代理：每帧驱动位置同步执行器（地面高度、推挤、防推挤），并记录角色是否在移动
/// </summary>
public class CharacterPositionSyncAgent : iAgentBaseInterface
{
    /// <summary>
    /// May be null; every forwarding call checks it first.
    /// </summary>
    public iCharacterPositionSyncExecutorInterface miCharacterPositionSyncExecutorInterfaceRef;

    /// <summary>
    /// 角色根节点
    /// </summary>
    public Transform mRootTransformRef;

    /// <summary>
    /// 是否为本地玩家
    /// </summary>
    public bool mIsLocalPlayer = false;

    /// <summary>
    /// 是否可以移动（静态角色为false）
    /// </summary>
    public bool mIsMovable = true;

    /// <summary>
    /// Below this distance per frame the root counts as standing still.
    /// </summary>
    public static readonly float MovingMinDelta = 0.001f;

    private bool mMoving = false;
    /// <summary>
    /// LateUpdate sets this on any movement; StartSkillAntiPushProcess, StopMovedInThisSkill and
    /// BindToCharacter clear it.
    /// </summary>
    private bool mMovedInThisSkill = false;
    private float mMoveSpeed = 1.0f;
    private Vector3 mLastRootPosition;
    /// <summary>
    /// False means there is no earlier position to compare with, so the next LateUpdate only
    /// records one and leaves mMoving unchanged.
    /// </summary>
    private bool mHasLastRootPosition = false;

    public iCharacterPositionSyncExecutorInterface Executor
    {
        get { return miCharacterPositionSyncExecutorInterfaceRef; }
        set { miCharacterPositionSyncExecutorInterfaceRef = value; }
    }

    /// <summary>
    /// True while the root moved during the last frame.
    /// </summary>
    public bool Moving
    {
        get { return mMoving; }
    }

    public void ResetMoveSpeed(float _speed)
    {
        mMoveSpeed = _speed;
    }

    /// <summary>
    /// Counts the character as standing from now on, until its root moves again.
    /// </summary>
    public void StopMove()
    {
        mMoving = false;
        if (mRootTransformRef != null)
        {
            // Recording the current position means a move made before this call is not counted by
            // the next LateUpdate. With no root, only the flag is cleared.
            mLastRootPosition = mRootTransformRef.position;
            mHasLastRootPosition = true;
        }
    }

    public void StopMovedInThisSkill()
    {
        mMovedInThisSkill = false;
    }

    public void SetPosition(Vector3 _position)
    {
        // When an executor is present it places the root; the transform is written directly only
        // when there is none.
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.SetPosition(_position);
        }
        else if (mRootTransformRef != null)
        {
            mRootTransformRef.position = _position;
        }
        // Re-basing after the move hides the jump from LateUpdate: a 5-unit teleport would
        // otherwise read as movement for one frame.
        StopMove();
    }

    public void ActionAnimationStart(string stringPar)
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.ActionAnimationStart(stringPar);
        }
    }

    public void ActionAnimationStop(string stringPar)
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.ActionAnimationStop(stringPar);
        }
    }

    public void ActionAnimationStart(int intPar)
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.ActionAnimationStart(intPar);
        }
    }

    public void ActionAnimationStop(int intPar)
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.ActionAnimationStop(intPar);
        }
    }

    public void StopPushAction()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.StopPushAction();
        }
    }

    public void StartSkillAntiPushProcess()
    {
        // The per-skill flag is cleared before the executor starts, so only movement during this
        // skill sets it again.
        mMovedInThisSkill = false;
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.StartSkillAntiPushProcess();
        }
    }

    public void StopSkillAntiPushProcess()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.StopSkillAntiPushProcess();
        }
    }

    void Start()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Start();
        }
    }

    void Update()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Update();
        }
    }

    /// <summary>
    /// After the executor has placed the root for this frame, the distance it moved decides the
    /// moving state.
    /// </summary>
    void LateUpdate()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.LateUpdate();
        }
        // With no root there is nothing to measure, and Moving keeps its last value.
        if (mRootTransformRef == null)
        {
            return;
        }
        Vector3 _position = mRootTransformRef.position;
        if (mHasLastRootPosition)
        {
            // With MovingMinDelta 0.001, a step from (0,0,0) to (0,0,0.0005) counts as standing,
            // and one to (0,0,0.002) counts as moving. A character that is not movable never
            // counts as moving.
            mMoving = mIsMovable && Vector3.Distance(_position, mLastRootPosition) > MovingMinDelta;
            if (mMoving)
            {
                mMovedInThisSkill = true;
            }
        }
        // The position is recorded every frame, even when no comparison was made, so the next
        // frame measures exactly one frame's step.
        mLastRootPosition = _position;
        mHasLastRootPosition = true;
    }

    public override void BindToCharacter()
    {
        // Clearing the last position makes the first frame after binding only record a baseline,
        // rather than compare against a position from before the bind.
        mMoving = false;
        mMovedInThisSkill = false;
        mHasLastRootPosition = false;
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.BindToCharacter();
        }
    }

    public override void UnbindCharacter()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.UnbindCharacter();
        }
    }

    public override void Actived()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Actived();
        }
    }

    public override void Deactived()
    {
        // Moving reads false right away; it turns true again only if a later LateUpdate sees the
        // root move.
        StopMove();
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Deactived();
        }
    }

    public override void Dead()
    {
        // As in Deactived, a dead character counts as standing even before the executor handles
        // its death.
        StopMove();
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Dead();
        }
    }

    public override void Destory()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Destory();
        }
        // The references are dropped only after the executor's own Destory. With mRootTransformRef
        // null, LateUpdate returns early and movement tracking stops.
        miCharacterPositionSyncExecutorInterfaceRef = null;
        mRootTransformRef = null;
        base.Destory();
    }
}
