/*
 * Holds the configuration of one skill template: timing, attack distances, targeting filters,
 * weight, cooldown, condition and cost, bound buffs, hit effects and user-defined entries. It also
 * provides static helpers that turn integer codes into the enums declared here and that resolve or
 * check skill targets. TargetFilter turns a filter type into a locked character ID, a self-cast
 * flag or a multi-target flag by querying cCharacterManager and GameWorld.
 * MatchSkillTargetCondition and its Strict variant test whether one candidate satisfies a filter.
 * IsLocalSkill, IsMultiSkill and IsSelfSkill classify filters without touching game state.
 * HitEffectPar carries the knock-up and knock-down values held in the HitEffects array.
 */
using System.Collections.Generic;

public class SkillControllerContextConfigData {
    /// <summary>
    /// Only UNKNOWN has an explicit value, so the remaining members are numbered 1 through 5 in
    /// declaration order; inserting a member in the middle shifts every later value.
    /// </summary>
    public enum SkillExecFailType {
        UNKNOWN = 0,
        NOMATCHTARGET,		//没有找到匹配的目标
        MINSKILLDISTANCEERROR,	//技能最小间距限制
        MAXSKILLDISTANCEERROR,	//技能最大距离限制
        SNEERSTATE,
        INVALIDTARGET,
    }
    /// <summary>
    /// Seeds the instance field DeadActionMode, so every new config starts with mode 1 until it is
    /// overwritten.
    /// </summary>
    public static readonly int DefaultDeadActionMode = 1;
    public static readonly float EnemySkillAliveTimeDefault = 3.0f;
    public static readonly float EnemySkillAliveTimeMaxLimit = 120f;
    public static readonly float BestAttackDistanceFactor = 0.75f;				//实际最佳攻击距离在选定的攻击距离上 增加的系数
    //在实际释放技能的时候需要小心使用
    //但是它确保最佳作战距离与技能最小距离不会冲突——会导致技能无法释放
    public static readonly float MinAttackDistanceLimit = 0.0f;
    public static readonly float DefaultMaxAttackDis = 2.0f;
    /// <summary>
    /// A static readonly initializer runs once, when the type is initialized, so this default reads
    /// SectionCell.SECTIONCELLLENGTHHALFDELTA at that moment and adds 1.0 to it; later changes to
    /// that value do not reach this default.
    /// </summary>
    public static readonly float DefaultBestAttackDis = 1.0f+SectionCell.SECTIONCELLLENGTHHALFDELTA;
    public static readonly float DefaultBestAttackDisMaxLimit = 15.0f;
    public static readonly int DefaultSkillEffectTime_SkillAliveTime = -1;

    /// <summary>
    /// Indices 0 to 2 form a contiguous block bounded by SkillExportType_Max (3), with Null at -1
    /// outside it. A loop from 0 to below Max visits three values and never reaches the
    /// hit-reaction members at 100 and above.
    /// </summary>
    public enum SkillExportTypeIndicator {			//表现类型索引器
        SkillExportType_Null = -1,
        SkillExportType_1 = 0,
        SkillExportType_2 = 1,
        SkillExportType_3 = 2,
        SkillExportType_Max = 3,
        SkillExportType_Hit = 100,
        SkillExportType_IDLE_HIT = 101,
        SkillExportType_HitDown = 102,		//带击倒
    }
    public enum SkillConditionType {
        ConditionType_NoCondition = 0,
        ConditionType_HPPercentLess = 1,
        ConditionType_HPPercentGreater = 2,
    }
    public enum SkillCostType {
        CostType_NoCost = 0,
        CostType_HPAbsValue = 1,
        CostType_HPPercentValue = 2,
    }

    /// <summary>
    /// The implicit members follow NORMAL = 1, so ENEMYHARMSKILL is 2 and the rest run to
    /// ENEMYHETISKILL at 10. These numbers equal the integer codes that SkillTypeTran maps to each
    /// member.
    /// </summary>
    public enum SkillType {
        SKILLTYPE_UNKOWNSKILL = -1,
        SKILLTYPE_BORNSKILL = 0,
        SKILLTYPE_NORMAL = 1,
        SKILLTYPE_ENEMYHARMSKILL,
        SKILLTYPE_FRIENDCURESKILL,
        SKILLTYPE_FRIENDBUFFSKILL,
        SKILLTYPE_ENEMYDEBUFFSKILL,
        SKILLTYPE_FRIENDDISPELSKILL,
        SKILLTYPE_ENEMYDISPELSKILL,
        SKILLTYPE_SCENEHALOSKILL,
        SKILLTYPE_ENEMYEXPLOSION,
        SKILLTYPE_ENEMYHETISKILL,
        SKILLTYPE_SPRINTSKILL = 100,
    }

