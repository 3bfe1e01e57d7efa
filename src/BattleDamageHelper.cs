/*
 * Resolves combat outcomes for spells and buffs: hit and critical rolls, damage, healing, buff
 * application, and the HP changes, floating numbers and UI updates that follow. The public
 * CalculateDamage walks a spell's working effects; for each one it may interrupt the target's
 * skill cast, route cures to CalculateSpellCure and damage to the private CalculateDamage, and add
 * buffs through CheckAddBuff, collecting their ids. The private CalculateDamage rolls hit,
 * critical and life steal, scales the result by the formation hold-down, then hands it to
 * HitEntity for absorption, reflection, progress counting, ship energy and death handling.
 * Buff-driven damage and healing enter through CalculateBuffDamage and CalculateBuffCure, which
 * share the critical and random-float helpers. All rolls go through ViRandom, so two calls with
 * the same inputs can give different results.
 */
using System;
using System.Collections.Generic;
using Assets.Script.Game;
using UnityEngine;

static class BattleDamageHelper
{
#region hit

    /// <summary>
    /// Entry point for one spell hitting one target. Output: iDamage, iCure and iAbsorb are written
    /// by the damage path; iEffectIdx receives the index of the first effect that knocked the
    /// target back, 101 when none did but the target is idle, or -1; kBuffList gets (created buff
    /// id, buff table id) pairs. iDamage and iAbsorb are assigned rather than summed, so after
    /// several damaging effects they hold the last one's values. The returned eHitRet is the local
    /// set to HIT_RET_NULL below.
    /// </summary>
    public static HitRet CalculateDamage(ulong uiCasterID, ulong uiTargetID, uint uiSpellID, List<int> WorkingEffectList, ref int iDamage, ref int iCure, ref int iAbsorb, ref int iEffectIdx, ref List<KeyValuePair<int, int>> kBuffList )
    {
        GameBattleEntity kCaster = GameEntityManager.Get(uiCasterID);
        GameBattleEntity kTarget = GameEntityManager.Get(uiTargetID);
        int iLevel = 1;
        HitRet eHitRet = HitRet.HIT_RET_NULL;

        // With a missing entity or a zero spell id nothing is computed and every ref output keeps
        // the caller's value.
        if (kCaster == null || kTarget == null || uiSpellID == 0)
        {
            return eHitRet;
        }

        // iLevel stays 1 unless GetServantSkillLevel replaces it; the same level feeds interrupt,
        // break, damage and buff rolls for every effect below.
        LocalPlayerControler.Instance.GetServantSkillLevel(kCaster, (int)uiSpellID, ref iLevel);
        SpellStruct3 kSpellInfo = ViSealedDB<SpellStruct3>.GetData(uiSpellID);
        if (kSpellInfo == null)
        {
            return eHitRet;
        }

        // -1 is the "no knock-back effect found yet" sentinel; once any effect sets it, later
        // effects are not tested for knock-back.
        int firstEffectToDamage= -1;
        HitRet eEffectHitRet = HitRet.HIT_RET_NULL;

        for (int iEffectIndex=0; iEffectIndex < WorkingEffectList.Count; iEffectIndex++)
        {
            // Reset per effect so the miss/immune test at the end of the loop reflects only the
            // current effect; cure and buff-only effects leave it at HIT_RET_NULL.
            eEffectHitRet = HitRet.HIT_RET_NULL;

            int effectIndex = WorkingEffectList[iEffectIndex];
            // WorkingEffectList holds indices into kSpellInfo.Effects, not effect ids, so every
            // entry must be a valid index for that array.
            SpellStruct3.DamageEffect kEffect = kSpellInfo.Effects[effectIndex];
            
            // Interrupt is rolled before damage, so a target can be knocked out of its cast even
            // if the damage roll later misses.
            if (CanInterrupt(kCaster, kTarget, kEffect, iLevel))
            {
                iCharacterControllerBaseInterface kCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(kTarget.ID);
                // Each link of the chain is null-checked because the target may have no
                // controller, behaviour or current state; only a target currently in the skill
                // state is interrupted.
                if (kCharacter != null && 
                    kCharacter.m_pBehaveControl != null && 
                    kCharacter.m_pBehaveControl.m_pCurCharacterBehave != null && 
                    kCharacter.m_pBehaveControl.m_pCurCharacterBehave.GetCurState() != null && 
                    kCharacter.m_pBehaveControl.m_pCurCharacterBehave.GetCurState().GetEnState() == En_CharacterStateMask.ENCHARACTERSTATE_SKILL)
                {
                    int id = kCharacter.m_pBehaveControl.m_nSkillTemplateID;
                    // Only casts whose spell SkillType is above 1 are broken; a zero template id
                    // means no skill is recorded and the table lookup is skipped.
                    if ( id != 0 && ViSealedDB<SpellStruct3>.Data(id).SkillType > 1 )
                    {
                        // Breaking the cast closes its skill tip, plays the Break image effect
                        // above the character and resets its mesh renderer.
                        AllWndInstance.Instance.BattleWndInstance.CloseSkillTips(kCharacter.ID);
                        DamageTextWnd.Instance.PlayImageEffect(kCharacter.GetDummyPoint(FutterTextType.TOP), DamageTextWnd.EffectStyle.Break);
                        iCharacterControllerBaseInterface kControler = cCharacterManager.Instance.GetCharacterInAllGroup(kCharacter.ID);
                        if (kControler != null )
                        {
                            cCharacterManager.Instance.ResetCharacterMeshRenderer(kControler);
                        }
                    }

                }
            }

            if (CanEffectDamage(kCaster, kTarget, kEffect, iLevel))
            {
                // Effects of any other DmgEffect value still pass through to the buff step below
                // without dealing damage or healing.
                if (kEffect.DmgEffect == (int)FightEffectType.spell_cure)
                {
                    CalculateSpellCure(kCaster, kTarget, kEffect, iLevel, kSpellInfo);
                }
                else if ( kEffect.DmgEffect == (int)FightEffectType.spell_damage ||
                          kEffect.DmgEffect == (int)FightEffectType.spell_none)
                {
                    eEffectHitRet = CalculateDamage(kCaster, kTarget, uiSpellID, (byte)effectIndex, ref iDamage, ref iCure, ref iAbsorb);
                }
                
                // The buff is attempted only after CanEffectDamage succeeded, so a failed break
                // roll also blocks the effect's buff.
                if (kEffect.BuffID != 0)
                {
                    BuffStruct3 kBuffInfo = ViSealedDB<BuffStruct3>.GetData((int)kEffect.BuffID);
                    if (kCaster != null && kTarget != null && kBuffInfo != null)
                    {
                        // CheckAddBuff returns 0 when the buff is refused or not started, so only
                        // buffs that actually began are recorded.
                        int id = CheckAddBuff((uint)(kEffect.BuffID), iLevel, kCaster, kTarget);
                        if (id != 0 )
                        {
                            KeyValuePair<int, int> kBuff = new KeyValuePair<int, int>( id, (int)kEffect.BuffID);
                            kBuffList.Add(kBuff);
                        }
                    }
                }
            }

            // A missed or immune damage effect cannot claim knock-back; cure and buff-only effects
            // can, because their eEffectHitRet stays HIT_RET_NULL.
            if ( firstEffectToDamage == -1 && eEffectHitRet != HitRet.HIT_RET_MISS && eEffectHitRet != HitRet.HIT_RET_IMMUNE)
            {
                if (CanKnockBack(kCaster, kTarget, kEffect, iLevel))
                {
                    firstEffectToDamage = effectIndex;
                }
            }
        }

        // Fallback when no effect knocked back: 101 asks for a hit reaction on an idle target. The
        // miss/immune test here sees only the last effect's result, since eEffectHitRet is
        // overwritten every iteration.
        if (-1 == firstEffectToDamage)
        {
            iCharacterControllerBaseInterface kCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(kTarget.ID);
            if (eEffectHitRet != HitRet.HIT_RET_MISS && eEffectHitRet != HitRet.HIT_RET_IMMUNE)
            {
                if (kCharacter != null && kCharacter.IDLE )
                {
                    firstEffectToDamage = 101;
                }
            }

        }

        // Runs after the fallback, so it also clears the 101 value for same-faction casters.
        if ( kCaster.GetFaction() == kTarget.GetFaction() )
        {
            firstEffectToDamage = -1;   //don't play hit animation within the same faction
        }
        
        iEffectIdx = firstEffectToDamage;
        return eHitRet;
    }


