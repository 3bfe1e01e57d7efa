/*
 * SkillCell is a pooled record for one step of a skill chain. It holds the skill template ID, the
 * cooldown, the weight within its chain and the config, plus back-references to its chain, its
 * handler and its type object. SkillChainCell.AddSkillToChain gets instances through GetInstance
 * and fills them in. InitObject and Reset both restore the same defaults (error template ID,
 * weight 100, null references), so a recycled cell keeps nothing from its previous use.
 */
using UnityEngine;

/// SkillCell，AI或者角色的某个技能表现，经由AIManager发生至SkillManager，使用cell作为消息载体
/// 
/// 
public class SkillCell:iSimpleManagedObjectInterface
{
	public SkillChainCell HostChain;             //持有chain(组合)
	public SkillTypeCell TypeMaster;      //绑定的技能对象
    public SkillSelectHandler Master;     //绑定的技能选择管理器
    public float CoolDownLenght;         //冷却时间长度
    /// <summary>
    /// Holds ErrorSkillTemplateID until AddSkillToChain assigns a real ID; SkillChainCell.Skill
    /// reads it from the current step.
    /// </summary>
    public int SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;  //production-to-relase:技能类型ID
    /// <summary>
    /// When this cell becomes its chain's next step, this value is copied into
    /// SkillChainCell.ChainWeight.
    /// </summary>
    public int SkillWeight = 100;        //选择了技能链后，处于当前链中该技能被选中的权重
    public SkillControllerContextConfigData SkillConfigData;       //技能配置

    /// <summary>
    /// 技能被执行了
    /// </summary>
    public void SkillIsExecuted()
    {
    }

    /// <summary>
    /// 技能执行失败
    /// </summary>
    /// <param name="_skillTemplate"></param>
    public void SkillFail(int _skillTemplate)
    {
    }

    /// <summary>
    /// 对象初始化
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();

        HostChain = null;
        Master = null;
        TypeMaster = null;
        HostChain = null;
        SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;          //production-to-relase:技能类型ID
        CoolDownLenght = 0;
        SkillWeight = 100;        //选择了技能链后，处于当前链中该技能被选中的权重  
        SkillConfigData = null;
    }
    /// <summary>
    /// 对象reset
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        HostChain = null;
        Master = null;
        TypeMaster = null;
        HostChain = null;
        SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;         //production-to-relase:技能类型ID
        CoolDownLenght = 0;
        SkillWeight = 100;       //选择了技能链后，处于当前链中该技能被选中的权重   
        SkillConfigData = null;
    }
    /// <summary>
    /// 从池中实例化
    /// </summary>
    /// <returns></returns>
    public static SkillCell GetInstance()
    {
        // Instances come from the shared pool rather than from new; return each one through
        // Discard.
        return  SimpleObjectPoolManager.Instance.GetObject<SkillCell>(16, 16);
    }
    /// <summary>
    /// 丢弃对象
    /// </summary>
    /// <param name="_cell"></param>
    public static void Discard(SkillCell _cell)
    {
        // A null argument is ignored, so callers can discard without checking first.
        if (_cell == null)
        {
            return;
        }

        SimpleObjectPoolManager.Instance.Discard<SkillCell>(_cell);
    }
}
