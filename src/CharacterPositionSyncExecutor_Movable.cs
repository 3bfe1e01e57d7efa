/// <summary>
/// Moves and tracks a character that can change position. Each LateUpdate runs only while the
/// controller is active, alive, past its born state and in battle mode outside free mode. In that
/// pass, CalcNewPosition keeps the root on navigation ground by rolling it back to the last valid
/// position held in mPreWorldPosition, and it may nudge the character out of an overlapping
/// neighbour. The corrected root position then goes into an eight-slot ring buffer, whose mean
/// becomes Master.mWorldPosition before SyncHeroPosition runs. SetPosition refills that buffer and
/// the saved positions, so a jump is not averaged in over several frames.
/// </summary>
public class CharacterPositionSyncExecutor_Movable : iCharacterPositionSyncExecutorInterface
{
    public CharacterPositionSyncExecutor_Movable(iCharacterControllerBaseInterface CharacterController,
        CharacterPositionSyncAgent CharacterPositionSyncAgentRef, UnityEngine.GameObject root)
        : base(CharacterController,CharacterPositionSyncAgentRef,root)
    {
        // LateUpdate returns at once when this agent flag is false.
        CharacterPositionSyncAgentRef.mIsMovable = true;
    }
    private static readonly float mNeedAntiPushDistance = 0.1f;
    private static readonly float AntiPushSpeed = 2.5f;

    #region 世界计算变量
    private UnityEngine.Vector3 mRootWorldPosition = UnityEngine.Vector3.zero;
    /// <summary>
    /// Width of the smoothing window: the published world position is the mean of the last 8 root
    /// positions.
    /// </summary>
    const uint mPosAveNum = 8;
    private UnityEngine.Vector3 mRootPreLastPosition = UnityEngine.Vector3.zero;

    private UnityEngine.Vector3[] mPositionList = new UnityEngine.Vector3[mPosAveNum];
    /// <summary>
    /// Next slot to overwrite in mPositionList; after slot 7 it wraps back to 0.
    /// </summary>
    private uint mNextAveListIndex = 0;
    private UnityEngine.Vector3 mAvePosition = UnityEngine.Vector3.zero;
    #endregion

    private float mOwnRadius = 0.5f;
    private bool mStopMovePositionInThisSkill;// 该变量用来锁定是否在当前技能尚未完成时停止位移动

    private System.Collections.Generic.List<UnityEngine.Vector2> mClosedCharacterPositionList =
        new System.Collections.Generic.List<UnityEngine.Vector2>(); 

    private UnityEngine.Vector2 mLastCheckedGroundHeightPosition = UnityEngine.Vector2.zero;
    private UnityEngine.Vector2 mCurrentGroundPosition = UnityEngine.Vector2.zero;
    /// <summary>
    /// Bounds for the adaptive re-check distance in CheckGroundHeight. On flat ground the distance
    /// grows by mReCalcGroundHeightDeltaStep up to 1. When the height change exceeds 0.005, it
    /// shrinks, but not below 0.02.
    /// </summary>
    public static readonly float mReCalcGroundHeightDeltaMaxLenght = 1f;
    public float mReCalcGroundHeightDistanceDelta = 0.01f;
    public static readonly float mReCalcGroundHeightMaxDelta = 0.005f;
    public float mReCalcGroundHeightDeltaStep = 0.01f;
    public static readonly float mReCalcGroundHeightDistanceMinDelta = 0.02f;

    public float mPushSmoothTime = 0.05f;
    public float mPushMaxMoveSpeed = 100f;

    // 修正导航网格的未知数值
    private UnityEngine.Vector3 mPreWorldPosition = UnityEngine.Vector3.zero;  //上一次的位置，为了防止开始时候 坐标为空
    public static readonly float mMaxDistanceRerollback = 0.05f;

    public static readonly float InvalidNavGroundCheckAngleDelta = 15f;
    /// <summary>
    /// 90 / 15 gives 6.
    /// </summary>
    public static readonly int InvalidNavGroundCheckCount = (int)(90f/ InvalidNavGroundCheckAngleDelta);
    /// <summary>
    /// Tuning for AutoFreeSpaceProcess: 0.8 and 2 scale the push step. A character whose radius is
    /// at least twice its neighbour's is not pushed by that neighbour.
    /// </summary>
    public static readonly float MaxFreeSpacePushSpeedFactor = 0.8f;
    public static readonly float MaxFreeSpacePushDistanceFactor = 2f;
    public static readonly float MaxRadiusDeltaLerpFactor = 2f;
    /// <summary>
    /// Writes the new position into all eight samples, so the average lands there on the next frame
    /// instead of sliding over eight frames. It also resets the ground-check origin, the last valid
    /// nav position and the stored ground height. A push action is stopped if one has started.
    /// </summary>
    public override void SetPosition(UnityEngine.Vector3 position)
    {
        for (uint i=0;i<mPositionList.Length;i++)
        {
            mPositionList[i] = position;
        }
        mNextAveListIndex = 0;
        mLastCheckedGroundHeightPosition.x = position.x;
        mLastCheckedGroundHeightPosition.y = position.z;
        mCurrentGroundPosition = position;
        mPreWorldPosition = position;
        mPreGroundHeight = mPreWorldPosition.y;

        if (mKnockActionIsStart)
        {
            StopPushAction();
        }

    }

