/*
 * Defines the hero template record and BattleAttributeStruct, the block of base combat numbers
 * that each hero embeds as Battle. HeroStruct holds display and sound resource names, movement and
 * range numbers, and evaluation scores. It also holds fixed-size slot arrays sized by its
 * constants: four active and four passive spell keys, two primary and two senior fate links to
 * other heroes, eight mental-book attribute keys and two escort-skill entries. The classes only
 * carry data; nothing here fills or reads them.
 */
using System;

/// <summary>
/// Plain class rather than a ViSealedData record; HeroStruct.Battle creates one instance of it per
/// hero.
/// </summary>
public class BattleAttributeStruct
{
    public int HPMax;
    public int PhyAttack;
    public int PhyDefense;
    public int MagicAttcak;
    public int MagicDefense;
    public int MoveSpeed;
    public int ATKSpeed;
    public int HitRate;
    public int HitDefenseRate;
    public int CriticalRate;
    public int CriticalDefenseRate;
    public int HPSteal;
    public int PhyDefenseBroken;
    public int MagicDefenseBroken;
    public int Resistance;
    public int Break;
    public int BreakGrowth;
    public int BreakDefense;
    public int BreakDefenseGrowth;
    public int HPRevert;
    public int HPRevertGrowth;

    public Int32 EarthScale;
    public Int32 WindScale;
    public Int32 WaterScale;
    public Int32 FireScale;
    public Int32 EarthDefenseScale;
    public Int32 WindDefenseScale;
    public Int32 WaterDefenseScale;
    public Int32 FireDefenseScale;

    public Int32 CoolingReduceScale;	//	    相克降低	25s

public Int32    CritalReduceScale;	//	    致命抗性	3s
public Int32   PhysicAntiHitScale;	//	    破招抗性	3s
public Int32   MagicAntiHitScale;	//	    破法抗性	3s
public Int32   AttackAddValue;	    //	    <StepTitle倾力>
public Int32 DefsenseAddValue;

    };
    

/////////////////////////////////// ⌒ ///////////////////////////////////
public class HeroStruct : ViSealedData
{
    public const uint BATTLE_ATTR_ADD_MAX = 7;
    /// <summary>
    /// These slot counts size the static arrays below, so changing one changes how many entries
    /// each hero record can hold.
    /// </summary>
    public const uint ACTIVE_SPELL_MAX = 4;
    public const uint PASSIVE_SPELL_MAX = 4;
    public const uint HREO_FATE_MAX = 2;
    public const uint MENTAL_BOOK_MAX = 8;
    public const uint ESCORT_SKILL_MAX = 2;
    /// <summary>
    /// Values are explicit, so reordering members keeps stored numbers stable. GONGJI_YUANCHENG is
    /// also the enum's default, 0.
    /// </summary>
    public enum DefinitionTypeEnum
    {
        GONGJI_YUANCHENG = 0,
        FANGYU = 1,
        FUZHU = 2,
        GONGJI_JINSHEN = 3,
    };

    public class SpellForignNode
    {
        public ViForeignKey32<SpellStruct3> SpellNode = new ViForeignKey32<SpellStruct3>();
    };
    /// <summary>
    /// Keys another HeroStruct record, so fate slots point from one hero template to others in the
    /// same table.
    /// </summary>
    public class HeroFateNode
    {
        public ViForeignKey32<HeroStruct> HeroID = new ViForeignKey32<HeroStruct>();
    };
    /// <summary>
    /// Unlike the other node classes here, it stores plain values instead of a foreign key: a skill
    /// number, two effect names and an effect count.
    /// </summary>
    public class EscortSkillNode
    {
        public int EscortShowSkill;
        public string KeyFrame;
        public string HitEffect;
        public int EffectCount;
    };
    /// <summary>
    /// Keys an AttributeNameStruct record for each of the eight mental-book slots.
    /// </summary>
    public class MentalBookNode
    {
        public ViForeignKey32<AttributeNameStruct> PropertyID = new ViForeignKey32<AttributeNameStruct>();
    };

    public string HeroDescription;
    public ViForeignKey32<ItemStruct> ChipID;//侠客碎片
    public string IconName;
    public string PrefabName;
    public Int32 Scale;
    public Int32 EffectScale;
    public string DeathEffect1;
    public string DeathSound1;
    public string DeathEffect2;
    public string DeathSound2;
    public Int32 Gender;
    public Int32 DefinitionType;
    public Int32 ATKType;
    public Int32 DistanceType;
    public Int32 ElementType;
    public Int32 StarValue;
    public Int32 RankID;

    public Int32 HitAndRun;
    public Int32 SafeRange;
    public Int32 DodgeRang;
    public Int32 HeroView;
    public Int32 Radius;

    public Int32 IdleAnimTime;
    public ViForeignKey32<SpellStruct3> RollSkill;
    public Int32 ShowAngle;//展示配置角度

    public ViForeignKey32<SpellStruct3> HangOnSkill;
    public Int32 ColRadius;
    public Int32 HPEvaluate;
    public Int32 PhysicEvaluate;
    public Int32 PhysicDefenseEvaluate;
    public Int32 MagicEvaluate;
    public Int32 MagicDefenseEvaluate;
    public Int32 DodgeEvaluate;

    public ViForeignKey32<FateStruct> FateID;
public Int32 HeroSpecialType;	//	    特性	25s
public Int32 HeroQulity;	//	    品质	2s
public ViVector3Struct ShowRotation;
    
    public string ShowVoice;
    public string LeftWeaponEffect;
    public string RightWeaponEffect;

    /// <summary>
    /// Created with the hero, so Battle is non-null on a newly built record.
    /// </summary>
    public BattleAttributeStruct Battle = new BattleAttributeStruct();
    /// <summary>
    /// The active and passive lists share SpellForignNode; each slot holds one SpellStruct3 key.
    /// </summary>
    public ViStaticArray<SpellForignNode> ActiveSkillNodeList = new ViStaticArray<SpellForignNode>(ACTIVE_SPELL_MAX);
    public ViStaticArray<SpellForignNode> PassiveSkillNodeList = new ViStaticArray<SpellForignNode>(PASSIVE_SPELL_MAX);

    /// <summary>
    /// The primary and senior fate lists each hold HREO_FATE_MAX (2) hero keys.
    /// </summary>
    public ViStaticArray<HeroFateNode> PrimaryFateNodeList = new ViStaticArray<HeroFateNode>(HREO_FATE_MAX);
    public ViStaticArray<HeroFateNode> SeniorFateNodeList = new ViStaticArray<HeroFateNode>(HREO_FATE_MAX);

    public ViStaticArray<MentalBookNode> MentalBookPropertyList = new ViStaticArray<MentalBookNode>(MENTAL_BOOK_MAX);
    public ViStaticArray<EscortSkillNode> EscortSkillNodeList = new ViStaticArray<EscortSkillNode>(ESCORT_SKILL_MAX);
    

};
