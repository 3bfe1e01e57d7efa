/*
 * Finds the targets of area skill hits in a circle, a rectangle or a sector in front of the
 * attacker, resolves single-target direct hits, and spawns or positions line effects strung
 * between dummy objects. The area methods collect pooled EnemyTargetData entries into the shared
 * RoundAttackTargetList and schedule SendAllTargetMessageHandler on TimeDispatcher, which later
 * calls AttackTargetEvent for each usable entry. Because that list is shared, an area call made
 * before the timer fires returns the earlier entries to the pool and replaces what the handler
 * will read. Every public entry point first checks mSkillIsRunning, except the two direct-hit
 * requests. The direct-hit requests report failure through SkillNoneAttackTarget.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill context.? Event may be sync or async,But I can not separated the context data
/// So the context of skill must be OnlyOne.
/// </summary>
public partial class SkillControllerContext : iManagedObjectInterface{

    /// <summary>
    /// Attack all target in attacker section.
    /// </summary>
    /// <param name="_radius"></param>
    /// <param name="_halfDegree"> The number of degrees must between in 0 to 180.if 180, only do the round attack. </param>
    public void AttackAllTargetInAttackerSection(float _radius, bool _useSkillEffectPar1, float _halfDegree, bool _useSkillEffectPar2)
    {
        // When the skill is not running, the call returns with no hit, no event and no change to
        // the target list.
        if (!mSkillIsRunning)
        {
            return;
        }
        // The config value replaces the argument before the radius check, so a config radius of
        // zero or less also ends the attack.
        if (_useSkillEffectPar1)
        {
            _radius = Config.SkillPar_EffectPar1;
        }
        if (_radius <= 0.0f)
        {
            return;
        }
        if (_useSkillEffectPar2)
        {
            _halfDegree = Config.SkillPar_EffectPar2;
        }
        // Vector3.Angle returns 0 to 180, so a half angle of 180 lets every target through the
        // sector filter. A half angle of 45 keeps targets up to 45 degrees either side of forward,
        // a 90 degree wedge.
        if (_halfDegree <= 0.0f || _halfDegree > 180.0f)
        {
            return;
        }

        // Entries from the previous area call are handed back to the object pool before the list
        // is cleared. Clearing without discarding would leave those pooled objects outside the
        // pool.
        if (RoundAttackTargetList == null)
        {
            RoundAttackTargetList = new List<EnemyTargetData>();
        }
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int i = 0; i < RoundAttackTargetList.Count; ++i)
                {
                    SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(RoundAttackTargetList[i]);
                }
            }
            RoundAttackTargetList.Clear();
        }


        // The search runs on the ground plane: world x maps to x and world z maps to y, so height
        // differences are ignored.
        Vector2 RoundCenter = Vector2.zero;
        RoundCenter.x = mAttackerRef.RootPosition.x;
        RoundCenter.y = mAttackerRef.RootPosition.z;

        SpellStruct3 record = ViSealedDB<SpellStruct3>.Data(mSkillTemplateID);
        // When TgtSelect is 18 or the camp is Camp_AllTrap, both the enemy and the friend groups
        // are searched. Otherwise the attacker's camp picks one side.
        if (record.TgtSelect == 18 ||
            mCamp == CharacterCamp.Camp_AllTrap)
        {
            SeachedAllClosedDamageInEnemyGroupByRound(RoundCenter, _radius, ref RoundAttackTargetList);
            SeachedAllClosedDamageInFriendGroupByRound(RoundCenter, _radius, ref RoundAttackTargetList);
        }
        else
        {
            // Camp_ProTected is listed here but not in the rectangle and round variants.
            if (mCamp == CharacterCamp.Camp_HostileTowardsPlayer ||
                mCamp == CharacterCamp.Camp_Friend ||
                mCamp == CharacterCamp.Camp_ProTected ||
                mCamp == CharacterCamp.Camp_GuardFrend)
            {
                SeachedAllClosedDamageInEnemyGroupByRound(RoundCenter, _radius, ref RoundAttackTargetList);
            }
            // Enemy and trap camps search the friend group. The player is then tested on its own,
            // using its root position, and when in range it is added with its first hit agent.
            if (mCamp == CharacterCamp.Camp_Enemy || mCamp == CharacterCamp.Camp_Trap)
            {
                SeachedAllClosedDamageInFriendGroupByRound(RoundCenter, _radius, ref RoundAttackTargetList);
                if (cCharacterManager.Instance.Player != null)
                {
                    Vector2 PlayerV2Pos;
                    PlayerV2Pos.x = cCharacterManager.Instance.Player.RootPosition.x;
                    PlayerV2Pos.y = cCharacterManager.Instance.Player.RootPosition.z;
                    // The distance test is strict. With a radius of 5, a player exactly 5 units
                    // away is not added. The player also needs at least one hit agent, because
                    // index 0 is read below.
                    if (Vector2.Distance(PlayerV2Pos, RoundCenter) < _radius && cCharacterManager.Instance.Player.AvailableTarget && cCharacterManager.Instance.Player.mHitedAgentComponents.Count > 0)
                    {
                        if (RoundAttackTargetList == null)
                        {
                            RoundAttackTargetList = new List<EnemyTargetData>();
                        }
                        var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                        enemyTargetData.ID = cCharacterManager.Instance.Player.ID;
                        enemyTargetData.Agent = cCharacterManager.Instance.Player.mHitedAgentComponents[0];
                        RoundAttackTargetList.Add(enemyTargetData);
                    }
                }
            }
        }

        // When nothing was found, the method returns without scheduling the handler and without
        // sending the none-hit event.
        if (RoundAttackTargetList == null)
        {
            return;
        }

        if (RoundAttackTargetList.Count == 0)
        {
            return;
        }

        // The sector filter runs only after the circle search, so the circle sets the reach and
        // the angle trims it.
        FilterEnemyTargetBySection(_halfDegree);


        // The handler is scheduled once, and only if at least one entry survived the sector
        // filter. The handler then walks the whole list itself.
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            for (int i = 0; i < RoundAttackTargetList.Count; ++i)
            {
                if (RoundAttackTargetList[i].TargetValid)
                {
                    TimeDispatcher.Instance.Timer(SendAllTargetMessageHandler, null, 1u);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clears TargetValid on each entry whose hit agent lies outside the half angle around the
    /// attacker's forward. Entries inside keep whatever TargetValid value they already had.
    /// </summary>
    void FilterEnemyTargetBySection(float _halfDegree)
    {
        Vector3 AttackerForward = mAttackerRef.Root.transform.forward;
        Vector3 AttackerDirection;
        for (int i = 0; i < RoundAttackTargetList.Count; ++i)
        {
            var HitedAgent = RoundAttackTargetList[i].Agent;
            var DamageSectionPos = HitedAgent.transform.position;

            // The attacker position takes the target's height before the subtraction, so the
            // direction is horizontal. Example: attacker at (0,0,0), target at (1,2,1) gives
            // (1,0,1), which is 45 degrees from a forward of (0,0,1). The forward vector is used
            // as is.
            AttackerDirection = mAttackerRef.RootPosition;
            AttackerDirection.y = DamageSectionPos.y;
            AttackerDirection = DamageSectionPos - AttackerDirection;
            AttackerDirection.Normalize();

            // The comparison is strict, so a target exactly on the edge angle stays valid.
            if (Vector3.Angle(AttackerForward, AttackerDirection) > _halfDegree)
            {
                RoundAttackTargetList[i].TargetValid = false;
            }
        }
    }
    //--------------------------------------------------------------------------
    //hit
    public void SendResultEvent(string Result)
    {
        // Forwards the given string unchanged as an event to the skill state machine.
        SendSkillFsmEvent(Result);
    }


    /// <summary>
    /// Collects targets inside an axis-aligned rectangle centred at v2Pos on the ground plane.
    /// fHeight is the half extent along world x and fWidth along world z, with inclusive bounds.
    /// Example: center (10,5), fHeight 2, fWidth 3 covers x from 8 to 12 and z from 2 to 8.
    /// </summary>
    public void AttackAllTargetInRect(Vector2 v2Pos, float fHeight, float fWidth)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        // A zero or negative half extent ends the call before the previous target list is touched.
        if (fHeight <= 0.0f || fWidth <= 0.0f)
        {
            return;
        }

        if (RoundAttackTargetList == null)
        {
            RoundAttackTargetList = new List<EnemyTargetData>();
        }
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int i = 0; i < RoundAttackTargetList.Count; ++i)
                {
                    SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(RoundAttackTargetList[i]);
                }
            }
            RoundAttackTargetList.Clear();
        }

        // Target groups are chosen exactly as in the sector attack, except that Camp_ProTected is
        // not listed.
        SpellStruct3 record = ViSealedDB<SpellStruct3>.Data(mSkillTemplateID);
        if (record.TgtSelect == 18 ||
            mCamp == CharacterCamp.Camp_AllTrap)
        {
            SeachedAllClosedDamageInEnemyGroupByRect(v2Pos, fHeight, fWidth, ref RoundAttackTargetList);
            SeachedAllClosedDamageInFriendGroupByRect(v2Pos, fHeight, fWidth, ref RoundAttackTargetList);
        }
        else
        {
            if (mCamp == CharacterCamp.Camp_HostileTowardsPlayer ||
                mCamp == CharacterCamp.Camp_Friend ||
                mCamp == CharacterCamp.Camp_GuardFrend)
            {
                SeachedAllClosedDamageInEnemyGroupByRect(v2Pos, fHeight, fWidth, ref RoundAttackTargetList);
            }


            if (mCamp == CharacterCamp.Camp_Enemy || mCamp == CharacterCamp.Camp_Trap)
            {
                SeachedAllClosedDamageInFriendGroupByRect(v2Pos, fHeight, fWidth, ref RoundAttackTargetList);
                if (cCharacterManager.Instance.Player != null)
                {
                    Vector2 PlayerV2Pos;
                    PlayerV2Pos.x = cCharacterManager.Instance.Player.RootPosition.x;
                    PlayerV2Pos.y = cCharacterManager.Instance.Player.RootPosition.z;
                    // The player is tested with the same rectangle bounds used for the other
                    // targets.
                    if (PlayerV2Pos.x >= v2Pos.x - fHeight && PlayerV2Pos.x <= v2Pos.x + fHeight &&
                        PlayerV2Pos.y >= v2Pos.y - fWidth && PlayerV2Pos.y <= v2Pos.y + fWidth && cCharacterManager.Instance.Player.AvailableTarget
                        && cCharacterManager.Instance.Player.mHitedAgentComponents.Count > 0)
                    {
                        if (RoundAttackTargetList == null)
                        {
                            RoundAttackTargetList = new List<EnemyTargetData>();
                        }
                        var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                        enemyTargetData.ID = cCharacterManager.Instance.Player.ID;
                        enemyTargetData.Agent = cCharacterManager.Instance.Player.mHitedAgentComponents[0];
                        RoundAttackTargetList.Add(enemyTargetData);
                    }
                }
            }
        }



        // There is no sector filter here, so any non-empty list schedules the handler.
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            TimeDispatcher.Instance.Timer(SendAllTargetMessageHandler, null, 1u);
        }
    }

    /// <summary>
    /// Same flow as the rectangle attack, but using a circle of _radius around the given
    /// ground-plane point. The optional config radius is applied before the radius check.
    /// </summary>
    public void AttackAllTargetInRound(Vector2 _Pos, float _radius, bool _useSkillEffectPar1)
    {

        if (!mSkillIsRunning)
        {
            return;
        }
        if (_useSkillEffectPar1)
        {
            _radius = Config.SkillPar_EffectPar1;
        }
        // Checked after the config override, so a config value of zero or less also ends the call.
        if (_radius <= 0.0f)
        {
            return;
        }
        if (RoundAttackTargetList == null)
        {
            RoundAttackTargetList = new List<EnemyTargetData>();
        }
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int i = 0; i < RoundAttackTargetList.Count; ++i)
                {
                    SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(RoundAttackTargetList[i]);
                }
            }
            RoundAttackTargetList.Clear();
        }



        // Target groups are chosen exactly as in the rectangle variant.
        SpellStruct3 record = ViSealedDB<SpellStruct3>.Data(mSkillTemplateID);
        if (record.TgtSelect == 18 ||
            mCamp == CharacterCamp.Camp_AllTrap)
        {
            SeachedAllClosedDamageInEnemyGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
            SeachedAllClosedDamageInFriendGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
        }
        else
        {
            if (mCamp == CharacterCamp.Camp_HostileTowardsPlayer ||
                mCamp == CharacterCamp.Camp_Friend ||
                mCamp == CharacterCamp.Camp_GuardFrend)
            {
                SeachedAllClosedDamageInEnemyGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
            }


            if (mCamp == CharacterCamp.Camp_Enemy || mCamp == CharacterCamp.Camp_Trap)
            {
                SeachedAllClosedDamageInFriendGroupByRound(_Pos, _radius, ref RoundAttackTargetList);

                if (cCharacterManager.Instance.Player != null)
                {
                    Vector2 PlayerV2Pos;
                    PlayerV2Pos.x = cCharacterManager.Instance.Player.RootPosition.x;
                    PlayerV2Pos.y = cCharacterManager.Instance.Player.RootPosition.z;
                    // Strict distance test against the player's root position. The player must
                    // also be a valid target with at least one hit agent.
                    if (Vector2.Distance(PlayerV2Pos, _Pos) < _radius && cCharacterManager.Instance.Player.AvailableTarget
                        && cCharacterManager.Instance.Player.mHitedAgentComponents.Count > 0)
                    {
                        if (RoundAttackTargetList == null)
                        {
                            RoundAttackTargetList = new List<EnemyTargetData>();
                        }
                        var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                        enemyTargetData.ID = cCharacterManager.Instance.Player.ID;
                        enemyTargetData.Agent = cCharacterManager.Instance.Player.mHitedAgentComponents[0];

                        RoundAttackTargetList.Add(enemyTargetData);
                    }
                }
            }
        }




        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            TimeDispatcher.Instance.Timer(SendAllTargetMessageHandler, null, 1u);
        }
    }

    /// <summary>
    /// Runs later through TimeDispatcher, so the skill may have stopped in between, and it checks
    /// again. Each entry is hit only when it is still flagged valid, its ID still passes
    /// SkillValidCharacter and its agent has a collider.
    /// </summary>
    void SendAllTargetMessageHandler(float time, TimerEventObject _timerEvent)
    {
        if (!mSkillIsRunning)
        {
            return;
        }

        if (RoundAttackTargetList == null)
        {
            return;
        }
        if (RoundAttackTargetList.Count > 0)
        {
            for (int i = 0; i < RoundAttackTargetList.Count; ++i)
            {
                if (RoundAttackTargetList[i].TargetValid && cCharacterManager.SkillValidCharacter(RoundAttackTargetList[i].ID) &&
                    RoundAttackTargetList[i].Agent.mColliderRef != null)
                {
                    AttackTargetEvent(RoundAttackTargetList[i].Agent.mColliderRef, 0, null, null);
                }
            }
        }
    }

    /// <summary>
    /// The common failure path of the direct-hit requests: it tells the skill state machine that no
    /// target was hit.
    /// </summary>
    void SkillNoneAttackTarget()
    {
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_NoneTargetHited);
    }

    /// <summary>
    /// Hits the locked target directly with no range check. A missing ID, an unknown or unavailable
    /// character, a character that cannot be damaged, or a character with no hit agents each end in
    /// the none-hit event.
    /// </summary>
    public void RequestDirectHitLockedTarget()
    {
        ulong TargetID = GetLockedTargetID();
        if (TargetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            SkillNoneAttackTarget();
            return;
        }


        iCharacterControllerBaseInterface Target = cCharacterManager.Instance.GetCharacterInAllGroup(TargetID);
        if (Target == null)
        {
            SkillNoneAttackTarget();
            return;
        }




        if (!Target.AvailableTarget)
        {
            SkillNoneAttackTarget();
            return;
        }

        // Only characters that implement the damaged interface expose hit agents, so any other
        // type counts as no hit.
        iCharacterController_Damaged_Interface Damageableowner = Target as iCharacterController_Damaged_Interface;

        if (Damageableowner == null)
        {
            SkillNoneAttackTarget();
            return;
        }

        if (Damageableowner.mHitedAgentComponents.Count > 0)
        {
            Vector2 V2Pos;
            V2Pos.x = mAttackerRef.RootPosition.x;
            V2Pos.y = mAttackerRef.RootPosition.z;

            HitedAgent NearestAgent = null;
            float NearestDistance = float.MaxValue;
            // The running minimum starts at float.MaxValue and the loop breaks on the first
            // improvement. In effect the first agent with a finite distance is chosen, normally
            // index 0.
            for (int z = 0; z < Damageableowner.mHitedAgentComponents.Count; ++z)
            {
                Vector3 HitedAgentPos = Damageableowner.mHitedAgentComponents[z].transform.position;
                Vector2 TargetV2Pos;
                TargetV2Pos.x = HitedAgentPos.x;
                TargetV2Pos.y = HitedAgentPos.z;
                float TargetDistance = Vector2.Distance(TargetV2Pos, V2Pos);
                if (TargetDistance < NearestDistance)
                {
                    NearestAgent = Damageableowner.mHitedAgentComponents[z];
                    NearestDistance = TargetDistance;
                    break;
                }
            }

            if (NearestAgent != null)
            {
                AttackTargetEvent(NearestAgent.mColliderRef, 0, null, null);
            }
            else
            {
                SkillNoneAttackTarget();
            }
        }
        else
        {
            SkillNoneAttackTarget();
        }
    }

    /// <summary>
    /// Hits one agent within _maxRadius of _center, skipping characters already in HitedTargetDict.
    /// Hostile-toward-player and friend attackers search the enemy list. Enemy attackers search the
    /// player plus friends. Any other camp always gets the none-hit event.
    /// </summary>
    public void RequestDirectHitNearestTargetInEnemyGroup(Vector3 _center, float _maxRadius)
    {

        if (mAttackerRef.Camp == CharacterCamp.Camp_HostileTowardsPlayer ||
            mAttackerRef.Camp == CharacterCamp.Camp_Friend)
        {
            List<iCharacterController_Damaged_Interface> EnemyList = cCharacterManager.Instance.DamagedableEnemyList;
            if (EnemyList.Count > 0)
            {
                HitedAgent NearestAgent = null;
                // Starting at _maxRadius makes the radius an exclusive limit: an agent exactly
                // _maxRadius away is never picked.
                float NearestDistance = _maxRadius;
                for (int i = 0; i < EnemyList.Count; ++i)
                {
                    iCharacterController_Damaged_Interface EnemyTarget = EnemyList[i];
                    // HitedTargetDict keeps a character already hit by this skill from being
                    // picked again.
                    if (EnemyList[i].AvailableTarget && !HitedTargetDict.ContainsKey(EnemyTarget.ID) &&
                        EnemyTarget.mHitedAgentComponents.Count > 0)
                    {
                        Vector2 V2Pos;
                        V2Pos.x = _center.x;
                        V2Pos.y = _center.z;

                        for (int z = 0; z < EnemyTarget.mHitedAgentComponents.Count; ++z)
                        {
                            Vector3 HitedAgentPos = EnemyTarget.mHitedAgentComponents[z].transform.position;
                            Vector2 TargetV2Pos;
                            TargetV2Pos.x = HitedAgentPos.x;
                            TargetV2Pos.y = HitedAgentPos.z;
                            float TargetDistance = Vector2.Distance(TargetV2Pos, V2Pos);
                            // For each character, the first agent closer than the current best is
                            // taken and the inner loop stops. Later characters replace it only
                            // when one of their agents is closer still.
                            if (TargetDistance < NearestDistance)
                            {
                                NearestAgent = EnemyTarget.mHitedAgentComponents[z];
                                NearestDistance = TargetDistance;
                                break;
                            }
                        }
                    }


                }

                if (NearestAgent != null)
                {
                    AttackTargetEvent(NearestAgent.mColliderRef, 0, null, null);
                }
                else
                {
                    SkillNoneAttackTarget();
                }
            }
            else
            {
                SkillNoneAttackTarget();
            }
        }
        else if (mAttackerRef.Camp == CharacterCamp.Camp_Enemy)
        {
            var PlayerControllr = cCharacterManager.Instance.Player;
            // The list is emptied at the start of each call, so candidates from an earlier call
            // are not reused.
            if (NearestTargetList != null)
            {
                NearestTargetList.Clear();
            }
            if (PlayerControllr != null && PlayerControllr.AvailableTarget && !HitedTargetDict.ContainsKey(PlayerControllr.ID))
            {
                // NearestTargetList is created lazily and refilled on each call.
                if (NearestTargetList == null)
                {
                    NearestTargetList = new List<iCharacterController_Damaged_Interface>();
                }
                NearestTargetList.Add(PlayerControllr);
            }


            // Friends pass the same availability and already-hit checks as the player before
            // becoming candidates.
            List<cFriendController> FriendList = cCharacterManager.Instance.FriendsList;
            if (cCharacterManager.Instance.FriendsList.Count > 0)
            {

                for (int i = 0; i < FriendList.Count; ++i)
                {
                    if ( FriendList[i].AvailableTarget && !HitedTargetDict.ContainsKey(FriendList[i].ID))
                    {
                        if (NearestTargetList == null)
                        {
                            NearestTargetList = new List<iCharacterController_Damaged_Interface>();
                        }
                        NearestTargetList.Add(FriendList[i]);
                    }
                }
            }

            // The list may still be null when it was never created and no candidate qualified.
            // Both the null and the empty case send the none-hit event.
            if (NearestTargetList == null)
            {
                SkillNoneAttackTarget();
                return;
            }

            if (NearestTargetList.Count == 0)
            {
                SkillNoneAttackTarget();
                return;
            }


            HitedAgent NearestAgent = null;
            // The same exclusive radius and first-improvement rule as the enemy search above.
            float NearestDistance = _maxRadius;
            for (int i = 0; i < NearestTargetList.Count; ++i)
            {
                iCharacterController_Damaged_Interface EnemyTarget = NearestTargetList[i];
                if ( EnemyTarget.mHitedAgentComponents.Count > 0)
                {
                    Vector2 V2Pos;
                    V2Pos.x = _center.x;
                    V2Pos.y = _center.z;

                    for (int z = 0; z < EnemyTarget.mHitedAgentComponents.Count; ++z)
                    {
                        Vector3 HitedAgentPos = EnemyTarget.mHitedAgentComponents[z].transform.position;
                        Vector2 TargetV2Pos;
                        TargetV2Pos.x = HitedAgentPos.x;
                        TargetV2Pos.y = HitedAgentPos.z;
                        float TargetDistance = Vector2.Distance(TargetV2Pos, V2Pos);
                        if (TargetDistance < NearestDistance)
                        {
                            NearestAgent = EnemyTarget.mHitedAgentComponents[z];
                            NearestDistance = TargetDistance;
                            break;
                        }
                    }
                }
            }

            if (NearestAgent != null)
            {
                AttackTargetEvent(NearestAgent.mColliderRef, 0, null, null);
            }
            else
            {
                SkillNoneAttackTarget();
            }
        }
        else
        {
            SkillNoneAttackTarget();
        }
    }

    /// <summary>
    /// Appends friend-group characters that have a hit agent strictly inside the circle, adding at
    /// most one entry per character. Nothing is added when the list argument is null or the friend
    /// list is empty.
    /// </summary>
    static void SeachedAllClosedDamageInFriendGroupByRound(Vector2 _Pos, float _radius, ref List<EnemyTargetData> _touchedTarget)
    {
        if (_touchedTarget == null)
        {
            return;
        }
        List<cFriendController> FriendList = cCharacterManager.Instance.FriendsList;

        if (FriendList.Count > 0)
        {
            // The current level enemy is added first when it is a friend controller in range. A
            // guard friend is also in the friends list walked below, which skips it, so it is added once.
            if (LevelMainLogicModule.CurrentEnemyID != 0UL)
            {
                // The level's current enemy is looked up across all groups and used here only if
                // it is a cFriendController.
                var EnemyCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(LevelMainLogicModule.CurrentEnemyID) as cFriendController;
                if (EnemyCharacter != null && EnemyCharacter.AvailableTarget && EnemyCharacter.mHitedAgentComponents.Count > 0)
                {
                    for (int z = 0; z < EnemyCharacter.mHitedAgentComponents.Count; ++z)
                    {
                        Vector3 HitedAgentPos = EnemyCharacter.mHitedAgentComponents[z].transform.position;
                        Vector2 TargetV2Pos;
                        TargetV2Pos.x = HitedAgentPos.x;
                        TargetV2Pos.y = HitedAgentPos.z;
                        float TargetDistance = Vector2.Distance(TargetV2Pos, _Pos);
                        if (TargetDistance < _radius)
                        {
                            var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                            enemyTargetData.ID = EnemyCharacter.ID;
                            enemyTargetData.Agent = EnemyCharacter.mHitedAgentComponents[z];
                            _touchedTarget.Add(enemyTargetData);
                            break;
                        }
                    }
                }
            }


            for (int i = 0; i < FriendList.Count; ++i)
            {
                iCharacterController_Damaged_Interface Target = FriendList[i];
                // Skipping CurrentEnemyID keeps the character handled above from being added a
                // second time.
                if (Target.ID != LevelMainLogicModule.CurrentEnemyID && FriendList[i].AvailableTarget && Target.mHitedAgentComponents.Count > 0)
                {
                    for (int z = 0; z < Target.mHitedAgentComponents.Count; ++z)
                    {
                        Vector3 HitedAgentPos = Target.mHitedAgentComponents[z].transform.position;
                        Vector2 TargetV2Pos;
                        TargetV2Pos.x = HitedAgentPos.x;
                        TargetV2Pos.y = HitedAgentPos.z;
                        float TargetDistance = Vector2.Distance(TargetV2Pos, _Pos);
                        if (TargetDistance < _radius)
                        {
                            var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                            enemyTargetData.ID = Target.ID;
                            enemyTargetData.Agent = Target.mHitedAgentComponents[z];

                            _touchedTarget.Add(enemyTargetData);
                            break;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Appends each available enemy with an agent strictly inside the circle, at most one entry per
    /// enemy, taking the first agent found in range.
    /// </summary>
    static void SeachedAllClosedDamageInEnemyGroupByRound(Vector2 _Pos, float _radius, ref List<EnemyTargetData> _touchedTarget)
    {
        if (_touchedTarget == null)
        {
            return;
        }

        List<iCharacterController_Damaged_Interface> EnemyList = cCharacterManager.Instance.DamagedableEnemyList;
        {
            for (int i = 0; i < EnemyList.Count; ++i)
            {
                iCharacterController_Damaged_Interface Target = EnemyList[i];
                if (EnemyList[i].AvailableTarget)
                {
                    for (int z = 0; z < Target.mHitedAgentComponents.Count; ++z)
                    {
                        Vector3 HitedAgentPos = Target.mHitedAgentComponents[z].transform.position;
                        Vector2 TargetV2Pos;
                        TargetV2Pos.x = HitedAgentPos.x;
                        TargetV2Pos.y = HitedAgentPos.z;
                        float TargetDistance = Vector2.Distance(TargetV2Pos, _Pos);
                        if (TargetDistance < _radius)
                        {
                            var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                            enemyTargetData.ID = Target.ID;
                            enemyTargetData.Agent = Target.mHitedAgentComponents[z];
                            _touchedTarget.Add(enemyTargetData);
                            break;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Appends each available friend with an agent inside the inclusive rectangle. fHeight bounds
    /// world x and fWidth bounds world z, and the first agent inside is used.
    /// </summary>
    static void SeachedAllClosedDamageInFriendGroupByRect(Vector2 _Pos, float fHeight, float fWidth, ref List<EnemyTargetData> _touchedTarget)
    {
        if (_touchedTarget == null)
        {
            return;
        }
        List<cFriendController> FriendList = cCharacterManager.Instance.FriendsList;

        {
            for (int i = 0; i < FriendList.Count; ++i)
            {
                iCharacterController_Damaged_Interface Target = FriendList[i];
                if (FriendList[i].AvailableTarget)
                {
                    for (int z = 0; z < Target.mHitedAgentComponents.Count; ++z)
                    {
                        Vector3 HitedAgentPos = Target.mHitedAgentComponents[z].transform.position;
                        Vector2 TargetV2Pos;
                        TargetV2Pos.x = HitedAgentPos.x;
                        TargetV2Pos.y = HitedAgentPos.z;

                        // minTop and maxBottom are the upper and lower x limits, and minLeft and
                        // maxRight the upper and lower z limits. They do not change inside the
                        // loop.
                        float minTop = _Pos.x + fHeight;
                        float maxBottom = _Pos.x - fHeight;

                        float minLeft = _Pos.y + fWidth;
                        float maxRight = _Pos.y - fWidth;


                        if (TargetV2Pos.x >= maxBottom && TargetV2Pos.x <= minTop && TargetV2Pos.y <= minLeft && TargetV2Pos.y >= maxRight)
                        {
                            var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                            enemyTargetData.ID = Target.ID;
                            enemyTargetData.Agent = Target.mHitedAgentComponents[z];
                            _touchedTarget.Add(enemyTargetData);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The enemy-group counterpart of the rectangle search, with the same inclusive bounds and at
    /// most one entry per enemy.
    /// </summary>
    static void SeachedAllClosedDamageInEnemyGroupByRect(Vector2 _Pos, float fHeight, float fWidth, ref List<EnemyTargetData> _touchedTarget)
    {
        if (_touchedTarget == null)
        {
            return;
        }
        List<iCharacterController_Damaged_Interface> EnemyList = cCharacterManager.Instance.DamagedableEnemyList;
        if (EnemyList.Count > 0)
        {
            for (int i = 0; i < EnemyList.Count; ++i)
            {
                iCharacterController_Damaged_Interface Target = EnemyList[i];
                if (EnemyList[i].AvailableTarget && Target.mHitedAgentComponents.Count > 0)
                {
                    for (int z = 0; z < Target.mHitedAgentComponents.Count; ++z)
                    {
                        Vector3 HitedAgentPos = Target.mHitedAgentComponents[z].transform.position;
                        Vector2 TargetV2Pos;
                        TargetV2Pos.x = HitedAgentPos.x;
                        TargetV2Pos.y = HitedAgentPos.z;

                        float minTop = _Pos.x + fHeight;
                        float maxBottom = _Pos.x - fHeight;

                        float minLeft = _Pos.y + fWidth;
                        float maxRight = _Pos.y - fWidth;


                        if (TargetV2Pos.x >= maxBottom && TargetV2Pos.x <= minTop && TargetV2Pos.y <= minLeft && TargetV2Pos.y >= maxRight)
                        {
                            var enemyTargetData = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>(16, 16, 0);
                            enemyTargetData.ID = Target.ID;
                            enemyTargetData.Agent = Target.mHitedAgentComponents[z];
                            _touchedTarget.Add(enemyTargetData);
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Moves both end points of an existing line effect. The call does nothing when the skill is
    /// stopped, the object is null or the object has no LineEffectInstanceController.
    /// </summary>
    public void SetLineEffectPosition(GameObject _lineEffect, Vector3 _StartPosition, Vector3 _EndPosition)
    {
        if (!mSkillIsRunning)
        {
            return;
        }
        if (_lineEffect == null)
        {
            return;
        }
        LineEffectInstanceController lineInstanceCtrler = _lineEffect.GetComponent<LineEffectInstanceController>();
        if (lineInstanceCtrler == null)
        {
            return;
        }
        lineInstanceCtrler.SetStartPos(_StartPosition);
        lineInstanceCtrler.SetEndPos(_EndPosition);

    }

    /// <summary>
    /// Takes a line effect from LineEffectManager, places its ends at fixed world points and plays
    /// it once. The GameObject is returned so that SetLineEffectPosition can move it later.
    /// </summary>
    public GameObject PlayLineEffectOnce(Vector3 _effectStartPos, Vector3 _effectEndPos, string _effectName, float _effectTimeLenght, bool keepAlive)
    {

        if (!mSkillIsRunning)
        {
            return null;
        }

        LineEffectInstanceController InstanceController = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        InstanceController.SetStartPos(_effectStartPos);
        InstanceController.SetEndPos(_effectEndPos);
        InstanceController.gameObject.SetActive(true);
        // A negative length becomes 1, and zero is passed through as is. Example: -2 plays for 1
        // and 0.5 plays for 0.5.
        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1;
        uint EffectID = InstanceController.PlayEffectOnce(_effectTimeLenght);
        // Only effects that are not kept alive have their ID added to
        // AutoDestoryDiscardEffectWithSkillObjectList.
        if (!keepAlive)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(EffectID);
        }
        return InstanceController.gameObject;
    }

    //called by the designer
    public void LinkDummyObjectWithAttackerAndCharacter(GameObject _lineEffectObject, string attackerDummyname, string targetCharacterID, string targetDummyName)
    {
        // Reuses an existing line effect object rather than taking a new one: it does not call
        // PlayEffectOnce and registers nothing for automatic discard.
        if (!mSkillIsRunning)
        {
            return;
        }

        if (_lineEffectObject == null)
        {
            return;
        }
        LineEffectInstanceController LinkEffect = _lineEffectObject.GetComponent<LineEffectInstanceController>();
        if (LinkEffect == null)
        {
            return;
        }



        // The target is given as a string ID and converted to the numeric ID before the lookup
        // across all groups.
        iCharacterControllerBaseInterface Target = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (Target == null)
        {
            return;
        }

        GameObject TargetCharacterDummy = Target.GetDummyObject(targetDummyName);



        GameObject AttackerDummy = mAttackerRef.GetDummyObject(attackerDummyname);

        LinkEffect.gameObject.SetActive(true);

        // The start node follows the attacker's dummy and the end node follows the target's dummy.
        // StartStick(1) is called after both links are made.
        NodeLinkManager.LinkObject(AttackerDummy, LinkEffect.StartNode);
        NodeLinkManager.LinkObject(TargetCharacterDummy, LinkEffect.EndNode);
        LinkEffect.StartStick(1);
    }

    //called by the designer
    public GameObject PlayLineEffectOnceWithLinkDummyObjectToCharacter(string _effectName, GameObject _dummyObject, string targetCharacterID, string targetDummyName,
        float _effectTimeLenght, bool keepAlive)
    {
        // Like PlayLineEffectOnce, but the ends follow a given dummy object and a dummy on the
        // character named by the string ID, rather than fixed points.
        if (!mSkillIsRunning)
        {
            return null;
        }

        if (_dummyObject == null)
        {
            return null;
        }

        iCharacterControllerBaseInterface Target = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (Target == null)
        {
            return null;
        }


        GameObject TargetCharacterDummy = Target.GetDummyObject(targetDummyName);


        LineEffectInstanceController LinkEffect = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (LinkEffect == null)
        {
            return null;
        }




        // Same duration rule as PlayLineEffectOnce: a negative length becomes 1.
        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1;
        LinkEffect.gameObject.SetActive(true);
        uint EffectID = LinkEffect.PlayEffectOnce(_effectTimeLenght);
        if (!keepAlive)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(EffectID);
        }


        // The effect is activated and started before its nodes are linked to the two dummies and
        // set to stick.
        NodeLinkManager.LinkObject(_dummyObject, LinkEffect.StartNode);
        NodeLinkManager.LinkObject(TargetCharacterDummy, LinkEffect.EndNode);
        LinkEffect.StartStick(1);



        return LinkEffect.gameObject;
    }
    /// <summary>
    /// Like the character-linked variant, but the end follows the locked target. The call returns
    /// null when no target is locked or it cannot be found or used for the attacker's camp.
    /// </summary>
    public GameObject PlayLineEffectOnceWithLinkDummyObjectToLockedTarget(string _effectName, GameObject _dummyObject, string targetDummyName,
float _effectTimeLenght, bool keepAlive)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        if (_dummyObject == null)
        {
            return null;
        }

        ulong TargetID = GetLockedTargetID();
        if (TargetID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return null;
        }
        iCharacterControllerBaseInterface Target = null;



        // How the locked ID is looked up depends on the attacker's camp. Camps not listed leave
        // Target null, so the call returns null.
        if (mAttackerRef.Camp == CharacterCamp.Camp_HostileTowardsPlayer ||
            mAttackerRef.Camp == CharacterCamp.Camp_Friend)
        {
            Target = cCharacterManager.Instance.GetDamagedEnemyCharacter(TargetID);
        }
        else if (mAttackerRef.Camp == CharacterCamp.Camp_Enemy)
        {
            // For enemy attackers the player is matched first, and the friend group is searched
            // only when the ID is not the player's.
            if (cCharacterManager.Instance.Player != null)
            {
                if (TargetID == cCharacterManager.Instance.Player.ID)
                {
                    Target = cCharacterManager.Instance.Player;
                }
            }

            if (Target == null)
            {
                Target = cCharacterManager.Instance.GetFriendCharacter(TargetID);
            }

        }

        if (Target == null)
        {
            return null;
        }

        // A target that exists but is not currently available gets no effect.
        if (!Target.AvailableTarget)
        {
            return null;
        }



        GameObject TargetCharacterDummy = Target.GetDummyObject(targetDummyName);



        LineEffectInstanceController LinkEffect = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (LinkEffect == null)
        {
            return null;
        }




        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1;
        LinkEffect.gameObject.SetActive(true);
        uint EffectID = LinkEffect.PlayEffectOnce(_effectTimeLenght);
        if (!keepAlive)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(EffectID);
        }


        NodeLinkManager.LinkObject(_dummyObject, LinkEffect.StartNode);
        NodeLinkManager.LinkObject(TargetCharacterDummy, LinkEffect.EndNode);
        LinkEffect.StartStick(1);



        return LinkEffect.gameObject;
    }


    /// <summary>
    /// Spawns a line effect whose start follows a named dummy on the attacker and whose end follows
    /// a named dummy on the character given by the string ID. It uses the same duration and
    /// keep-alive rules as the other play methods.
    /// </summary>
    public GameObject PlayLineEffectOnceWithLinkAttackerAndCharacter(string _effectName, string attackerDummyname, string targetCharacterID, string targetDummyName,
        float _effectTimeLenght, bool keepAlive)
    {
        if (!mSkillIsRunning)
        {
            return null;
        }

        iCharacterControllerBaseInterface Target = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (Target == null)
        {
            return null;
        }


        GameObject TargetCharacterDummy = Target.GetDummyObject(targetDummyName);


        // The attacker's dummy is resolved by name on mAttackerRef before the effect is taken from
        // the manager.
        GameObject AttackerDummy = mAttackerRef.GetDummyObject(attackerDummyname);

        LineEffectInstanceController LinkEffect = LineEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (LinkEffect == null)
        {
            return null;
        }



        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1;
        LinkEffect.gameObject.SetActive(true);
        uint EffectID = LinkEffect.PlayEffectOnce(_effectTimeLenght);
        if (!keepAlive)
        {
            AutoDestoryDiscardEffectWithSkillObjectList.Add(EffectID);
        }



        NodeLinkManager.LinkObject(AttackerDummy, LinkEffect.StartNode);
        NodeLinkManager.LinkObject(TargetCharacterDummy, LinkEffect.EndNode);
        LinkEffect.StartStick(1);


        return LinkEffect.gameObject;
    }
}