    /// <summary>
    /// Every member is implicitly numbered 0 through 20 in declaration order, and
    /// TargetFilterTypeTran maps each integer code to the member with the same number. Reordering
    /// members would change the numbers but not the mapping by name.
    /// </summary>
    public enum TargetFilterType {
        FILTERTYPE_NOTARGET,
        FILTERTYPE_ENEMYNEAREST,
        FILTERTYPE_SELF,
        FILTERTYPE_ALLENEMY,			//所有敌人
        FILTERTYPE_ALLFRIEND,			//所有友军

        FILTERTYPE_FRIENDLOSEHPMAXPERCENT,	//损失最多的队友  百分比
        FILTERTYPE_FRIENDLOSEHPMAXVALUE,	//损失最多的队友  绝对值

        FILTERTYPE_ENEMYMAXHPVALUE,		//最高HP敌人
        FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE,

        FILTERTYPE_ENEMYOWNBUFFTYPE,		//拥有buff类型的敌人

        FILTERTYPE_FRIENDOWNBUFFTYPE,		//拥有buff类型的队友
        FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF,	//损失最多的队友 除自己 //百分比
        FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF,	//损失最多的队友  除自己 //绝对值
        FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF,		//拥有buff类型的队友  除自己
        FILTERTYPE_SELFWITHDAMAGED,			//自己损失HP

        FILTERTYPE_ENEMYFURTHEST,		//最远敌人

        FILTERTYPE_ENEMYMINHPVALUE,		//最低HP敌人
        FILTERTYPE_ENEMYRANDOM,			//随机敌人

        FILTERTYPE_All,			//通用

        FILTERTYPE_FRIENDMAXHPVALUE,		//最高hp队友

        FILTERTYPE_NPCNEAREST,			//最近NPC
    }


    /// <summary>
    /// Written only by the constructor and read through SkillTemplateID, so it stays fixed for the
    /// life of the object.
    /// </summary>
    int mSkillTemplateID;	//技能模板ID

    /// <summary>
    /// The empty-string initializer is always replaced by the constructor argument; the value is
    /// exposed read-only through SkillPrimaryControllerName.
    /// </summary>
    string mSkillPrimaryControllerName = string.Empty;
    /// <summary>
    /// Starts at the manager's error template ID, the same sentinel SkillControllerContextManager
    /// exposes for an invalid template.
    /// </summary>
    public int LinkSkill = SkillControllerContextManager.ErrorSkillTemplateID; //链接技能
    public int DeadActionMode = DefaultDeadActionMode;
    public string SkillName = "UnkownName";
    /// <summary>
    /// With the unknown default, IsBornSkill, IsSprintSkill and IsNormalSkill all return false
    /// until a type is assigned, for example through SkillTypeTran.
    /// </summary>
    public SkillType mSkillType = SkillType.SKILLTYPE_UNKOWNSKILL;
    public float mSkillAliveTime = 5.0f;
    public float mSkillChantTime;
    public float mSkillLeadingTime;
    /// <summary>
    /// With the defaults, the distance fields start at a max of 2.0, a best of 1.0 plus the section
    /// half delta, and a minimum of 0.
    /// </summary>
    public float mMaxAttackDis = DefaultMaxAttackDis;	//default 2.0f
    public float mBestAttackDis = DefaultBestAttackDis;
    public float mMinAttackDisLimit = MinAttackDistanceLimit;		//no limit
    public bool AutoMove = true;
    public bool mEnableAntiPushBack = true;
    public bool mSendChantEvent;
    public bool mSendLeadingEvent;
    public bool mLookAtTargetInChant = true;
    public bool mLookAtTargetInSkillExport = true;

    //effect datas info

    public SpellStruct3 BindSkillSpellData = null;