    public override void ActionAnimationStart(string stringPar)
    {
    }

    public override void ActionAnimationStop(string stringPar)
    {
        // Ending an action animation releases the per-skill movement lock.
        mStopMovePositionInThisSkill = false;
    }

    public override void Dead()
    {
        // The push action stops and the anti-push flag clears before the base teardown runs.
        StopPushAction();

        mSkillAntiPushProcessFlag = false;
        base.Dead();
    }

    public override void Deactived()
    {
        // Same teardown order as Dead.
        StopPushAction();
        mSkillAntiPushProcessFlag = false;
        base.Deactived();
    }
    float mPreGroundHeight;// 当前角色重新计算过的地形高度
    /// <summary>
    /// Re-samples ground only when the character has moved farther on the XZ plane than
    /// mReCalcGroundHeightDistanceDelta since the last check, or when Master.ForceReCalcGround is
    /// set; the force flag is cleared on use. A height of -100 is replaced by
    /// Master.LastStandValidGroundHeight. The root is snapped to that height unless a knock is
    /// running. The threshold then adapts: with a threshold of 0.5 and a height change of 0.05, it
    /// becomes 0.5 * 0.005 / 0.05 = 0.05, while a change of 0.001 adds 0.01 instead.
    /// </summary>
    private void CheckGroundHeight(float _height)
    {
        mCurrentGroundPosition.x = Master.RootPosition.x;
        mCurrentGroundPosition.y = Master.RootPosition.z;
        if (UnityEngine.Vector2.Distance(mCurrentGroundPosition, mLastCheckedGroundHeightPosition) >
            mReCalcGroundHeightDistanceDelta || Master.ForceReCalcGround)
        {
            Master.ForceReCalcGround = false;
            mLastCheckedGroundHeightPosition.x = Master.RootPosition.x;
            mLastCheckedGroundHeightPosition.y = Master.RootPosition.z;
            if (_height == -100)
            {
                _height = Master.LastStandValidGroundHeight;
            }

            if (!Master.KnockActionIsProcessing)
            {
                UnityEngine.Vector3 newNavPosition;
                newNavPosition.x = mCurrentGroundPosition.x;
                newNavPosition.y = _height;
                newNavPosition.z = mCurrentGroundPosition.y;
                mCharacterPositionSyncAgentRef.mRootTransformRef.position = newNavPosition;
            }

            float deltaHeight = _height - mPreGroundHeight;
            // Absolute value of the height change.
            deltaHeight = deltaHeight > 0 ? deltaHeight : -deltaHeight;
            if (deltaHeight > mReCalcGroundHeightMaxDelta)
            {
                mReCalcGroundHeightDistanceDelta *= mReCalcGroundHeightMaxDelta / deltaHeight;
                // Steep ground keeps the threshold from dropping below 0.02.
                mReCalcGroundHeightDistanceDelta = mReCalcGroundHeightDistanceDelta > mReCalcGroundHeightDistanceMinDelta ?
                    mReCalcGroundHeightDistanceDelta : mReCalcGroundHeightDistanceMinDelta;
            }
            else
            {
                mReCalcGroundHeightDistanceDelta += mReCalcGroundHeightDeltaStep;
                mReCalcGroundHeightDistanceDelta = mReCalcGroundHeightDistanceDelta > mReCalcGroundHeightDeltaMaxLenght ?
                    mReCalcGroundHeightDeltaMaxLenght : mReCalcGroundHeightDistanceDelta;
            }
            mPreGroundHeight = _height;
        }
    }

    private bool mPushedProcessIsRunning = false;//是否处于处于推挤处理中
    private bool mKnockUpProcessIsRunning;
    private bool mKnockActionIsStart = false;
    private float KnockVelocity;
    private float KnockTimerSmoothDelta;

    private bool mSkillAntiPushProcessFlag;

    /// <summary>
    /// Clears the push, knock and anti-push flags before the base binding runs.
    /// </summary>
    public override void BindToCharacter()
    {
        mPushedProcessIsRunning = false;
        mKnockUpProcessIsRunning = false;
        mKnockActionIsStart = false;
        mSkillAntiPushProcessFlag = false;
        base.BindToCharacter();
    }

    public override void UnbindCharacter()
    {
        StopPushAction();
        base.UnbindCharacter();
    }

