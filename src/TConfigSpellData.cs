/*
 * Defines spell configuration. SpellGroup splits a numeric spell ID into a group and a level using
 * division and remainder. The other classes are data records that SpellStruct2 assembles:
 * condition, cost, target selection, effect, damage, buff and view blocks, most of them created
 * with each instance. SpellStruct2's one query, IsCommonSpell, tests a bit of its view effect
 * mask. Spells reach BuffStruct through the foreign key in SpellBuffStrcut.
 */
using System;

public static class SpellGroup
{
    /// <summary>
    /// Integer division drops the remainder, so every ID with the same quotient belongs to one
    /// group. With a divisor of 100, ID 1205 gives group 12.
    /// </summary>
    public static uint GroupID(uint spellID)
    {
        return spellID / Constant.POWER_OF_10_2;
    }

    /// <summary>
    /// The remainder is always below the divisor, so Level and GroupID together split an ID in two.
    /// With a divisor of 100, 1205 gives level 5, and GroupID(1205) * 100 + 5 restores the ID.
    /// </summary>
    public static uint Level(uint spellID)
    {
        return spellID % Constant.POWER_OF_10_2;
    }
}

public class SpellConditionStruct
{
    private static readonly uint CONDITION_MAX = 3;
    /// <summary>
    /// Sized from CONDITION_MAX, which gives three caster condition ranges.
    /// </summary>
    public ViStaticArray<ViUnitValueRange> CasterConditon = new ViStaticArray<ViUnitValueRange>(CONDITION_MAX);
}

public class SpellLevelUpConfig : ViSealedData
{
    public int Reserv1;
    public int Reserv2;
    public int Reserv3;
    public int Reserv4;
    public int Reserv5;
    public int Reserv6;
    public int Reserv7;
    public int Reserv8;
    public int Reserv9;
    private static readonly uint LEVEL_MAX = 100;
    public struct NeedItmeNode
    {
        public int NeedNum;
    }
    public class RequestRes
    {
        /// <summary>
        /// Sized from LEVEL_MAX (100), with one NeedItmeNode per entry. As a nested class,
        /// RequestRes can read the enclosing private LEVEL_MAX.
        /// </summary>
        public ViStaticArray<NeedItmeNode> NeedItemNums = new ViStaticArray<NeedItmeNode>(LEVEL_MAX);
    }
    public RequestRes ShengshuiRequest = new RequestRes();
};

public class SpellCostStruct
{
    public ViUnitValue Value;
    public ViUnitRefValue refValue;
}

public class SpellTargetSelectStruct
{
    public int maxAttackDistance;
    public ViMask32<ViSpellSelectRalationMask> ActionMask;
    public int Reserve1;
}

public class SpellEffectStruct
{
    private static readonly uint MISC_MAX = 5;

    public int Probability;

    public ViEnum32<SpellEffectType> type;

    private int reserve1;
    private int reserve2;
    private int reserve3;

    /// <summary>
    /// valueSet and miscData are created with each effect. miscData is sized from this class's
    /// MISC_MAX, which is 5, not the 20 used by SpellStruct2 and BuffStruct.
    /// </summary>
    public ViSpellValueStruct valueSet = new ViSpellValueStruct();
    public ViStaticArray<ViMiscInt32> miscData = new ViStaticArray<ViMiscInt32>(MISC_MAX);
}

public class SpellHitEffectStruct
{
    public int template;
    public int type;
    public ViSpellValueStruct valueSet = new ViSpellValueStruct();
}

public class SpellBuffStrcut
{
    public int Probability;
    /// <summary>
    /// Foreign key to a BuffStruct record, paired with the Probability above.
    /// </summary>
    public ViForeignKey32<BuffStruct> BuffInfo;
}

public class StrKeyValueData
{
	public string key;
	public int valueType;
	public string value;
}

public class SpellDamage
{
    public ViUnitValue Value;

    public ViUnitRefValue CasterRefValue;
    public ViUnitRefValue TargetRefValue;

    public int PhyDamage;
    public int MagicDamage;
    public int DamageScale;
    public ViEnum32<ViEffectSign> EffectSign;

