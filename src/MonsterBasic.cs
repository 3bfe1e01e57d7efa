using System;

//怪物战斗属性
public class MonsterBasic : ViSealedData
{
    /// <summary>
    /// MonsterSex and MonsterTypeEnum document the values; Gender and MonsterType are stored as
    /// plain Int32.
    /// </summary>
    public enum MonsterSex
    {
        MEN = 0,
        WOMEN = 1,
    }

    /// <summary>
    /// Starts at 1, so a stored 0 matches no member.
    /// </summary>
    public enum MonsterTypeEnum
    {
        COMMON = 1,
        ELITE = 2,
        BOSS = 3,
        TALK_NPC = 4,
        PROTECTED_NPC = 5,
    };

    public enum MonsterDefinition
    {
        DEFENCE = 1,	//防御
        ATTACK = 2,	//		进攻
        ASSIST = 3,	//		辅助
    };

    /// <summary>
    /// Up to five skills per monster in SkillList.
    /// </summary>
    public static readonly uint SKILLID_MAX = 5;
    //战斗相关
    public string Title;
    public string Local;	//资源文件路径
    public string IconName;
    public string PrefabName;
    public Int32 Scale;//模型缩放
    public Int32 EffectScale;//特效缩放
    public string DeathEffect1;
    public string DeathSound1;
    public string DeathEffect2;
    public string DeathSound2;
    public string HurtEffectName;	//	受击特效	25s
    public Int32 MonsterType;
    public Int32 Gender;	//	性别	2s
    public Int32 IsAttackFrist;
    public Int32 ATKType;//	    近战 / 远程类型	25s
    public Int32 DistanceType;
    public Int32 Element;	//	元素类型	25s

    /// <summary>
    /// The spellings HiAndRun and SafeRand differ from HeroStruct's HitAndRun and SafeRange; the
    /// column names depend on the exact spelling.
    /// </summary>
    public Int32 HiAndRun;	//	游走	25s
    public Int32 SafeRand;	//	安全距离	25s
    public Int32 DodgeRang;	//	打击距离	25s
    public Int32 Radius;	//	    碰撞半径	24s
    //战斗属性
    public Int32 Level;	//	    怪物等级

    public Int32 HP;	//	   生命
    public Int32 PhyATK;	//	    物理攻击力

    public Int32 PhyArmor;	//	    物理防御力

    public Int32 MagATK;	//	    法术攻击

    public Int32 MagArmor;	//	    法术防御

    public Int32 MoveType;	//	    移动类型

    public Int32 MoveSpeed;	//	    移动速度

    public Int32 ATKSpeed;	//	    攻击速度

    public Int32 Hit;	//	    命中

    public Int32 HitDefense;	//	    抗命中

    public Int32 Critical;	//	    暴击

    public Int32 CriticalDefense;	//	    抗暴击

    public Int32 HPSteal;	//	    生命吸取

    public Int32 PhyArmorPen;	//	    物理破防

    public Int32 PhyArmorPenRate;	//	    物理穿透比例

    public Int32 MagArmorPen;	//	    法术破防

    public Int32 MagArmorPenRate;	//	    法术穿透比例

    public Int32 Resistance;	//	    物理韧性

    public Int32 KnockBack;	//	    击退几率
    public Int32 Break;	//	    破招
public Int32    BreakDefense;	//	    抗破招

    //动作数据

    public ViForeignKey32<MonsterAction> ActionID = new ViForeignKey32<MonsterAction>();
    public ViForeignKey32<SpellStruct3> BornSkill = new ViForeignKey32<SpellStruct3>();	//		出生技能	24s

    /// <summary>
    /// Sets how many health bars the monster's HP is shown across.
    /// </summary>
    public Int32 HPNum;	//	怪物血条
    public Int32 ColRadius;
    public class SkillNode
    {
        public ViForeignKey32<SpellStruct3> SkillID = new ViForeignKey32<SpellStruct3>();
    };
    public ViStaticArray<SkillNode> SkillList = new ViStaticArray<SkillNode>(SKILLID_MAX);

/// <summary>
/// Two reduction rates for physical and magic damage, read by the damage code.
/// </summary>
public Int32 PhysicReduceRate;
public Int32    MagicReduceRate;

    public string LeftWeaponEffect;
    public string RightWeaponEffect;
    public Int32 WeaponEffectRank;

    public Int32 EquipSuiteID;
    public Int32 SuitEffectRank;
};
