/**
 * buffer对怪物进行影响时，针对怪物的属性，以可叠加%相加的方式修改
 * 不可叠加的属性，使用该类型中的buffer事件覆盖怪物属性组BuffEvent
 * 在buffeeffwork中计算上述事件
 */
public class BuffStruct3 : ViSealedData
{
	
    /// <summary>
    /// NULL is 0, PHY is 1 and MAGIC is 2.
    /// </summary>
    public enum BuffDamageTypeEnum
    {
        BUFF_DAMAGE_TYPE_NULL = 0,
        BUFF_DAMAGE_TYPE_PHY,
        BUFF_DAMAGE_TYPE_MAGIC
    }

    /// <summary>
    /// No explicit values: COEXIST is 0 through SINGLE at 4, so reordering the members changes the
    /// numbers stored in data.
    /// </summary>
    public enum BuffCoverEnum
    {
        BUFF_COVER_COEXIST, //共存
        BUFF_COVER_COVER, //覆盖
        BUFF_COVER_OVERLAY, //叠加
        BUFF_COVER_REJECT, //排斥
        BUFF_COVER_SINGLE //独占
    }

    //bufferEvent参见堆栈UE
    public enum BuffEffectEnum
    {
        BUFF_EFFECT_NULL = 0,
        BUFF_EFFECT_DAMAGE = 1,
        BUFF_EFFECT_CURE,
        BUFF_EFFECT_SWOON, //晕眩
        BUFF_EFFECT_SILENCE, //沉默
        /// <summary>
        /// STRONGEST is pinned to 8, so 5 to 7 are unused and the next members count from 9:
        /// INCREASE_ATTR is 9, DECREASE_ATTR is 10 and MOCK is 11.
        /// </summary>
        BUFF_EFFECT_STRONGEST = 8, //无敌

        BUFF_EFFECT_INCREASE_ATTR, //增加属性（+机制）
        BUFF_EFFECT_DECREASE_ATTR, //降低属性（-机制）
        BUFF_EFFECT_MOCK, //嘲笑
        /// <summary>
        /// XISHOUDUN restarts the count at 15, leaving 12 to 14 unused; the following members run
        /// on to HP_DAMAGE at 23, while MAX stays fixed at 1000.
        /// </summary>
        BUFF_EFFECT_XISHOUDUN = 15, //吸收盾
        BUFF_EFFECT_CLEAR, //驱散
        BUFF_EFFECT_SHILEDPHY, //物理免疫盾
        BUFF_EFFECT_SHILEDMAGIC, //魔法免疫盾
        BUFF_EFFECT_SHILEDABSORB, //宠物免疫盾
        BUFF_EFFECT_BOUNCE_STATE, //反弹状态(使用该状态，实现反弹四类伤害)
        BUFF_EFFECT_ICE_SHIELD, //冰冻护盾 使用最强抗性的设置
        BUFF_EFFECT_BOUND_SHIELD, //反弹护盾
        BUFF_EFFECT_HP_DAMAGE,  //血量伤害
        BUFF_EFFECT_MAX = 1000
    }

	public BuffStruct3()
	{
	}

	public int NameID;
	public string IconName;
	public string PrefabName;
    public int Break; /* 霸体等级 */
    public int BuffGroup;              /*buff组--用于标定该buff和哪些buff进行叠加，互斥，覆盖*/
    public int Cover;                 /*叠加类型,标定buffer是混合 or 不混合；叠加时是否能超越上限相叠加*/
    public int AuraRadius;
	public int Control;//0，不控制物体移动 1，控制
	public int BuffType;
	public int DeBuff;//-1没有，1有

    public int EffectType; 
    //上面是样式的通用属性、下面是效果的属性
    public int DmgTgt;
    public int DmgType;
    public int DmgValue;
    public int DmgVA;
    public int DmgAddType;
    public int DmgAddValue;
    public int DmgAddVA;

    public int DmgTime; //第一次效果生效的时机
    public int LifeTime;
    public int LifeTimeAdd;
    public int DeathType;
}
