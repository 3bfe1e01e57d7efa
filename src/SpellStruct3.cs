/*
 * Holds one spell's configuration as a sealed data record. Its integer codes cover type,
 * targeting, cost, cast timing, cooldown, rigidity and extra effects, plus three DamageEffect
 * entries in Effects. The nested enums give named values for some of those codes, and callers
 * compare the int fields against them. The rigidity helpers and DamageEffect.IsKnockEmpty only
 * read fields, to report whether a timing block is unset.
 */
using UnityEngine;

/************************************************************************/
/* 职责：技能配置；  只保留必要的字段                                      */
/************************************************************************/


/// <summary>
/// 使用技能，释放条件。 1）消耗； 2）等级；3）技能树处于效果生效状态，4）被动技能只是保存增益，在声specialActivityID中增加属性。
/// </summary>
public class SpellStruct3 : ViSealedData
{
    /// <summary>
    /// Values run from 1 to 9, with Roll set apart at 100; no member has 0, so a field holding 0
    /// matches none of them.
    /// </summary>
    public enum SkillTypeEnum
    {
        Normal = 1,
        Damage = 2,
        Treatment = 3,
        FriendGain = 4,
        EnemyGain = 5,
        FriendDispel = 6,
        EnemyDispel = 7,
        SpaceHalo = 8,
        Blast = 9,
        Roll = 100
    }

    /// <summary>
    /// PHY is pinned to 1, so MAGIC is 2.
    /// </summary>
    public enum DmgType
    {
        DAMAGE_TYPE_NULL = 0,
        DAMAGE_TYPE_PHY = 1,
        DAMAGE_TYPE_MAGIC
    }

    /// <summary>
    /// Counted from 0: PHY is 1, MAGIC is 2, SELF_HP_CURRENT is 3, SELF_HP_TOTAL is 4, and so on up
    /// to TARGET_LOST_HP at 7.
    /// </summary>
    public enum DmgAddType
    {
        DAMAGE_ADD_TYPE_NULL = 0,
        DAMAGE_ADD_TYPE_PHY ,
        DAMAGE_ADD_TYPE_MAGIC,
        DAMAGE_ADD_TYPE_SELF_HP_CURRENT,
        DAMAGE_ADD_TYPE_SELF_HP_TOTAL,
        DAMAGE_ADD_TYPE_TARGET_CURRENT_HP,
        DAMAGE_ADD_TYPE_TARGET_TOTAL_HP,
        DAMAGE_ADD_TYPE_TARGET_LOST_HP
    }

    /// <summary>
    /// Counted from 0: CURE is 3, ADD_BUFF is 4 and DEL_BUFF is 5.
    /// </summary>
    public enum DmgEffect
    {
        DAMAGE_EFFECT_NULL = 0,
        DAMAGE_EFFECT_PHY,
        DAMAGE_EFFECT_MAGIC,

        DAMAGE_EFFECT_CURE,
        DAMAGE_EFFECT_ADD_BUFF, //对宾语增加buff
        DAMAGE_EFFECT_DEL_BUFF //对宾语移除buff
    }

    /// <summary>
    /// Counted from 0: HPMAX is 1, KNOCK is 9, BREAK is 16 and WIND_ADD is 21, so inserting a
    /// member shifts every later value.
    /// </summary>
    public enum EffectType
    {
        EFFECT_TYPE_NULL = 0,
        EFFECT_TYPE_HPMAX,
        EFFECT_TYPE_PHY_ATTACK,
        EFFECT_TYPE_PHY_DEFENCE,
        EFFECT_TYPE_MAGIC_ATTACK,
        EFFECT_TYPE_MAGIC_DEFENCE,
        EFFECT_TYPE_ATTACK_SPEED,
        EFFECT_TYPE_HIT,
        EFFECT_TYPE_DODGE,
        EFFECT_TYPE_KNOCK,  /* 暴击率 */
        EFFECT_TYPE_CRITICAL_DEFENSE, /* 抗暴击率 */
        EFFECT_TYPE_HEMOPHAGIA,
        EFFECT_TYPE_PHY_PEN, /* 物防穿透力 */
        EFFECT_TYPE_MAGIC_PEN, /* 法术穿透力 */
        EFFECT_TYPE_RESISTANCE, /* 击晕抗性 */
        EFFECT_TYPE_REGIDITY, /* 僵直 */
        EFFECT_TYPE_BREAK, /* 霸体 */
        EFFECT_TYPE_MOVE_SPEED,
        EFFECT_TYPE_EARTH_ADD,
        EFFECT_TYPE_WATER_ADD,
        EFFECT_TYPE_FIRE_ADD,
        EFFECT_TYPE_WIND_ADD
    }

