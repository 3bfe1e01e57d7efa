/*
 * Defines companion configuration. ServantStruct links an NPC template, a combine item and four
 * SpellStruct2 spells by foreign key. It also embeds view, attribute and battle blocks, plus
 * level-up and star-up data. The attribute and battle classes are flat int fields, except for
 * AttackRange, which is a ViValueRange.
 */
using System;

//同伴属性
public class ServantAttributeStruct
{
    /// <summary>
    /// Flat block of int stats. Every field stays 0 until it is filled.
    /// </summary>
    public int    m_iReserve_0;              //保留属性0
    public int    m_iReserve_1;              //保留属性1
    public int    m_iReserve_2;              //保留属性2
    public int    m_iReserve_3;              //保留属性3
    public int    m_iHPMax;              //生命上限
    public int    m_iMaxSP;              //魔法上限
    public int    m_iAttackPower;        //物理攻击
    public int    m_iDefencePower;       //物理防御
    public int    m_iHitPower;           //命中攻击
    public int    m_iDodgePower;         //命中防御
    public int    m_iCriticalPower;         //暴击攻击
    public int    m_iDisCriticalPower;      //暴击防御
    public int    m_iCriticalScale;      //暴击修正
    public int    m_iDamageOutScale;     //伤害输出修正
    public int    m_iDamageInScale;      //伤害防护修正
    public int    m_iAttackPatchHPProbability;//吸血几率
    public int    m_iAttackPatchHPScale; //吸血比例
    public int    m_iAttackedReflactProbability;     //反弹几率
    public int    m_iAttackedReflactScale;       //反弹比例
    public int    m_iDisDieProbability;      //免死几率
    public int    m_iSwoonProbability;       //昏迷几率
    public int    m_iSwoonDuration;          //昏迷时间
    public int    m_iDisSwoonProbability;        //免昏迷几率
    public int    m_iReserve_4;              //保留属性4
    public int    m_iReserve_5;              //保留属性5
    public int    m_iReserve_6;              //保留属性6
};

//同伴战斗
public class ServantBattleStruct
{

    /// <summary>
    /// Every int field here defaults to 0. No ranges or units are checked in this class.
    /// </summary>
    public int m_iBodyRadius;          //身体半径
    public int m_iPatrolRange;         //巡逻范围
    public int m_iChaseRange;          //追击范围
    public int m_iDayViewRange;            //白天视野范围
    public int m_iNightViewRange;          //夜间视野范围
    public int m_iCorpseTime;          //尸体存在时间
    public int m_iReliveTime;          //复活时间
    public int m_iRunSpd;              //移动速度
    public int m_iReserve_0;           //攻击距离
    public int m_iKnockBackRange;      //击飞距离
    public int m_iKnockBackSpd;            //击飞速度
    public ViValueRange AttackRange;          //攻击范围
    public int ActionSpan;         //动作间隔
    public int m_iReserve_4;           //保留属性4
}

//同伴外观
public class ServantViewStruct
{    
    public string ReserveIcon;                      //保留字段
    public int ReserveScale;                            //保留字段
}

public class ServantStruct : ViSealedData
{
    public ViForeignKey32<NPCStruct> NPCTemplate;
    public ViForeignKey32<ItemStruct> CombineNeedItem;
    public int CombineNeedSegments;
    public ViForeignKey32<SpellStruct2> ServantSpell1;
    public ViForeignKey32<SpellStruct2> ServantSpell2;
    public ViForeignKey32<SpellStruct2> ServantSpell3;
    public ViForeignKey32<SpellStruct2> ServantSpell4;
    /// <summary>
    /// These three blocks are created with each ServantStruct, so View, Attribute and Battle are
    /// never null on a new record.
    /// </summary>
    public ServantViewStruct View = new ServantViewStruct();
    public ServantAttributeStruct Attribute = new ServantAttributeStruct();
    public ServantBattleStruct Battle = new ServantBattleStruct();

    /// <summary>
    /// This field is private, but the nested LevelUp class can still read it and uses it to size
    /// its array.
    /// </summary>
    private static readonly uint MAX_LEVEL = 80;

    public class LevelUp
    {
        /// <summary>
        /// Sized from MAX_LEVEL, which gives 80 int entries, created along with each LevelUp
        /// instance.
        /// </summary>
        public ViStaticArray<int> LevelupNeedShengshui = new ViStaticArray<int>(MAX_LEVEL);
    }    
    public LevelUp LevelupData = new LevelUp();

    public StarUpRequirements StarUpData = new StarUpRequirements();

    /// <summary>
    /// Members take implicit values starting at 0: attack is 0, defence is 1, assistant is 2 and
    /// control is 3. ServantTypeVal stores one of these through ViEnum32, so reordering the members
    /// changes what stored numbers mean.
    /// </summary>
    public enum ServantType
    {
        SERVANT_TYPE_ATTACK,
        SERVANT_TYPE_DEFENCE,
        SERVANT_TYPE_ASSISTANT,
        SERVANT_TYPE_CONTORL,
    }

    public ViEnum32<ServantType> ServantTypeVal;

    //保留字段
    public int Reserve3;
    public int Reserve4;
    public int Reserve5;
}