    public override void LateUpdate()
    {
        // Agents marked not movable skip all position work here.
        if (!mCharacterPositionSyncAgentRef.mIsMovable)
        {
            return;
        }
        if (!Master.IsActived || Master.IsDead || Master.BornState || !Master.BattleMode || Master.FreeMode)
        {
            return;
        }

        // CalcNewPosition runs first, so the sample stored below is the corrected root position.
        CalcNewPosition();
        mPositionList[mNextAveListIndex++] = Master.RootPosition;
        // Example: writing slot 7 moves the index to 8, which resets it to 0.
        mNextAveListIndex = mNextAveListIndex < mPositionList.Length ? mNextAveListIndex : 0;

        mAvePosition = UnityEngine.Vector3.zero;

        for (uint aveIndex = 0; aveIndex < mPositionList.Length; aveIndex++)
        {
            mAvePosition += mPositionList[aveIndex];
        }
        // Mean of the 8 samples. A character moving 0.1 per frame along x publishes a position
        // 0.35 behind its root.
        mAvePosition /= mPositionList.Length;

        Master.mWorldPosition = mAvePosition;

        // eulerAngles.x is reported in the range 0 to 360. Any pitch above 5 degrees is reset to
        // 0, including a small downward tilt such as -3, which reads as 357. Yaw and roll are
        // kept.
        UnityEngine.Vector3 vec = Master.Root.transform.eulerAngles;
        if (vec.x>5)
        {
            vec.x = 0;
            Master.Root.transform.eulerAngles = vec;
        }

        Master.SyncHeroPosition();
    }

    /// <summary>
    /// Samples the nav height under the root. When that yields -100, every branch puts the root
    /// back at mPreWorldPosition, including during a knock. Otherwise the current position becomes
    /// the new fallback, its ground height is stored, and overlap resolution runs if
    /// Master.ExecAutoFreeSpaceAction is set.
    /// </summary>
    private void CalcNewPosition()
    {
        UnityEngine.Vector3 newPos = Master.RootPosition;
        float newGroundHeight = NavigationCommon.GetNavGroundHeight(newPos.x, newPos.z);
        if (newGroundHeight == -100f)
        {//当前游戏对象的位置不在有效nav数据上
            if (Master.KnockActionIsProcessing)
            {//如果处于击飞状态，允许没有导航数据,但是删除y轴的位移
                UnityEngine.Vector3 tempPos = mPreWorldPosition;
                mCharacterPositionSyncAgentRef.mRootTransformRef.position = tempPos;
            }else if (Master.IsMove)
            {
                mCharacterPositionSyncAgentRef.mRootTransformRef.position = mPreWorldPosition;
            } else
            {
                mCharacterPositionSyncAgentRef.mRootTransformRef.position = mPreWorldPosition;
            }
            
        }
        else
        {//记录上一次的不为-100的坐标，设置摇杆也允许不穿帮
            mPreWorldPosition = newPos;
            Master.LastStandValidGroundHeight = newGroundHeight;

            // During a knock the root keeps whatever the knock motion set. Otherwise it is written
            // back with the validated position.
            if (!Master.KnockActionIsProcessing)
            {
                mCharacterPositionSyncAgentRef.mRootTransformRef.position = mPreWorldPosition;
            }

            if (Master.ExecAutoFreeSpaceAction)
            {
                AutoFreeSpaceProcess();
            }
        }
    }