    /// <summary>
    /// Read from outside through the HitOnce property.
    /// </summary>
    public bool mHitOnceFilter;	//是否只有第一个hit才会触发技能
    public bool mManualForceExec;	//是否是按键后强制执行的技能
    /// <summary>
    /// The top filter starts as NOTARGET and the sub filter as nearest enemy. TargetFilter assigns
    /// no target for NOTARGET, because that value has no case there.
    /// </summary>
    public TargetFilterType TopPriorityTarget = TargetFilterType.FILTERTYPE_NOTARGET;
    public TargetFilterType SubPriorityTarget = TargetFilterType.FILTERTYPE_ENEMYNEAREST;
    /// <summary>
    /// Defaults to -1. The static filter methods take the affix as a separate argument, and only
    /// their buff-based cases forward it to GameWorld.
    /// </summary>
    public int TargetFilterAffixValue = -1;

    public int SkillWeight = 100;	//范围[1,100]
    public bool ForceNewTarget = false;
    public float SkillPar_EffectPar1;		//技能效果参数
    public float SkillPar_EffectPar2;
    public float SkillPar_EffectPar3;
    public float SkillPar_DmgTime;
    public float SkillPar_LifeTime;
    /// <summary>
    /// Reference-type arrays with no initializer, so BindBuffs and HitEffects stay null until
    /// assigned; readers must allow for null.
    /// </summary>
    public int[] BindBuffs;		//绑定使用的Buff
    public float CoolDownTime = 0.0f;	//冷却时间
    /// <summary>
    /// Paired with ConditionValue; SkillConditionTypeTran produces this enum from an integer code.
    /// </summary>
    public SkillConditionType ConditionType = SkillConditionType.ConditionType_NoCondition;
    public int ConditionValue = 0;

    /// <summary>
    /// Paired with CostValue; SkillCostTypeTran produces this enum from an integer code.
    /// </summary>
    public SkillCostType CostType = SkillCostType.CostType_NoCost;
    public int CostValue = 0;

    public bool IsSelf;
    public bool IsFriendSkill;
    public HitEffectPar[] HitEffects;

    /// <summary>
    /// Created with the object and only appended to by AddUserCustomDefine. GetUserDefineData hands
    /// out this same instance, not a copy.
    /// </summary>
    List<CustomConfigDataEntry> mUserCustomDefineData = new List<CustomConfigDataEntry>();

    /// <summary>
    /// Sets the two identity fields; every other field keeps the initializer default shown above
    /// it.
    /// </summary>
    public SkillControllerContextConfigData( int skillTemplateID, string skillControllerName ) {
        mSkillTemplateID = skillTemplateID;
        mSkillPrimaryControllerName = skillControllerName;
    }

    public int SkillTemplateID { get { return mSkillTemplateID; } }

    public string SkillPrimaryControllerName { get { return mSkillPrimaryControllerName; } }

    public bool HitOnce { get { return mHitOnceFilter; } }

    public bool ManualForceExec { get { return mManualForceExec; } }

    /// <summary>
    /// The three type checks compare against a single enum value, so at most one of them is true at
    /// a time.
    /// </summary>
    public bool IsBornSkill { get { return mSkillType == SkillType.SKILLTYPE_BORNSKILL; } }

    public bool IsSprintSkill { get { return mSkillType == SkillType.SKILLTYPE_SPRINTSKILL; } }

    public bool IsNormalSkill { get { return mSkillType == SkillType.SKILLTYPE_NORMAL; } }