    public int Reserver1;
    public int Reserver2;
    public int Reserver3;
    public int Reserver4;
}

public class SpellEffectView
{
    public class SpellEffectViewProbability
    {
        public int FrontProbility;
        public int BackProbility;
        public int LeftProbility;
        public int RightProbility;        
    }

    /// <summary>
    /// Push and hit each carry four directional probabilities. Both blocks exist on every new
    /// SpellEffectView.
    /// </summary>
    public SpellEffectViewProbability PushProbability = new SpellEffectViewProbability();
    public SpellEffectViewProbability HitProbability = new SpellEffectViewProbability();

    public int HeavyHitMode1;
    public int HeavyHitMode2;
    public int HeavyHitMode3;
    public int HeavyHitMode4;
    public int HeavyHitMode5;
};

public class SpellStruct2 : ViSealedData
{
    private static readonly uint COST_MAX = 3;
    private static readonly uint HIT_EFFECT_MAX = 2;
    public static readonly uint AURA_MAX = 4;
    private static readonly uint MISC_MAX = 20;
    private static readonly uint TARGET_SELECT_MAX = 3;

    public int ReqLevel;

    public string BindPrefab;
    public int LifeTime;

    /// <summary>
    /// This block is private, unlike the other embedded blocks, so the caster conditions cannot be
    /// reached from outside SpellStruct2.
    /// </summary>
    private SpellConditionStruct Conditon = new SpellConditionStruct();
    public ViStaticArray<SpellCostStruct> Costs = new ViStaticArray<SpellCostStruct>(COST_MAX);

    public SpellTargetSelectStruct TargetSelector = new SpellTargetSelectStruct();

    public ViStaticArray<SpellEffectStruct> SpellEffect = new ViStaticArray<SpellEffectStruct>(HIT_EFFECT_MAX);
    
    public SpellDamage Damage = new SpellDamage();

    /// <summary>
    /// Holds up to AURA_MAX (4) buffs. AURA_MAX is the only public size constant in this class.
    /// </summary>
    public ViStaticArray<SpellBuffStrcut> Buffs = new ViStaticArray<SpellBuffStrcut>(AURA_MAX);

    public ViStaticArray<StrKeyValueData> misValue = new ViStaticArray<StrKeyValueData>(MISC_MAX);

    public ViMask32<SpellViewEffectMask> kSpellViewEffectMask;

    public int ControlTime;

    public int VisualAttacklLevel;
    public int VisualDefenceLevel;
    public ViEnum32<HeavyHitEffectLevel> kHeavyHitEffectLevel;

    /// <summary>
    /// There is one effect view per target category: player, friend, elite, boss and normal enemy.
    /// Each one is created with the spell.
    /// </summary>
    public SpellEffectView PlayerEffectView = new SpellEffectView();
    public SpellEffectView FriendEffectView = new SpellEffectView();
    public SpellEffectView EliteEffectView = new SpellEffectView();
    public SpellEffectView BossEffectView = new SpellEffectView();
    public SpellEffectView NormalEnemyEffectView = new SpellEffectView();

    public ViValueRange AttackRange;
    public int AttackBestDistance;
    
    public int CooldownTime;

    public int PushAngle;
    public int PushDistance;
    public int PushTime;

    public int CastProbability;
    public ViEnum32<SpellType> Type;

    public ViForeignKey32<SpellLevelUpConfig> m_LevelUpRequest;

    public string Icon;

    public int ReleaseAddSp;
    public int ReleaseRecSp;
    public int TargetAddSp;

    public int RelateSpellId;
    public ViEnum32<SpellCheckAddBuffTime> CheckTime;
 
    public int Reserv2;
    public int Reserv3;
    public int Reserv4;
    public int Reserv5;
    public int Reserv6;
    public int Reserv7;
    public int Reserv8;
    public int Reserv9;

	/// <summary>
	/// A spell is common when its view mask has the TYPE_COMMON_SPELL bit set.
	/// </summary>
	public bool IsCommonSpell()
	{
		return kSpellViewEffectMask.HasAny ((long)SpellViewEffectMask.TYPE_COMMON_SPELL);
	}
};