    //最多伤害效果数量
    public const int MAX_EFFECT = 3;
    public string NameID;				//名称ID
    public string LocalID;				//本地化名称
    public string EffectLocalID;			//本地化发动语音
    public string IconName;			//技能图标
    public string PrefabName;
    public int NextSkill;					//响应技能
    public int Interval;					//响应间隔时间
    public int SwordWeight;
    public int SkillType;                 //技能类型
    public int Weight;					//权重
    public int TgtLock;					//自动锁定目标
    public int TgtSelect;					//技能范围类型
    public int SelectValue;				//技能选择目标参数（每行的范围）
    public int TgtSelectMP;				//(非)指向性技能(魔法)-补充选择范围
    public int MultiHit;					//是否连击技能? 1是；0否
    public int Movement;                  //主角移动参数;
    public int ConditionType;             //释放条件类型  规则见SkillLogic_Common.cs:CheckSkillSubmitCondition
    public int ConditionValue;            //释放条件数值；与释放条件类型共同发挥作用
    public int Cost;                      //替代SP类型
    public int CostValue;                 //替代SP数值

    public int Manually;
    public int CastLimitRang;				//施放距离限制
    public int CastRang;
    public int Move;
    public int Oriented;
    public int DmgTime;					/*伤害生效时长-配合配置文件的ItemWaitDying使用 */
    public int DmgLifeTime;				//本次伤害有多少秒后生效
    public int EffectType1;				//前效果类型；1瞬间变更属性 2被动持续 3瞬间补充持续buff 4瞬间替代持续buff 5被动替换持续buff 0不使用；大于等于1时生效
    public int EffectPar1;				//效果属性1
    public int EffectPar2;				//效果属性2
    public int EffectPar3;				//效果属性3
    public int LifeTime;                  //效果增益持续时间(注意DmgLifeTime)

    public int InitCD;                    //冷却时间
    public int CD;						//CD时间
    public int Break;                     //硬直时长；打断对方时长
    public int SingTime;                  //吟唱时间
    public int SingRigidity;              //吟唱硬直
    public int SRAdd;
    public int LeadingTime;               //引导时间
    public int LeadingRigidity;           //引导硬直
    public int LRAdd;
    public int DeathType;
    public int UseChance;                 //使用概率 [0,100]
    public int MinCount;                  //最少释放次数
    public int IsBigSkill;                //是否是大招
    public int SpecialEffectType;			//技能附加效果类型;1反弹0不使用;大于等于1时生效
    public int SpecialParamter1;			//附加效果参数
    public int SpecialParamter2;			//附加效果参数
    public int DistanceAttackLock;		//远程技能是否锁敌（lock up for remote weapon attack） 1:锁， 0:不锁
    public int AttackAddFury;				//攻击增加怒气
    public int IsActiveSkill;				//是否有真实的动作  1有，0无
    public string SkillTypeName;			//技能类型名称

    /// <summary>
    /// Created with MAX_EFFECT (3) entries; changing the constant changes how many DamageEffect
    /// slots each spell carries.
    /// </summary>
    public ViStaticArray<DamageEffect> Effects  = new ViStaticArray<DamageEffect>(MAX_EFFECT);

    public SpellStruct3()
    {
    }
    /// <summary>
    /// True only when both the base and the added rigidity are zero; SingRigidity 0 with SRAdd 5
    /// gives false.
    /// </summary>
    public bool IsSingRigidityEmpty()
    {
        return SingRigidity == 0 && SRAdd == 0;
    }
    /// <summary>
    /// Same test for the leading phase: LeadingRigidity 0 with LRAdd 0 gives true, and any nonzero
    /// value in either field gives false.
    /// </summary>
    public bool IsLeadingRigidityEmpty()
    {
        return LeadingRigidity == 0 && LRAdd == 0;
    }

    /// <summary>
    /// One damage, knock and buff entry of a spell; a spell holds three of these.
    /// </summary>
    public class DamageEffect
    {
        public int Interrupt;                 //被自己打断的对方的类型
        public int Decision;                  //被自己打断的对方的优先概率
        public int Break;                     //攻击后在对方引起的霸体等级； 没有
        public int BreakAdd;                  //攻击后在主角引起的霸体等级变化；
        public int DmgType;                   //伤害类型   取值本文件中的DmgType，如果为null，下面两个伤害的值及百分比需要置0，同时effect的伤害值及百分比无效
        public int DmgEffect;                 //技能联合伤害时生效
        public int DmgValue;                  //伤害基值--具体的数值受到攻防、等级差等的影响
        public int DmgVA;                     //伤害基于攻击的百分比
        public int DmgAddType;                //附加伤害类型--受到自身和目标的生命、攻防影响
        public int DmgAddValue;               //附加伤害基值
        public int DmgAddVA;                  //附加伤害基于类型的百分比
        public int KnockType;
        public int KnockUpHeight;
        public int KnockTime;				//宾语被击飞时长
        public int KnockBackDis;//击退距离
        public int KnockBackSpd;//击退速度
        /// <summary>
        /// Foreign key into the BuffStruct3 records, unlike the plain int codes around it.
        /// </summary>
        public ViForeignKey32<BuffStruct3> BuffID;
        
        public int KnockDelayTime;			//击飞延迟

        public DamageEffect()
        {
        }

        /// <summary>
        /// Looks only at KnockTime, so KnockBackDis 3 with KnockTime 0 still counts as empty.
        /// </summary>
        public bool IsKnockEmpty()
        {
            return KnockTime == 0;
        }
    }
}