    /// <summary>
    /// Pushes this character away from the single neighbour it overlaps most deeply, measured on
    /// the XZ plane.
    /// </summary>
    private void AutoFreeSpaceProcess()
    {
        float radius = Master.CharacterRadius;
        // Skipped when at most one character exists, when GameWorld.Instance.IsJiangHuSpace() is
        // true, for either trap camp, or when the template's DistanceType is 1.
        if (cCharacterManager.All.Count <= 1 || GameWorld.Instance.IsJiangHuSpace() ||
            Master.Camp == CharacterCamp.Camp_Trap || Master.Camp == CharacterCamp.Camp_AllTrap
            || ViSealedDB<MonsterBasic>.Data(Master.TemplateID).DistanceType == 1)
        {//只有一个角色存在，无需处理
            return;
        }

        UnityEngine.Vector2 ownPos = UnityEngine.Vector2.zero;
        ownPos.x = Master.RootPosition.x;
        ownPos.y = Master.RootPosition.z;

        bool findValidTarget = false;
        UnityEngine.Vector2 posTar = UnityEngine.Vector2.zero;
        float radiusTo = 0;
        float distTarget = float.MaxValue;
        float nearestDistProgress = float.MaxValue;
        for (int i = 0; i < cCharacterManager.All.Count; i++)
        {
            iCharacterControllerBaseInterface character = cCharacterManager.All[i];
            if (Master.ID == character.ID)
            {//跳过本身
                continue;
            }
            if (!character.ValidExecPushTarget)
            {
                continue;
            }
            if (character.Camp == CharacterCamp.Camp_Trap || character.Camp == CharacterCamp.Camp_AllTrap)
            {
                continue;
            }
            // A standing character does not yield to a moving neighbour; the moving one is the one
            // pushed.
            if (character.IsMove && !Master.IsMove)
            {
                continue;
            }
            // Friendly characters are not pushed by enemies, but enemies can still be pushed by
            // friends.
            if (Master.Camp == CharacterCamp.Camp_Friend && character.Camp == CharacterCamp.Camp_Enemy)
            {
                continue;
            }
            float tempRadius = character.CharacterRadius;
            float tempDiameter = tempRadius * 2;     //直径
            float tempSqrDiameter = tempDiameter * tempDiameter;    //直径平方

            UnityEngine.Vector2 pos1 = UnityEngine.Vector2.zero;
            pos1.x = character.RootPosition.x;
            pos1.y = character.RootPosition.z;
            float fDelatX = ownPos.x - pos1.x;
            float fDelatY = ownPos.y - pos1.y;
            //当前范围在碰撞体外
            float distCySqr = fDelatX * fDelatX + fDelatY * fDelatY;
            // Overlap is tested against the neighbour's diameter, not against the sum of both
            // radii. With a neighbour radius of 0.5, any centre closer than 1.0 counts.
            if (distCySqr >= tempSqrDiameter)
            {
                //不处理
                continue;
            }
            //重叠距离比值
            float fDP = distCySqr / tempSqrDiameter;
            // Keeps the neighbour with the smallest squared distance relative to its own squared
            // diameter, which is the deepest relative overlap.
            if (fDP >= nearestDistProgress)
            {
                continue;
            }
            findValidTarget = true;
            //当前在范围内
            nearestDistProgress = fDP;
            distTarget = distCySqr;

            posTar = pos1;
            radiusTo = tempRadius;  //真正作用的是目标对象的半径
        }
        if (!findValidTarget)
        {//没有找到重叠的碰撞体，直接返回
            return;
        }
        distTarget = UnityEngine.Mathf.Sqrt(distTarget);
        // After the square roots, nearestDistProgress is distance over diameter. For example,
        // centres 0.5 apart with a diameter of 1.0 give 0.5.
        nearestDistProgress = UnityEngine.Mathf.Sqrt(nearestDistProgress);
        float radiusDelta = radius / radiusTo;
        if (radiusDelta >= MaxRadiusDeltaLerpFactor)
        {
            //当前角色的半径和目标角色的半径相差过大，不作处理
            return;
        }

        // maxWeight 表示加权因子
        float maxWeight = (MaxRadiusDeltaLerpFactor - radiusDelta) / MaxRadiusDeltaLerpFactor;

        // distDelta 理论移动数值
        float distDelta = Master.Speed * MaxFreeSpacePushSpeedFactor
                          * (1.0f - nearestDistProgress) * MaxFreeSpacePushDistanceFactor
                          * UnityEngine.Time.smoothDeltaTime * maxWeight;
        // Example: both radii 0.5, centres 0.5 apart, Speed 4 and smoothDeltaTime 0.02. The radius
        // ratio 1 gives a weight of 0.5, and the step is 4*0.8*0.5*2*0.02*0.5 = 0.032, which is
        // above the floor of 4*0.02*0.2 = 0.016. The new distance is min(0.532, 1.0). With Speed
        // 0, both values are 0 and nothing moves.
        distDelta = UnityEngine.Mathf.Clamp(distDelta, Master.Speed * UnityEngine.Time.smoothDeltaTime * 0.2f, float.MaxValue);

        // The new distance from the neighbour's centre is capped at the neighbour's diameter.
        float useDistDelat = UnityEngine.Mathf.Min(distTarget + distDelta, radiusTo * 2);

        //目标相对自己角度方向位置
        UnityEngine.Vector2 TargetDeltaOne = (ownPos - posTar).normalized;
        // Places the character along the neighbour-to-self direction. If the two centres coincide,
        // normalized yields a zero vector and the point is the neighbour's centre.
        UnityEngine.Vector2 newClampPos = posTar + TargetDeltaOne * useDistDelat;
        float checkHeight = 0;
        // The move applies only on valid floor. The x and z of mPreWorldPosition change but its y
        // stays, and the floor height goes to LastStandValidGroundHeight.
        if (NavigationCommon.IsValidFloor(newClampPos.x, newClampPos.y, out checkHeight))
        {
            mPreWorldPosition.x = newClampPos.x;
            mPreWorldPosition.z = newClampPos.y;
            Master.LastStandValidGroundHeight = checkHeight;
            mCharacterPositionSyncAgentRef.mRootTransformRef.position = mPreWorldPosition;
        }
    }

    
}