    /// <summary>
    /// Resolves one damage effect: hit roll, invincibility, base attack by attack type, flat bonus,
    /// critical multiplier, life steal, hold-down scaling, the hit itself and the type-matched
    /// anti-hit damage back to the caster. Returns HIT_RET_MISS, HIT_RET_IMMUNE, HIT_RET_CRITICAL
    /// or HIT_RET_NULL for a normal hit.
    /// </summary>
    private static HitRet CalculateDamage(GameBattleEntity kCaster, GameBattleEntity kTarget, uint uiSpellID, byte uiSpellEffectIdx, ref int iDamage, ref int iCure, ref int iAbsorb)
    {
        HitRet eHitRet = HitRet.HIT_RET_NULL;

        // Effect indices of 3 and above are rejected before Effects is indexed.
        if (kCaster == null || kTarget == null || uiSpellID == 0 || uiSpellEffectIdx >= 3)
        {
            return eHitRet;
        }

        SpellStruct3 kSpellInfo = ViSealedDB<SpellStruct3>.GetData(uiSpellID);
        if (kSpellInfo == null)
        {
            return eHitRet;
        }

        // A miss shows the miss number and returns before any HP change, so a missed effect deals
        // no damage and triggers no life steal or reflection.
        bool bHit = IsHit(kCaster, kTarget);
        if (!bHit) //send hit info to client for display
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_MISS, 0);
            return HitRet.HIT_RET_MISS;
        }

        if ( kTarget.HaveInvincibleBuff())
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_IMMUNITY, 0);
            return HitRet.HIT_RET_IMMUNE;
        }

        //Calculation
        SpellStruct3.DamageEffect kEffect = kSpellInfo.Effects[uiSpellEffectIdx];

        int iLevel = 1;
        if (kCaster == null || uiSpellID == 0)
        {
            return eHitRet;
        }

        LocalPlayerControler.Instance.GetServantSkillLevel(kCaster, (int)uiSpellID, ref iLevel);

        // AtkType 0 selects the physical formula and 1 the magical one; any other value leaves
        // iAttack at 0.
        int iAtkType = AtkType(kCaster);

        int iAttack = 0;
        if (iAtkType == 0)
        {
            iAttack = GetPhyValue(kCaster, kTarget, kEffect, iLevel);
        }
        else if (iAtkType == 1)
        {
            iAttack = GetMagicValue(kCaster, kTarget, kEffect, iLevel);
        }


        // Caster's total damage bonus minus target's total damage reduction, added flat only when
        // positive. Example: iAttack 400, add 50, reduce 20 gives 430; if reduce were 60 the
        // difference is -10 and iAttack stays 400 instead of dropping.
        float fTotalDamageAdd = BattlePropertyHelper.GetValue(PropertyIndex.TotalDamageAdd, kCaster.GetProprty(), kCaster.GetBaseProprty()) - BattlePropertyHelper.GetValue(PropertyIndex.TotalDamageReduce, kTarget.GetProprty(), kTarget.GetBaseProprty());
        iAttack = (fTotalDamageAdd > 0) ? (int)(iAttack + fTotalDamageAdd) : iAttack;

        bool bCriticalAttack = IsCriticalAttack(kCaster, kTarget);
        if (bCriticalAttack)
        {
            // Critical multiplier is 2 plus the caster's critical damage rate minus the target's
            // critical reduction. Example: 1000 with rates 0.5 and 0.2 gives 1000 * 2.3 = 2300.
            iAttack = (int)(iAttack
                * (2.0 + BattlePropertyHelper.GetValue(PropertyIndex.CriticalDamageRate, kCaster.GetProprty(), kCaster.GetBaseProprty())
                    - BattlePropertyHelper.GetValue(PropertyIndex.CritalReduceScale, kTarget.GetProprty(), kTarget.GetBaseProprty())));
            eHitRet = HitRet.HIT_RET_CRITICAL;
        }

        // Life steal is taken from the post-critical attack but before hold-down scaling, and
        // heals the caster right away. Example: 2300 with HPStealRate 0.1 gives 230.
        iAbsorb = (int)(iAttack * BattlePropertyHelper.GetValue(PropertyIndex.HPStealRate, kCaster.GetProprty(), kCaster.GetBaseProprty()));

        if (0 < iAbsorb)
        {
            DamageDisplayType eTyp = DamageDisplayType.DAMAGE_DISPLAY_CURE;
            DamageDisplayHelper.DamageDisplay(kCaster.ID, kCaster.GetFaction(), eTyp, iAbsorb);
            kCaster.ModHP(iAbsorb, HitRet.HIT_RET_NULL);
        }

        // iDamage is the positive damage amount; it is negated when passed to HitEntity because
        // ModHP takes a signed change.
        iDamage = iAttack;

        // BattleHoldDown returns a float; the cast truncates, so 1000 scaled by 0.85 becomes 850
        // and 999 by 0.85 becomes 849.
        iDamage = (int)BattleHoldDown(kCaster, kTarget, iDamage);

        HitEntity(kCaster, kTarget, -iDamage, eHitRet, kSpellInfo, iAtkType);

        if (iAtkType == 0)
        {
            // The target's anti-hit scale is applied to the damage dealt, truncated to int, and dealt
            // back to the caster on every landed hit whose attack type matches.
            int iPhysicAttSaveAdjValue = (int)(iDamage * BattlePropertyHelper.GetValue(PropertyIndex.PhysicAntiHitScale, kTarget.GetProprty(), kTarget.GetBaseProprty()));
            if (iPhysicAttSaveAdjValue > 0)
            {
                DamageDisplayType eTyp = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;
                DamageDisplayHelper.DamageDisplay(kCaster.ID, kCaster.GetFaction(), eTyp, -iPhysicAttSaveAdjValue);
                kCaster.ModHP(-iPhysicAttSaveAdjValue, HitRet.HIT_RET_NULL);
            }
        }
        else if (iAtkType == 1)
        {
            // Magic counterpart of the physical anti-hit branch above, reading MagicAntiHitScale
            // instead.
            int iAtkMagicAttSaveAdjValue = (int)(iDamage * BattlePropertyHelper.GetValue(PropertyIndex.MagicAntiHitScale, kTarget.GetProprty(), kTarget.GetBaseProprty()));
            if (iAtkMagicAttSaveAdjValue > 0)
            {
                DamageDisplayType eTyp = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;
                DamageDisplayHelper.DamageDisplay(kCaster.ID, kCaster.GetFaction(), eTyp, -iAtkMagicAttSaveAdjValue);
                kCaster.ModHP(-iAtkMagicAttSaveAdjValue, HitRet.HIT_RET_NULL);
            }
        }


        return eHitRet;
    }

    /// <summary>
    /// Scales damage by the formation's HoldDownPercent, which only ever lowers one side's damage.
    /// Below 1 it reduces damage from PLAYER casters: 0.8 turns 1000 into 800. Above 1 it divides
    /// damage from ENEMY casters: 1.25 turns 1000 into 800. At exactly 1, or for other factions,
    /// damage is unchanged.
    /// </summary>
    private static float BattleHoldDown(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamage)
    {
        float Damage = iDamage;
        float holdDown = BattleFormationManager.Instance.HoldDownPercent;
        if (1 > holdDown)
        {
            if (Faction.PLAYER == kCaster.Info._eFaction)
            { Damage = iDamage * holdDown; }
        }
        else if (1 < holdDown)
        {
            if (Faction.ENEMY == kCaster.Info._eFaction)
            { Damage = iDamage * (1 / holdDown); }
        }
        return Damage;
    }


    /// <summary>
    /// Example: caster CriticalRate 0.1 and target CriticalDefenseRate 0.05 give 0.02 + 0.1 - 0.05
    /// = 0.07, a 7% chance. The rate is passed to ViRandom.Value without clamping.
    /// </summary>
    private static bool IsCriticalAttack(GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        float fCritical = BattlePropertyHelper.GetValue(PropertyIndex.CriticalRate, kCaster.GetProprty(), kCaster.GetBaseProprty());

        // check target's critical defense
        float fCritDef = BattlePropertyHelper.GetValue(PropertyIndex.CriticalDefenseRate, kTarget.GetProprty(), kTarget.GetBaseProprty());

        // base rate + attack's critical rate - target's critical defense
        float rate = 0.02f + fCritical - fCritDef;
        
        // random test
        if (ViRandom.Value(rate)) return true;

        return false;
    }

    /// <summary>
    /// Healing critical chance: caster CriticalRate plus CriticalRangeAdj * Critical / (Critical +
    /// CriticalBase + target level * CriticalLevelAdj). Example: Critical 100, base 100, level 10,
    /// level adj 10 and range adj 0.5 give 0.5 * 100 / 300, about 0.167, added to CriticalRate.
    /// </summary>
    private static bool IsCriticalCure(GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        float fCriticalRatebase = (float)ConstValue.CriticalBase;
        float fCriticalCoff_Level = (float)ConstValue.CriticalLevelAdj;
        float fCriticalCoff_Attack = (float)ConstValue.CriticalRangeAdj;
        float fDefenseCriticalRateBase = (float)ConstValue.CriticalDefenseBase;
        float fDefenseCriticalCoff_Level = (float)ConstValue.CriticalDefenseLevelAdj;
        float fDefenseCriticalCoff_Attack = (float)ConstValue.CriticalDefenseRangeAdj;

        float fCritical = BattlePropertyHelper.GetValue(PropertyIndex.Critical, kCaster.GetProprty(), kCaster.GetBaseProprty());
        float _Critical = kTarget.Level;
        float fCriticalRate = BattlePropertyHelper.GetValue(PropertyIndex.CriticalRate, kCaster.GetProprty(), kCaster.GetBaseProprty()) + (fCriticalCoff_Attack * fCritical) / (fCritical + fCriticalRatebase + _Critical * fCriticalCoff_Level);

        float rateCrit = fCriticalRate;
        if (ViRandom.Value(rateCrit))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Example: caster HitRate 0.05 and target HitDefenseRate 0.1 give 0.9 + 0.05 - 0.1 = 0.85, an
    /// 85% chance to hit.
    /// </summary>
    private static bool IsHit(GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        float fHitRate = BattlePropertyHelper.GetValue(PropertyIndex.HitRate, kCaster.GetProprty(), kCaster.GetBaseProprty());
        float fBeHittedRate = BattlePropertyHelper.GetValue(PropertyIndex.HitDefenseRate, kTarget.GetProprty(), kTarget.GetBaseProprty());

        //base rate bonus - target's evade
        float hitRate = 0.9f + fHitRate - fBeHittedRate;

        if (ViRandom.Value(hitRate)) return true;
        return false;
    }

    /// <summary>
    /// Buff damage variant: iDamageFloatAdj is already signed (negative for damage). Unlike the
    /// spell variant it skips absorption, reflection and ship energy, and a dead NPC is queued in
    /// DelayDeleteEntities rather than removed immediately.
    /// </summary>
    public static void HitEntity(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamageFloatAdj, HitRet eHitType, BuffStruct3 kBuffInfo)
    {
        DamageDisplayType eTyp = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eTyp = DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL;
        }

        DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eTyp, iDamageFloatAdj);
        // DeadType is set before ModHP so that a killing hit records the buff's death type.
        kTarget.DeadType = kBuffInfo.DeathType;
        kTarget.ModHP(iDamageFloatAdj, eHitType);

        if (kTarget.IsDead && kTarget.IsNPC)
        {
            GameEntityManager.DelayDeleteEntities.Add(kTarget.ID);
        }
    }

    /// <summary>
    /// Applies one landed spell hit: iDamage arrives negative. The target's absorb shield takes its
    /// share first, then reflection and the ice effect react on the caster, then HP changes, ship
    /// energy is updated and death is handled. Steps that read the target's HP before ModHP see its
    /// pre-hit value.
    /// </summary>
    private static void HitEntity(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamage, HitRet eHitType, SpellStruct3 kSpellInfo, int atkType)
    {
        DamageDisplayType eTyp = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eTyp = DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL;
        }

        bool prevIsBoss = kTarget.IsBoss;

        int iAbsorb = 0;
        // AbsorbHP receives the signed damage and the attack type; its return value decides below
        // whether the absorb number or the damage number is shown.
        iAbsorb = kTarget.AbsorbHP(iDamage, atkType);

        // Reflection deals the target's fixed BounceAttackValue to the caster, independent of how
        // much damage this hit did.
        if (kTarget.BeBounceState())  //attack's back
        {
            DamageDisplayType damageDisplayType = DamageDisplayType.DAMAGE_DISPLAY_NORMAL;
            DamageDisplayHelper.DamageDisplay(kCaster.ID, kCaster.GetFaction(), damageDisplayType, kTarget.BounceAttackValue);
            kCaster.ModHP(-kTarget.BounceAttackValue, HitRet.HIT_RET_NULL);
        }

        if (kTarget.BeIceProState() ) //add ice effect
        {
            bool neededAddIceEffect = true;
            // Scans the caster's buffs for id 1018023 with at least one instance; when present the
            // ice effect is not applied again.
            foreach (uint skillIdx in kCaster.Buffs.Keys)  //add only when did not add ice effect buff
            {
                if (skillIdx == 1018023)
                {
                    if (kCaster.Buffs[skillIdx].Count > 0)
                    {
                        neededAddIceEffect = false;
                        break;
                    }
                }
            }
            if (neededAddIceEffect )
            {
                // Roles are swapped here: the hit target is passed as the buff's caster and the
                // attacker as the entity that receives it.
                AddDefEffectToCharacter(1018023, kTarget, kCaster, "B_jiansu", 5.0f);
            }
        }

        int iRealAbsorb = iAbsorb;
        // When any damage was absorbed only the absorb amount is shown, and the progress counting
        // below is skipped.
        if (0 < iRealAbsorb)
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), DamageDisplayType.DAMAGE_DISPLAY_ABSORB, iRealAbsorb);
        }
        else
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eTyp, iDamage);
            
            if (GameWorld.Instance.IsFactionCopySpace() && AllWndInstance.Instance.UIUnionCopyWndInstance.GetFactionFightSpaceType== FactionFightSpaceType.FACTION_COPY_DAMAGE_SPACE)//公会占领时没有处理伤害显示
            {
                if (kTarget.Info._eType == GameEntityEype.NPC && kTarget.Info._eFaction == Faction.ENEMY)
                {
                    MonsterBasic monster = ViSealedDB<MonsterBasic>.GetData(kTarget.Info._TemplateID);
                    if (monster.MonsterType == 2 || monster.MonsterType == 3)
                    {
                        // Progress counts at most the HP the monster has left, read before ModHP.
                        // Example: HP 300 and iDamage -500 add 300; HP 800 and iDamage -500 add
                        // 500.
                        if (kTarget.HP < Math.Abs(iDamage))
                        {
                            AllWndInstance.Instance.UIUnionCopyWndInstance.theFactionSpaceCompletedValue += Math.Abs(kTarget.HP);
                        }
                        else
                        {
                            AllWndInstance.Instance.UIUnionCopyWndInstance.theFactionSpaceCompletedValue += Math.Abs(iDamage);
                        }

                        //打怪也会出现完成度
                        if (AllWndInstance.Instance.UIUnionCopyFightWndInstance.IsOpen())
                        {
                            AllWndInstance.Instance.UIUnionCopyFightWndInstance.Comp.DamageShowInDamageCaculate();
                        }
                    }
                }
            }
        }
            // ModHP runs whether or not the shield absorbed part of the hit; the full signed
            // iDamage is passed.
            kTarget.DeadType = kSpellInfo.DeathType;
            kTarget.ModHP(iDamage, eHitType);
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            kTarget.DeadType = 1;   //crit hit no bloopy hit
        }

        //server控制怒气。提示信息.
        if (cCharacterManager.m_s_pManualSkillShip != null && !GameSkillSelect.m_s_bIsExceShipSkill)
        {
            if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(kSpellInfo.ID))
            {
                //如果是出战飞船技能！！！
                cCharacterManager.m_s_pManualSkillShip.ClearAnger();
                cCharacterManager.m_s_pManualSkillShip.ClearSKillPerson();
            }
            else if (kCaster.GetFaction() == Faction.PLAYER_FRIEND ||
                     kCaster.GetFaction() == Faction.PLAYER )          // 只有主角才能改变手动技能能量值
            {
                if (cCharacterManager.m_s_pManualSkillShip.SkillIsFired((uint)kSpellInfo.ID, false))
                {
                    cCharacterManager.m_s_pManualSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_AttackAdd, kSpellInfo.ID);
                    cCharacterManager.m_s_pManualSkillShip.RemoveSkillPerson((uint)kSpellInfo.ID);
                }
            }
            else if (kCaster.GetFaction() == Faction.ENEMY)
            {
                cCharacterManager.m_s_pManualSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_BruseAdd, 0);
            }
        }
        
        // Same rules for the player ship, keyed on PLAYER_ENEMY casters instead of the player's
        // own factions; the whole block is skipped while a ship skill is executing.
        if (cCharacterManager.m_s_pPlayerSkillShip != null && !GameSkillSelect.m_s_bIsExceShipSkill)
        {
            if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(kSpellInfo.ID))
            {
                //如果是出战飞船技能！！！
                cCharacterManager.m_s_pPlayerSkillShip.ClearAnger();
                cCharacterManager.m_s_pPlayerSkillShip.ClearSKillPerson();
            }
            else if (kCaster.GetFaction() == Faction.PLAYER_ENEMY)
            {
                if (cCharacterManager.m_s_pPlayerSkillShip.SkillIsFired((uint)kSpellInfo.ID, false))
                {
                    // This branch checks SkillIsFired on the player ship and adds energy to the
                    // player ship.
                    cCharacterManager.m_s_pPlayerSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_AttackAdd, kSpellInfo.ID);
                    cCharacterManager.m_s_pPlayerSkillShip.RemoveSkillPerson((uint)kSpellInfo.ID);
                }
            }
            else if (kCaster.GetFaction() == Faction.ENEMY)
            {
                cCharacterManager.m_s_pPlayerSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_BruseAdd, 0);
            }
        }
        // For a dead target the change type stays None for ENEMY-faction targets and for NPCs;
        // only a non-enemy, non-NPC target reports ServantKilled. OnCharacterChange is called in
        // both cases.
        if (kTarget.IsDead)
        {
            UIHeroChange.ChangeType eChangeType = UIHeroChange.ChangeType.None;
            Faction eFright = kTarget.GetFaction();
            if (eFright == Faction.ENEMY)
            {
            }
            else
            {
                if (!kTarget.IsNPC)
                {
                    eChangeType = UIHeroChange.ChangeType.ServantKilled;
                }
            }
            AllWndInstance.Instance.BattleWndInstance.OnCharacterChange(eChangeType, kTarget.TemplateID, kCaster.TemplateID);
        }

        // A killed NPC runs the manual-ship energy rules a second time for the same hit before
        // being removed from GameEntityManager.
        if ( kTarget.IsDead && kTarget.IsNPC )
        {
            //server控制怒气。提示信息.
            if (cCharacterManager.m_s_pManualSkillShip != null && !GameSkillSelect.m_s_bIsExceShipSkill)
            {
                if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(kSpellInfo.ID))
                {
                    //如果是出战飞船技能！！！
                    cCharacterManager.m_s_pManualSkillShip.ClearAnger();
                    cCharacterManager.m_s_pManualSkillShip.ClearSKillPerson();
                }
                else if (kCaster.GetFaction() == Faction.PLAYER_FRIEND|| 
                         kCaster.GetFaction() == Faction.PLAYER)          // 只有主角才能改变手动技能能量值
                {
                    if (cCharacterManager.m_s_pManualSkillShip.SkillIsFired((uint)kSpellInfo.ID, false))
                    {
                        cCharacterManager.m_s_pManualSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_AttackAdd, kSpellInfo.ID);
                        cCharacterManager.m_s_pManualSkillShip.RemoveSkillPerson((uint)kSpellInfo.ID);
                    }
                }
            }
            
            GameEntityManager.Remove(kTarget.ID);
        }
    }


    /// <summary>
    /// Plays a one-shot effect bound to the caster's character root, then tries to add buffID
    /// through CheckAddBuff. Both steps are skipped when the effect object or the caster's
    /// character cannot be found. DeleyTime is passed to PlayEffectOnce.
    /// </summary>
    private static void AddDefEffectToCharacter(int buffID, GameBattleEntity kTarget, GameBattleEntity kCaster, string EffectName, float DeleyTime)
    {

        EffectInstanceController controller = DynamicEffectManager.Instance.GetObject(EffectName, ResType.T_SkillEffect);

        iCharacterControllerBaseInterface pchar = cCharacterManager.Instance.GetCharacterInAllGroup(kCaster.ID);

        if (controller != null && pchar != null)
        {
            controller.gameObject.SetActive(true);
            controller.transform.position = pchar.mWorldPosition;
            controller.transform.localEulerAngles = Vector3.zero;
            controller.SetBindObjPos(pchar.Root);
            controller.PlayEffectOnce(DeleyTime);

            BuffStruct3 buff = ViSealedDB<BuffStruct3>.Data(buffID); 
            // Argument order puts kTarget in CheckAddBuff's caster slot and kCaster in its target
            // slot, and the buff's EffectType is passed as the level.
            CheckAddBuff((uint)buffID, buff.EffectType, kTarget, kCaster);
        }
    }

    /// <summary>
    /// Returns true for dec_all effects or cures; every other effect must win a break roll.
    /// Invincibility blocks only opposing-faction effects, so allies can
    /// still heal an invincible target.
    /// </summary>
    private static bool CanEffectDamage(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel)
    {
        // The invincibility check comes first, so it overrides dec_all and cures for opposing
        // casters.
        if (kTarget.HaveInvincibleBuff() && kCaster.GetFaction() != kTarget.GetFaction())
        {
            return false;
        }

        if (kEffect.Decision == (int)DamageDecision.dec_all || kEffect.DmgEffect == (int)FightEffectType.spell_cure)
        {
            return true;
        }

        if (!CheckBreak(kCaster, kTarget, kEffect))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Decides whether an effect breaks the target's current cast: never against invincible
    /// targets, targets with broken defence, or effects marked snap_no; otherwise a break roll
    /// decides.
    /// </summary>
    private static bool CanInterrupt(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel)
    {
        if (kTarget.HaveInvincibleBuff())
        {
            return false;
        }

        if (kTarget.IsDefenceBreak())
        {
            return false;
        }

        if (kEffect.Interrupt == (int)DamageIntSnap.snap_no)
        {
            return false;
        }

        // This roll is separate from the ones in CanEffectDamage and CanKnockBack, so the same
        // effect can interrupt without damaging or knock back without interrupting.
        if (!CheckBreak(kCaster, kTarget, kEffect))
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Same gates as CanInterrupt except the effect must have a non-empty knock, checked with
    /// IsKnockEmpty, instead of an interrupt flag.
    /// </summary>
    private static bool CanKnockBack(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel)
    {
        if (kTarget.HaveInvincibleBuff())
        {
            return false;
        }

        if (kTarget.IsDefenceBreak())
        {
            return false;
        }

        if (kEffect.IsKnockEmpty())
        {
            return false;
        }

        if (!CheckBreak(kCaster, kTarget, kEffect))
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Break chance in percent: DefaultBreak plus caster Break plus effect Break minus target
    /// BreakDefense. Example: 50 + 30 - 40 = 40 gives ViRandom.Value(0.40). Both property values
    /// are truncated to int before the sum.
    /// </summary>
    private static bool CheckBreak(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect)
    {
        int iCasterBreak = (int)BattlePropertyHelper.GetValue(PropertyIndex.Break, kCaster.GetProprty(), kCaster.GetBaseProprty()) + kEffect.Break;
        int iTargetBreakDefend = (int)BattlePropertyHelper.GetValue(PropertyIndex.BreakDefense, kTarget.GetProprty(), kTarget.GetBaseProprty());
        int iCombat = (ConstValue.DefaultBreak.Value + iCasterBreak - iTargetBreakDefend);
        return ViRandom.Value(iCombat * 0.01f);
    }
#endregion
#region hit for skill

    /// <summary>
    /// Tries to apply a buff and returns the new buff's id, or 0 when refused, blocked by its cover
    /// rule, fully resisted or not started. Replace and KeyClear remove existing buffs before the
    /// new one is tried, so those removals stay in place even if a later step returns 0.
    /// </summary>
    public static int CheckAddBuff( uint uiBuffID, int iLevel, GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        BuffStruct3 kBuffStruct = ViSealedDB<BuffStruct3>.GetData(uiBuffID);
        if (kBuffStruct == null || kCaster == null || kTarget == null)
        {
            return 0;
        }

        if (Buff3.IsAddBuff(kBuffStruct) == false)
        {
            // Non-add buffs with a positive Break value are refused when the target's rigidity is
            // higher. Example: Break 3 against rigidity 5 is refused; Break 0 skips this check.
            if (kBuffStruct.Break > 0 && kBuffStruct.Break < kTarget.GetRigidity())
            {
                return 0;
            }
        }
        
        if (kTarget.CanAddBuff(kBuffStruct) == false)
        {
            return 0;
        }

        // Hold refuses the buff while the target has the group; Replace covers existing buffs
        // first; Overlay returns 0 when Overlay reports true, which ends this call without
        // creating a new instance; KeyClear clears character-control buffs; None adds with no
        // extra step.
        if (kBuffStruct.Cover == (int)BuffCover.Hold)
        {
            if (kTarget.HasGroup(kBuffStruct.Cover))
            {
                return 0;
            }
        }
        else if (kBuffStruct.Cover == (int)BuffCover.None)
        {
           
        }
        else if (kBuffStruct.Cover == (int)BuffCover.Replace)
        {
            kTarget.Cover(kBuffStruct);
        }
        else if (kBuffStruct.Cover == (int)BuffCover.Overlay)
        {
            if (kTarget.Overlay(kBuffStruct))
            {
                return 0;
            }
        }
        else if (kBuffStruct.Cover == (int)BuffCover.KeyClear)
        {
            kTarget.ClearBuff((int)BuffEffect.ControlCharacter);
        }

        Buff3 kBuff = BuffCreator.Create(kBuffStruct.EffectType);
        if (null != kBuff)
        {
            float fdebuff = 0;

            // fdebuff is the caster's state bonus minus the target's resistance for silence, stun
            // or slow; for any other effect type it stays 0.
            switch (kBuffStruct.EffectType)
            {
                case (int)EffectType.controller_silent:
                    fdebuff = BattlePropertyHelper.GetValue(PropertyIndex.SilentStateAdd, kCaster.GetProprty(), kCaster.GetBaseProprty()) - 
                        BattlePropertyHelper.GetValue(PropertyIndex.SilentStateReduce, kTarget.GetProprty(), kTarget.GetBaseProprty());
                    break;
                case (int)EffectType.controller_stun:
                    fdebuff = BattlePropertyHelper.GetValue(PropertyIndex.StunStateAdd, kCaster.GetProprty(), kCaster.GetBaseProprty()) -
                        BattlePropertyHelper.GetValue(PropertyIndex.StunStateReduce, kTarget.GetProprty(), kTarget.GetBaseProprty());
                    break;
                case (int)EffectType.controller_slow:
                    fdebuff = BattlePropertyHelper.GetValue(PropertyIndex.PropertyStateAdd, kCaster.GetProprty(), kCaster.GetBaseProprty()) -
                        BattlePropertyHelper.GetValue(PropertyIndex.PropertyStateReduce, kTarget.GetProprty(), kTarget.GetBaseProprty());
                    break;
                default:
                    break;
            }

            //异常状态减小 -100% 免疫
            if (fdebuff <= -1)
            {
                return 0;
            }
            // Duration is LifeTime scaled by fdebuff. Example: LifeTime 10 with fdebuff 0.3 gives
            // 3; fdebuff -1 or lower was already refused above.
            float fTime = kBuffStruct.LifeTime * fdebuff;

            if (kBuff.Start(kBuffStruct, iLevel, kCaster, kTarget, fTime))
            {
                iCharacterControllerBaseInterface kCharacter = GameWorld.Instance.GetCharacter(kTarget.ID);
                // The id is returned only when the target has a character in GameWorld; a started
                // buff on a character-less entity still returns 0.
                if (kCharacter != null)
                {   
                    return kBuff.GetID();
                }
            }
        }
        return 0;
    }
#endregion
#region damage for buff
    /// <summary>
    /// Damage for a damage-over-time or triggered buff. AttackValue here subtracts the target's
    /// defence. Example: attack 500 with DmgAddValue 10000, DmgAddVA 0, DmgValue 20 and DmgVA 5 at
    /// level 2 gives 500 * 1.0 + 20 + 10 = 530 before critical and the random float.
    /// </summary>
    public static HitRet CalculateBuffDamage(GameBattleEntity kCaster, GameBattleEntity kTarget, BuffStruct3 kBuffInfo, int iLevel, ref int iDamage)
    {   
        HitRet eHitRet = HitRet.HIT_RET_NULL;

        if (kTarget.HaveInvincibleBuff())
        {
            eHitRet = HitRet.HIT_RET_IMMUNE;
            return eHitRet;
        }
        
        float fAttack = AttackValue(kCaster, kTarget);
        double fHurt = fAttack * ((kBuffInfo.DmgAddValue + kBuffInfo.DmgAddVA * iLevel) / 10000.0) + kBuffInfo.DmgValue + iLevel * kBuffInfo.DmgVA;
        bool bCriticalAttack = IsCriticalAttack(kCaster, kTarget);
        double finalres = fHurt;
        if (bCriticalAttack)
        {
            finalres *= (2.0 + BattlePropertyHelper.GetValue(PropertyIndex.CriticalDamageRate, kCaster.GetProprty(), kCaster.GetBaseProprty())
                 - BattlePropertyHelper.GetValue(PropertyIndex.CritalReduceScale, kTarget.GetProprty(), kTarget.GetBaseProprty()));
            eHitRet = HitRet.HIT_RET_CRITICAL;
        }

        double fDamgeFloat = DamageFloatAdj(finalres);
        // Negative results are clamped to 0 before truncation, so a buff hit never heals;
        // HitEntity then receives the negated amount.
        iDamage = (int)Math.Max(0.0, fDamgeFloat);
        
        HitEntity(kCaster, kTarget, -iDamage, eHitRet, kBuffInfo);
        return eHitRet;
    }
#endregion
#region cure for skill
    /// <summary>
    /// Spell heal: AttackValue without a target, so no defence is subtracted; the percentage part
    /// is truncated to int before the rate is applied. The rate multiplies only when above 0, so
    /// combined heal scales at or below -1 leave the base heal unscaled; then the flat
    /// CureHPAddValue and the healing critical apply.
    /// </summary>
    private static void CalculateSpellCure(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int iLevel, SpellStruct3 kSpellInfo)
    {
        HitRet eHitRet = HitRet.HIT_RET_NULL;
        int fAttack = AttackValue(kCaster, null);
        double fCure = (int)(fAttack * (kEffect.DmgAddValue / 10000.0f + kEffect.DmgAddVA / 10000.0f * iLevel) + kEffect.DmgValue + kEffect.DmgVA * iLevel);

        double rate = 1;
        rate += BattlePropertyHelper.GetValue(PropertyIndex.CureHPAddScale, kCaster.GetProprty(), kCaster.GetBaseProprty()) + BattlePropertyHelper.GetValue(PropertyIndex.BeCureHPAddScale, kTarget.GetProprty(), kTarget.GetBaseProprty());
        if (0 < rate)
        {
            fCure *= rate;
        }

        fCure += BattlePropertyHelper.GetValue(PropertyIndex.CureHPAddValue, kCaster.GetProprty(), kCaster.GetBaseProprty());
        if (IsCriticalCure(kCaster, kTarget))
        {
            eHitRet = HitRet.HIT_RET_CRITICAL;
            // Healing crits use 2 plus the caster's CriticalDamageRate, with no target-side
            // reduction as in damage crits.
            fCure *= (2.0 + BattlePropertyHelper.GetValue(PropertyIndex.CriticalDamageRate, kCaster.GetProprty(), kCaster.GetBaseProprty()));
        }
        CureEntity(kCaster, kTarget, (int)fCure, eHitRet);
    }

    /// <summary>
    /// Caster's attack of its own attack type, minus the target's matching defence when a target is
    /// given, clamped at 0. Example: magic attack 300 against magic defence 350 returns 0.
    /// </summary>
    public static int AttackValue(GameBattleEntity kCaster, GameBattleEntity kTarget = null)
    {
        int atkType = AtkType(kCaster);

        int AttackValue = 0;
        if (atkType == 0)
        {
            AttackValue = (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyAttack, kCaster.GetProprty(), kCaster.GetBaseProprty());
            if (kTarget != null)
            {
                AttackValue -= (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyDefence, kTarget.GetProprty(), kTarget.GetBaseProprty());
            }
        }
        else
        {
            AttackValue = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, kCaster.GetProprty(), kCaster.GetBaseProprty());
            if (kTarget != null)
            {
                AttackValue -= (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicDefence, kTarget.GetProprty(), kTarget.GetBaseProprty());
            }
        }
        return Math.Max(0, AttackValue);
    }

    /// <summary>
    /// Reads ATKType from the hero table for HERO entities and from the monster table for every
    /// other type; callers treat 0 as physical and 1 as magic.
    /// </summary>
    public static int AtkType(GameBattleEntity kCaster)
    {
        int atkType = 0;

        uint templateId = kCaster.Info._TemplateID;
        if (GameEntityEype.HERO == kCaster.Info._eType)
        {
            HeroStruct hero = ViSealedDB<HeroStruct>.Data(templateId);
            atkType = hero.ATKType;
        }
        else
        {
            MonsterBasic monster = ViSealedDB<MonsterBasic>.Data(templateId);
            atkType = monster.ATKType;
        }
        return atkType;
    }

    /// <summary>
    /// Repeats the AtkType table lookup, then returns the caster's own defence of the matching
    /// type: physical for 0, magic for any other value.
    /// </summary>
    public static int CasterDefence(GameBattleEntity kCaster)
    {
        int atkType = 0;

        uint templateId = kCaster.Info._TemplateID;
        if (GameEntityEype.HERO == kCaster.Info._eType)
        {
            HeroStruct hero = ViSealedDB<HeroStruct>.Data(templateId);
            atkType = hero.ATKType;
        }
        else
        {
            MonsterBasic monster = ViSealedDB<MonsterBasic>.Data(templateId);
            atkType = monster.ATKType;
        }

        int casterDefence = 0;
        if (atkType == 0)
        {
            casterDefence = (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyDefence, kCaster.GetProprty(), kCaster.GetBaseProprty());
        }
        else
        {
            casterDefence = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicDefence, kCaster.GetProprty(), kCaster.GetBaseProprty());
        }
        return casterDefence;
    }
#endregion
#region cure for buff

    /// <summary>
    /// Buff heal scaled from a supplied attack value rather than from AttackValue. Unlike
    /// CalculateSpellCure, the rate multiplies even when zero or negative, and the result gets the
    /// random float before truncation. iCritical is not read.
    /// </summary>
    public static void CalculateBuffCure(GameBattleEntity kCaster, GameBattleEntity kTarget, BuffStruct3 kBuffInfo, int iLevel, int iOutputAttack, int iCritical)
    {
        HitRet eHitRet = HitRet.HIT_RET_NULL;

        double dBaseCure = iOutputAttack;
        // Example: iOutputAttack 400, DmgAddValue 5000, DmgAddVA 0, DmgValue 30 and DmgVA 0 give
        // 400 * 0.5 + 30 = 230 before rates.
        double fCure = dBaseCure * ((kBuffInfo.DmgAddVA * iLevel + kBuffInfo.DmgAddValue) / 10000.0) + kBuffInfo.DmgValue + iLevel * kBuffInfo.DmgVA;
        double rate = 1;
        rate += BattlePropertyHelper.GetValue(PropertyIndex.CureHPAddScale, kCaster.GetProprty(), kCaster.GetBaseProprty()) + BattlePropertyHelper.GetValue(PropertyIndex.BeCureHPAddScale, kTarget.GetProprty(), kTarget.GetBaseProprty());
        fCure *= rate;

        fCure += BattlePropertyHelper.GetValue(PropertyIndex.CureHPAddValue, kCaster.GetProprty(), kCaster.GetBaseProprty());
        double fCureFloat = fCure;

        if (IsCriticalCure(kCaster, kTarget))
        {
            eHitRet = HitRet.HIT_RET_CRITICAL;
            fCureFloat *= (2.0 + BattlePropertyHelper.GetValue(PropertyIndex.CriticalDamageRate, kCaster.GetProprty(), kCaster.GetBaseProprty()));
        }
        double value = DamageFloatAdj(fCureFloat);
        int finalres = (int)value;


        CureEntity(kCaster, kTarget, finalres, eHitRet);
    }

    /// <summary>
    /// Heals exactly iOutputAttack, with no rates, critical roll or random float.
    /// </summary>
    public static void CalculateBuffCure( GameBattleEntity kCaster , GameBattleEntity kTarget , int iOutputAttack )
    {
        HitRet eHitRet = HitRet.HIT_RET_NULL;
        CureEntity(kCaster, kTarget, iOutputAttack, eHitRet);
    }

#endregion

#region public
    /// <summary>
    /// Shared heal applier for all cure paths. A null caster or target makes it do nothing.
    /// </summary>
    private static void CureEntity(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamage, HitRet eHitType)
    {
        if (null == kCaster || null == kTarget)
        {
            return;
        }

        DamageDisplayType eTyp = DamageDisplayType.DAMAGE_DISPLAY_CURE;
        if (eHitType == HitRet.HIT_RET_CRITICAL)
        {
            eTyp = DamageDisplayType.DAMAGE_DISPLAY_CURE_CRITICAL;
        }
        // The floating number is hidden when the target is already at full HP, but ModHP still
        // runs with the full amount.
        if (kTarget.GetHP() != kTarget.GetHPMax())
        {
            DamageDisplayHelper.DamageDisplay(kTarget.ID, kTarget.GetFaction(), eTyp, iDamage);
        }
        kTarget.ModHP(iDamage, eHitType);
    }

    /// <summary>
    /// Physical skill damage: attack minus defence clamped at 0, times the effect's percentage
    /// (values in units of 1/10000) plus flat parts, times a defence factor. Example: 500 - 200 =
    /// 300; 1.2 + 0.05 * 2 = 1.3 at level 2 gives 390; plus 50 + 10 * 2 gives 460; factor 1 + 0.1 -
    /// 0.3 = 0.8 gives 368.
    /// </summary>
    public static int GetPhyValue(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int SkillLevel)
    {
        int AtkOrig = 0;
        float AtkPercent = 0;
        float iDamageReduceScale = 0;

        AtkOrig = (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyAttack, kCaster.GetProprty(), kCaster.GetBaseProprty()) - (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyDefence, kTarget.GetProprty(), kTarget.GetBaseProprty());
        iDamageReduceScale = BattlePropertyHelper.GetValue(PropertyIndex.PhyDamageReduceScale, kTarget.GetProprty(), kTarget.GetBaseProprty());
        AtkPercent = BattlePropertyHelper.GetValue(PropertyIndex.PhyDefenseBrokenRate, kCaster.GetProprty(), kCaster.GetBaseProprty());
        // Extra PVP modifiers apply only when both sides are servants, and they feed the same
        // defence factor.
        if (kCaster.Info.IsServant && kTarget.Info.IsServant)
        {
            iDamageReduceScale += BattlePropertyHelper.GetValue(PropertyIndex.PVPDamageReduceScale, kTarget.GetProprty(), kTarget.GetBaseProprty());
            AtkPercent += BattlePropertyHelper.GetValue(PropertyIndex.PVPDefenseBrokenRate, kCaster.GetProprty(), kCaster.GetBaseProprty());
        }

        int _Level = 1;
        _Level = SkillLevel;
        // Skill levels below 1 are raised to 1, so level-scaled parts never go negative or vanish.
        _Level = (_Level >= 1) ? _Level : 1;

        AtkOrig = Math.Max(AtkOrig, 0);
        float fDefenceX = 1 + AtkPercent - iDamageReduceScale;
        // The defence factor never drops below 0.1, so even a very high reduction scale leaves a
        // tenth of the damage.
        fDefenceX = Math.Max(fDefenceX, 0.1f);
        AtkOrig = (int)(((AtkOrig) * (kEffect.DmgAddValue / 10000.0f + kEffect.DmgAddVA / 10000.0f * _Level) + kEffect.DmgValue + kEffect.DmgVA * _Level) * fDefenceX);



        return AtkOrig;
    }

    

 
    /// <summary>
    /// Magic counterpart of GetPhyValue, with the same formula using magic attack, magic defence
    /// and the magic reduction and broken rates.
    /// </summary>
    public static int GetMagicValue(GameBattleEntity kCaster, GameBattleEntity kTarget, SpellStruct3.DamageEffect kEffect, int SkillLevel)
    {
        int AtkOrig = 0;
        float AtkPercent = 0;
        float iDamageReduceScale = 0;

        AtkOrig = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, kCaster.GetProprty(), kCaster.GetBaseProprty()) - (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicDefence, kTarget.GetProprty(), kTarget.GetBaseProprty());
        iDamageReduceScale = BattlePropertyHelper.GetValue(PropertyIndex.MagicDamageReduceScale, kTarget.GetProprty(), kTarget.GetBaseProprty());
        AtkPercent = BattlePropertyHelper.GetValue(PropertyIndex.MagicDefenseBrokenRate, kCaster.GetProprty(), kCaster.GetBaseProprty());
        if (kCaster.Info.IsServant && kTarget.Info.IsServant)
        {
            iDamageReduceScale += BattlePropertyHelper.GetValue(PropertyIndex.PVPDamageReduceScale, kTarget.GetProprty(), kTarget.GetBaseProprty());
            AtkPercent += BattlePropertyHelper.GetValue(PropertyIndex.PVPDefenseBrokenRate, kCaster.GetProprty(), kCaster.GetBaseProprty());
        }
        int _Level = 1;
        _Level = SkillLevel;
        _Level = (_Level >= 1) ? _Level : 1;

        AtkOrig = Math.Max(AtkOrig, 0);
        float fDefenceX = 1 + AtkPercent - iDamageReduceScale;
        fDefenceX = Math.Max(fDefenceX, 0.1f);
        AtkOrig = (int)(((AtkOrig) * (kEffect.DmgAddValue / 10000.0f + kEffect.DmgAddVA / 10000.0f * _Level) + kEffect.DmgValue + kEffect.DmgVA * _Level) * fDefenceX);

        return AtkOrig;
    }

    /// <summary>
    /// Base value selected by a damage-add type; caster_magic and caster_magic_attack both read
    /// MagicAttack, and none or any unknown type returns 0.
    /// </summary>
    public static int GetSpellEffctBaseValue(GameBattleEntity kCaster, GameBattleEntity kTarget, int iDamagAddType)
    {
        switch (iDamagAddType)
        {
            case (int)SpellEffectDamageAdd.none:
                return 0;
            case (int)SpellEffectDamageAdd.caster_phy_atk:
                return (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyAttack, kCaster.GetProprty(), kCaster.GetBaseProprty());
            case (int)SpellEffectDamageAdd.caster_magic:
                return (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, kCaster.GetProprty(), kCaster.GetBaseProprty());
            case (int)SpellEffectDamageAdd.caster_current_hp:
                return kCaster.GetHP();
            case (int)SpellEffectDamageAdd.caster_magic_attack:
                return (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, kCaster.GetProprty(), kCaster.GetBaseProprty());
            case (int)SpellEffectDamageAdd.target_current_hp:
                return kTarget.GetHP();
            case (int)SpellEffectDamageAdd.target_max_hp:
                return (int)BattlePropertyHelper.GetValue(PropertyIndex.HPMax, kTarget.GetProprty(), kTarget.GetBaseProprty());
            case (int)SpellEffectDamageAdd.target_lost_hp:
                return kTarget.LostHP;
            default:
                break;
        }

        return 0;
    }


    /// <summary>
    /// Multiplies by 1 plus a random offset in ten-thousandths. Example: an offset of 300 gives
    /// 0.03, so 1000 becomes 1030.
    /// </summary>
    private static double DamageFloatAdj(double value)
    {
        //[-ConstValue.DamageAdj, ConstValue.DamageAdj]
        float fFloatValue = ViRandom.Value(-(int)ConstValue.DamageAdj, (int)ConstValue.DamageAdj) * 0.0001f;
        double finalres = value * (1.0f + fFloatValue);

        return finalres;
    }
#endregion
}