    /// <summary>
    /// Returns true for NORMAL through ENEMYEXPLOSION. It returns false for BORNSKILL, SPRINTSKILL,
    /// UNKOWNSKILL and ENEMYHETISKILL, even though ENEMYHETISKILL lies inside the same numeric run.
    /// </summary>
    public static bool IsExportTypeSkill( SkillType _type ) {
        switch ( _type ) {
            case SkillType.SKILLTYPE_NORMAL:
            case SkillType.SKILLTYPE_ENEMYHARMSKILL:
            case SkillType.SKILLTYPE_FRIENDCURESKILL:
            case SkillType.SKILLTYPE_FRIENDBUFFSKILL:
            case SkillType.SKILLTYPE_ENEMYDEBUFFSKILL:
            case SkillType.SKILLTYPE_FRIENDDISPELSKILL:
            case SkillType.SKILLTYPE_ENEMYDISPELSKILL:
            case SkillType.SKILLTYPE_SCENEHALOSKILL:
            case SkillType.SKILLTYPE_ENEMYEXPLOSION:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Codes 0, 1 and 2 map to members with the same number. Any other code, such as 5 or -1, falls
    /// back to NoCondition, so a bad code cannot be told apart from 0.
    /// </summary>
    public static SkillConditionType SkillConditionTypeTran( int _typeIndicator ) {
        switch ( _typeIndicator ) {
            case 0: return SkillConditionType.ConditionType_NoCondition;
            case 1: return SkillConditionType.ConditionType_HPPercentLess;
            case 2: return SkillConditionType.ConditionType_HPPercentGreater;
        }
        return SkillConditionType.ConditionType_NoCondition;
    }

    /// <summary>
    /// Same scheme as the condition mapping: 0, 1 and 2 map directly, and every other code becomes
    /// NoCost.
    /// </summary>
    public static SkillCostType SkillCostTypeTran( int _typeIndicator ) {
        switch ( _typeIndicator ) {
            case 0: return SkillCostType.CostType_NoCost;
            case 1: return SkillCostType.CostType_HPAbsValue;
            case 2: return SkillCostType.CostType_HPPercentValue;
        }
        return SkillCostType.CostType_NoCost;
    }

    /// <summary>
    /// Resolves one filter for the context's master into three outputs: a single locked character
    /// ID, a self-cast flag and a multi-target flag. Filters without a case, such as NOTARGET,
    /// leave all three at their reset values.
    /// </summary>
    public static void TargetFilter( AIDecisionRuntimeContext AIContext, TargetFilterType _targetCondition, int _TargetFilterAffix, ref ulong _LockedTarget, ref bool _selfSkill, ref bool _validMultiSkill ) {
        // Resetting first means every early return and every case that finds nothing leaves the
        // error ID with both flags false, so callers can test the outputs without tracking which
        // path ran.
        _LockedTarget = cCharacterManager.ErrorUniqueCharacterID;
        _selfSkill = false;
        _validMultiSkill = false;
        if ( AIContext == null ) {
            return;
        }

        ulong selfId = AIContext.MasterID;
        // Despite the variable name, this is the master character itself; its ManualTarget field
        // supplies the player-chosen target checked below.
        iCharacterControllerBaseInterface characterManualTarget = cCharacterManager.Instance.GetCharacterInAllGroup( selfId );
        if ( characterManualTarget == null ) {
            return;
        }
        // Looked up once before the switch, so the nearest, furthest, random and All filters can
        // prefer a living manual target. It is null when ManualTarget matches no character.
        iCharacterControllerBaseInterface tempTargetCharacter = cCharacterManager.Instance.GetCharacterInAllGroup( characterManualTarget.ManualTarget );
        switch ( _targetCondition ) {
            case TargetFilterType.FILTERTYPE_SELF:
                _selfSkill = true;
                _LockedTarget = selfId;
                break;
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                // The self-cast is only offered while the master's blood is not full; at full HP,
                // the outputs stay at their reset values.
                if ( !GameWorld.Instance.BloodIsFull( selfId ) ) {
                    _selfSkill = true;
                    _LockedTarget = selfId;
                }
                break;
            case TargetFilterType.FILTERTYPE_ALLFRIEND:
                // Unlike ALLENEMY, this case sets the multi flag with no check on game state.
                _validMultiSkill = true;
                break;
            case TargetFilterType.FILTERTYPE_ALLENEMY:
                if ( GameWorld.Instance.EnemyIsAlive( selfId ) ) {
                    _validMultiSkill = true;
                }
                break;

            case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
                // Both checks must pass: an enemy must be alive, and GameWorld must report an
                // enemy matching the buff affix.
                if ( GameWorld.Instance.EnemyIsAlive( selfId ) && GameWorld.Instance.IsEnemyByBuff( selfId, _TargetFilterAffix ) ) {
                    _validMultiSkill = true;
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
                if ( GameWorld.Instance.IsFriendByBuff( selfId, _TargetFilterAffix ) ) {
                    _validMultiSkill = true;
                }
                break;

            case TargetFilterType.FILTERTYPE_ENEMYNEAREST:
                if ( GameWorld.Instance.EnemyIsAlive( selfId ) ) {

                    // A manual target wins only while it exists and is not dead; otherwise the AI
                    // context's nearest enemy is used. When no enemy is alive, this whole block is
                    // skipped and the error ID remains.
                    if ( tempTargetCharacter != null && !tempTargetCharacter.IsDead ) {
                        _LockedTarget = characterManualTarget.ManualTarget;
                    } else {
                        _LockedTarget = AIContext.NearestEnemy;
                    }
                    // The self flag is derived by comparing the result with the master's ID rather
                    // than assumed false.
                    _selfSkill = _LockedTarget == selfId;
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT:
                // These single-target queries run without an alive check, and whatever GameWorld
                // returns is used as is. It may be the master, in which case the self flag is set.
                _LockedTarget = GameWorld.Instance.GetFriendByLostHPPercent( selfId );
                _selfSkill = _LockedTarget == selfId;
                break;
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE:
                _LockedTarget = GameWorld.Instance.GetFriendByLostHP( selfId );
                _selfSkill = _LockedTarget == selfId;
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE:
                _LockedTarget = GameWorld.Instance.GetEnemyByHP( selfId );
                _selfSkill = _LockedTarget == selfId;
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE:
                _LockedTarget = GameWorld.Instance.GetMagicEnemyByMaxDamage( selfId );
                _selfSkill = _LockedTarget == selfId;
                break;
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF:
                // The EXSELF variants convert a result equal to the master into the error ID. The
                // result is then never the master, and the self flag stays false.
                _LockedTarget = GameWorld.Instance.GetFriendByLostHPPercent2( selfId );
                if ( _LockedTarget != cCharacterManager.ErrorUniqueCharacterID ) {
                    _LockedTarget = (_LockedTarget == selfId ) ? cCharacterManager.ErrorUniqueCharacterID : _LockedTarget;
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF:
                _LockedTarget = GameWorld.Instance.GetFriendByLostHP2( selfId );
                if ( _LockedTarget != cCharacterManager.ErrorUniqueCharacterID ) {
                    _LockedTarget = ( _LockedTarget == selfId ) ? cCharacterManager.ErrorUniqueCharacterID : _LockedTarget;
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
                if ( GameWorld.Instance.IsFriendByBuff2( selfId, _TargetFilterAffix ) ) {
                    _validMultiSkill = true;
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYFURTHEST:
                if ( GameWorld.Instance.EnemyIsAlive( selfId ) ) {

                    // Same manual-target preference as the nearest-enemy case, but the fallback
                    // asks GameWorld for the furthest enemy instead of using the context.
                    if ( tempTargetCharacter != null && !tempTargetCharacter.IsDead ) {
                        _LockedTarget = characterManualTarget.ManualTarget;
                    } else {
                        _LockedTarget = GameWorld.Instance.GetFurthestEnemy( selfId );
                    }
                    _selfSkill = _LockedTarget == selfId;
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMINHPVALUE:
                _LockedTarget = GameWorld.Instance.GetEnemyByMinHP( selfId );
                _selfSkill = _LockedTarget == selfId;
                break;
            case TargetFilterType.FILTERTYPE_ENEMYRANDOM:

                // Unlike the nearest and furthest cases, the random case is not gated by
                // EnemyIsAlive; a living manual target is taken directly.
                if ( tempTargetCharacter != null && !tempTargetCharacter.IsDead ) {
                    _LockedTarget = characterManualTarget.ManualTarget;
                } else {
                    iCharacterControllerBaseInterface randomEnemy = null;
                    List<iCharacterController_Damaged_Interface> enemys = cCharacterManager.Instance.DamagedableEnemyList;
                    if ( enemys.Count > 0 ) {
                        while ( true ) {
                            // Range with int arguments excludes the upper bound, so with 3 enemies
                            // factor falls in 0 to 29. Taking factor % 3 gives 0, 1 or 2, each
                            // from ten values, so every index is equally likely. The loop draws
                            // again whenever it picks the master's own ID.
                            int factor = UnityEngine.Random.Range( 0, enemys.Count * 10 );
                            randomEnemy = enemys[factor % enemys.Count];
                            if ( randomEnemy.ID != selfId ) {
                                break;
                            }
                        }
                    }

                    // randomEnemy stays null only when the damageable enemy list is empty, and
                    // then the error ID from the reset remains.
                    if ( randomEnemy != null ) {
                        _LockedTarget = randomEnemy.ID;
                    }
                }

                _selfSkill = _LockedTarget == selfId;
                break;
            case TargetFilterType.FILTERTYPE_All:
                if ( GameWorld.Instance.EnemyIsAlive( selfId ) ) {

                    // FILTERTYPE_All resolves exactly like ENEMYNEAREST: a living manual target
                    // first, then the context's nearest enemy, and only while an enemy is alive.
                    if ( tempTargetCharacter != null && !tempTargetCharacter.IsDead ) {
                        _LockedTarget = characterManualTarget.ManualTarget;
                    } else {
                        _LockedTarget = AIContext.NearestEnemy;
                    }
                    _selfSkill = _LockedTarget == selfId;
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDMAXHPVALUE:
                // This case never sets the self flag, so it stays false even when GameWorld
                // returns the master.
                _LockedTarget = GameWorld.Instance.GetFriendByMaxHP( selfId );
                break;
            case TargetFilterType.FILTERTYPE_NPCNEAREST:
                // Excludes the master in the same way as the EXSELF friend filters, turning a self
                // result into the error ID.
                _LockedTarget = GameWorld.Instance.GetNearestNPC( selfId );
                if ( _LockedTarget != cCharacterManager.ErrorUniqueCharacterID ) {
                    _LockedTarget = (_LockedTarget==selfId) ? cCharacterManager.ErrorUniqueCharacterID : _LockedTarget;
                }
                break;
        }
    }

    /// <summary>
    /// Checks one candidate against a filter, choosing the branch by _isEnemy. In the enemy branch,
    /// the positional filters always pass, while the HP and magic filters need the candidate to be
    /// the highest or lowest and the buff filter needs the buff. Any filter missing from the chosen
    /// branch, including All, ALLFRIEND and NOTARGET, returns false.
    /// </summary>
    public static bool MatchSkillTargetConditionStrict( ulong _masterID, ulong _targetID, TargetFilterType _targetCondition, int _TargetFilterAffix, bool _isEnemy ) {
        if ( _isEnemy ) {
            switch ( _targetCondition ) {
                case TargetFilterType.FILTERTYPE_ENEMYNEAREST:
                case TargetFilterType.FILTERTYPE_ALLENEMY:
                case TargetFilterType.FILTERTYPE_ENEMYFURTHEST:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOM:
                    return true;
                case TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE:
                    return GameWorld.Instance.IsHighestHP( _targetID );
                case TargetFilterType.FILTERTYPE_ENEMYMINHPVALUE:
                    return GameWorld.Instance.IsLowestHP( _targetID );
                case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
                    return GameWorld.Instance.ContainBuff( _targetID, _TargetFilterAffix );
                case TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE:
                    return GameWorld.Instance.IsHighestMagicAttack( _targetID ); ;
            }
        } else {
            switch ( _targetCondition ) {
                case TargetFilterType.FILTERTYPE_NPCNEAREST:
                    return true;
                case TargetFilterType.FILTERTYPE_SELF:
                    return (_targetID == _masterID);
                case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                    // A non-self candidate breaks out of the switch and reaches the final false;
                    // only the master, and only when not at full blood, passes.
                    if ( _targetID == _masterID ) {
                        return !GameWorld.Instance.BloodIsFull( _targetID );
                    }
                    break;
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT:
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE:
                    // Both lost-HP filters accept any candidate that is not at full blood. Unlike
                    // TargetFilter, they do not require the candidate to be the one that lost the
                    // most.
                    return !GameWorld.Instance.BloodIsFull( _targetID );
                case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
                    return GameWorld.Instance.ContainBuff( _targetID, _TargetFilterAffix );
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF:
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF:
                    // The master breaks out to false here; any other candidate passes only when
                    // not at full blood.
                    if ( _targetID != _masterID ) {
                        return !GameWorld.Instance.BloodIsFull( _targetID );
                    }
                    break;
                case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
                        // Same exclusion of the master, followed by a buff check with the affix.
                        if ( _targetID != _masterID ) {
                            return GameWorld.Instance.ContainBuff( _targetID, _TargetFilterAffix );
                        }
                    break;
                case TargetFilterType.FILTERTYPE_FRIENDMAXHPVALUE:
                    return GameWorld.Instance.IsHighestHP( _targetID );
            }
        }
        return false;
    }

    /// <summary>
    /// Differs from the Strict variant only in the enemy branch. There, the max-HP, max-magic and
    /// min-HP filters accept any enemy without asking GameWorld. The friend branch makes the same
    /// checks as Strict.
    /// </summary>
    public static bool MatchSkillTargetCondition( ulong _masterID, ulong _targetID, TargetFilterType _targetCondition, int _TargetFilterAffix, bool _isEnemy ) {
        if ( _isEnemy ) {
            switch ( _targetCondition ) {
                case TargetFilterType.FILTERTYPE_ENEMYNEAREST:
                case TargetFilterType.FILTERTYPE_ALLENEMY:
                case TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE:
                case TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE:
                case TargetFilterType.FILTERTYPE_ENEMYFURTHEST:
                case TargetFilterType.FILTERTYPE_ENEMYMINHPVALUE:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOM:
                    return true;
                case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
                    return GameWorld.Instance.ContainBuff( _targetID, _TargetFilterAffix );
            }
        } else {
            switch ( _targetCondition ) {
                case TargetFilterType.FILTERTYPE_NPCNEAREST:
                    return true;
                case TargetFilterType.FILTERTYPE_SELF:
                    return ( _targetID == _masterID );
                case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                    // A non-self candidate falls through to false, as in the Strict variant.
                    if ( _targetID == _masterID ) {
                        return !GameWorld.Instance.BloodIsFull( _targetID );
                    }
                    break;
                case TargetFilterType.FILTERTYPE_FRIENDMAXHPVALUE:
                    return GameWorld.Instance.IsHighestHP( _targetID );
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT:
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE:
                    return !GameWorld.Instance.BloodIsFull( _targetID );
                case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
                    return GameWorld.Instance.ContainBuff( _targetID, _TargetFilterAffix );
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF:
                case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF:
                    // The master falls through to false; other friends pass only when not at full
                    // blood.
                    if ( _targetID != _masterID ) {
                        return !GameWorld.Instance.BloodIsFull( _targetID );
                    }
                    break;
                case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
                    if ( _targetID != _masterID ) {
                        return GameWorld.Instance.ContainBuff( _targetID, _TargetFilterAffix );
                    }
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the two self filters can succeed: SELF always does, and SELFWITHDAMAGED does when the
    /// host is not at full blood. Every other filter returns false.
    /// </summary>
    public static bool SelfSkillExecIsValid( ulong _HostID, TargetFilterType _targetCondition ) {
        switch ( _targetCondition ) {
            case TargetFilterType.FILTERTYPE_SELF:
                return true;
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                return !GameWorld.Instance.BloodIsFull( _HostID );
        }
        return false;
    }

    //不需要找目标的技能，可以直接发送释放的
    public static bool IsLocalSkill( TargetFilterType _type ) {
        // The seven filters are exactly the five IsMultiSkill filters plus the two IsSelfSkill
        // filters, so every multi or self filter is also local.
        switch ( _type ) {
            case TargetFilterType.FILTERTYPE_SELF:
            case TargetFilterType.FILTERTYPE_ALLENEMY:
            case TargetFilterType.FILTERTYPE_ALLFRIEND:
            case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                return true;
        }
        return false;
    }

    //需要特殊处理的技能类型
    public static bool IsMultiSkill( TargetFilterType _type ) {
        // The same five filters for which TargetFilter can set the multi-target flag.
        switch ( _type ) {
            case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
            case TargetFilterType.FILTERTYPE_ALLENEMY:
            case TargetFilterType.FILTERTYPE_ALLFRIEND:
                return true;
        }
        return false;
    }

    public static bool IsSelfSkill( TargetFilterType _type ) {
        // The same two filters that SelfSkillExecIsValid can accept.
        return ( _type == TargetFilterType.FILTERTYPE_SELF ) || ( _type == TargetFilterType.FILTERTYPE_SELFWITHDAMAGED );
    }

    public static bool IsFriendSkillType( SkillType _type ) {
        // Only the cure, buff and dispel friend types count. The instance field IsFriendSkill is
        // separate and is not set by this method.
        switch( _type ) {
            case SkillType.SKILLTYPE_FRIENDCURESKILL:
            case SkillType.SKILLTYPE_FRIENDBUFFSKILL:
            case SkillType.SKILLTYPE_FRIENDDISPELSKILL:
                return true;
        }

        return false;
    }

    public static SkillType SkillTypeTran( int _typeIndicator ) {
        // Codes 0 to 10 and 100 map to the member with the same numeric value; case order does not
        // matter. Any other code, such as 11, becomes UNKOWNSKILL (-1).
        switch ( _typeIndicator ) {
            case 1: return SkillType.SKILLTYPE_NORMAL;
            case 2: return SkillType.SKILLTYPE_ENEMYHARMSKILL;
            case 3: return SkillType.SKILLTYPE_FRIENDCURESKILL;
            case 4: return SkillType.SKILLTYPE_FRIENDBUFFSKILL;
            case 5: return SkillType.SKILLTYPE_ENEMYDEBUFFSKILL;
            case 6: return SkillType.SKILLTYPE_FRIENDDISPELSKILL;
            case 7: return SkillType.SKILLTYPE_ENEMYDISPELSKILL;
            case 8: return SkillType.SKILLTYPE_SCENEHALOSKILL;
            case 0: return SkillType.SKILLTYPE_BORNSKILL;
            case 100: return SkillType.SKILLTYPE_SPRINTSKILL;
            case 10: return SkillType.SKILLTYPE_ENEMYHETISKILL;
            case 9: return SkillType.SKILLTYPE_ENEMYEXPLOSION;
        }
        return SkillType.SKILLTYPE_UNKOWNSKILL;
    }

    public static TargetFilterType TargetFilterTypeTran( int _typeIndicator ) {
        // Codes 0 to 20 map to the member with the same number. Any other code becomes NOTARGET,
        // the same result as code 0.
        switch ( _typeIndicator ) {
            case 0: return TargetFilterType.FILTERTYPE_NOTARGET;
            case 1: return TargetFilterType.FILTERTYPE_ENEMYNEAREST;
            case 2: return TargetFilterType.FILTERTYPE_SELF;
            case 3: return TargetFilterType.FILTERTYPE_ALLENEMY;
            case 4: return TargetFilterType.FILTERTYPE_ALLFRIEND;
            case 5: return TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT;
            case 6: return TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE;
            case 7: return TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE;
            case 8: return TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE;
            case 9: return TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE;
            case 10: return TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE;
            case 11: return TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF;
            case 12: return TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF;
            case 13: return TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF;
            case 14: return TargetFilterType.FILTERTYPE_SELFWITHDAMAGED;
            case 15: return TargetFilterType.FILTERTYPE_ENEMYFURTHEST;
            case 16: return TargetFilterType.FILTERTYPE_ENEMYMINHPVALUE;
            case 17: return TargetFilterType.FILTERTYPE_ENEMYRANDOM;
            case 18: return TargetFilterType.FILTERTYPE_All;
            case 19: return TargetFilterType.FILTERTYPE_FRIENDMAXHPVALUE;
            case 20: return TargetFilterType.FILTERTYPE_NPCNEAREST;
        }
        return TargetFilterType.FILTERTYPE_NOTARGET;
    }

    public void AddUserCustomDefine( CustomConfigDataEntry _entry ) {
        // A null entry is ignored. Duplicates are not checked, so adding the same entry twice
        // stores it twice.
        if ( _entry == null ) {
            return;
        }

        mUserCustomDefineData.Add( _entry );
    }

    public List<CustomConfigDataEntry> GetUserDefineData() {
        // Returns the live list, so changes a caller makes are seen by this config and by every
        // other caller.
        return mUserCustomDefineData;
    }
}


/// <summary>
/// 击飞，击倒 参数
/// </summary>
public class HitEffectPar {
    /// <summary>
    /// 是否允许击飞
    /// </summary>
    public bool EnableKnockUp;
    /// <summary>
    /// 击飞高度
    /// </summary>
    public float KnockUpHeight;

    /// <summary>
    /// 是否允许击倒 用击退的代码改的
    /// </summary>
    public bool EnableKnockBack;
    /// <summary>
    /// These fields have no initializers, so they read false or 0 until assigned.
    /// </summary>
    public bool IsHeavyHit;
    public float KnockBackDis;
    public float KnockDownTime;
    public float KnockDownLoopTime;
}
