/*
 * SkillChainCell keeps an ordered list of SkillCells that form a combo, with NextSkillIndicator
 * pointing at the step to fire next. The chain's weight, condition and cost fields always mirror
 * the current step's config, so readiness checks judge the upcoming step. AddSkillToChain builds
 * the list. SkillChainIsReadyExecute checks cooldown, then asks Master about cost, condition and
 * _CanUse. After a fire, SkillChainIsExecuted advances the index with wrap-around and arms a reset
 * timeout that NeedResetChain tests and ResetSkillChain acts on. LockSkill and
 * LockedSkillChainIsExecuted temporarily adopt another cell's parameters and then restore step 0.
 */
using System.Collections.Generic;
using UnityEngine;


/// 绑定过执行某个技能的条件和阈值设置
/// 绑定过各项cost消耗和保持CD时间长度
/// cell是一个循环链，CD的时间长度技能链/嵌套技能执行完毕之后遏制开始CD计时
/// 
/// 为了匹配最终的AI思考逻辑，角色只拥有一个chain，剩下的技能组合加到chain中
/// 之前的cell集合细分成：类型集合->chain集合->cell，其中cell是chain的具体组成
/// 在之前的总体逻辑中，角色上的cell集合会组建出NormalCell、averageCell、SkillChainCelll集合，分别对应这里的HostChain、TypeMaster
/// 选择使用那个chian是在新的逻辑
/// 
/// 该类用来处理具体的技能选择，绑定，释放过程，具体的绑定过程转移到SkillSelectHandler中处理
/// 从SkillChainCell成员上可以看出其技能执行与释放的完整过程，大体为：上层通过一系列逻辑
/// 筛选出最终要执行的技能链(GetSkillCell)，然后调用SkillChainIsExecuted表明这个技能链执行了，提醒该
/// 技能链改变此时的技能条件，消耗，CD等参数
/// </summary>
public  class SkillChainCell:iSimpleManagedObjectInterface
{
	public SkillSelectHandler Master;     //绑定的技能选择管理器
    public SkillTypeCell TypeMaster;      //绑定的技能对象
    public List<SkillCell> BindSkills;    //绑定的组合技能集合                                       
    /// <summary>
    /// Must stay within 0 to BindSkills.Count - 1, because Skill and SkillChainIsExecuted index
    /// BindSkills with it directly.
    /// </summary>
    public int NextSkillIndicator = 0;   //当前组合技能的执行指针，也可以作为一个标记
    /// <summary>
    /// Starting at float.MinValue makes the elapsed time huge, so a new chain is not cooling down;
    /// InitObject and Reset set it to 0 instead.
    /// </summary>
    public float LastSkillFiredTime = float.MinValue;   //最终执行的时间
    public float CoolDownTimeLenght = 0f;
    /// <summary>
    /// float.MaxValue means the chain never times out; it is finite only while a combo is partway
    /// through.
    /// </summary>
    public float SkillChainResetTimeLenght = 0f;  //技能链在发生了多长时间没有再次被执行之后，进行reset
    public SkillControllerContextConfigData.SkillConditionType ConditionType = SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition;           //技能所针对的行动条件类型：AT表示攻击
    public int ConditionValue = 0; //条件阈值，比如行动条件是AT的话，这里就是AT触发的概率
    public SkillControllerContextConfigData.SkillCostType CostType = SkillControllerContextConfigData.SkillCostType.CostType_NoCost; 
    public int CostValue = 0; //消耗阈值，比如消耗类型为能量，这里就是需要消耗的能量值
    public int ChainWeight = 100;

    /// <summary>
    /// 检测chain是否为普通chain
    /// </summary>
    public bool IsNormalSkillType
    {
        get
        {
            if (TypeMaster == null)
            {
                return false;
            }
            return TypeMaster.SkillChainType == SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL;
        }
    }


    /// <summary>
    /// 每个角色的第一个chian必须是normal的，chian之内可以有多个技能，每个技能的条件配置不尽相同
    /// </summary>
    /// <returns></returns>
    public int Skill
    {
        get
        {
            // Requires a non-empty BindSkills; there is no guard for a null or empty list.
            SkillCell _cell = BindSkills[NextSkillIndicator];
            return _cell.SkillTemplate;
        }
    }

    /// <summary>
    /// 该技能链针对AI决策进行运行时选择之后，临时将自己锁定
    /// </summary>
    public void LockSkill(SkillCell _ownerCell)
    {
        // Copies the given cell's weight, condition and cost onto the chain, but keeps the index
        // at step 0 and disables the timeout. _ownerCell.SkillConfigData must be non-null.
        this.NextSkillIndicator = 0;
        this.ChainWeight = _ownerCell.SkillWeight;
        this.ConditionType = _ownerCell.SkillConfigData.ConditionType;
        this.ConditionValue = _ownerCell.SkillConfigData.ConditionValue;
        this.CostType = _ownerCell.SkillConfigData.CostType;
        this.CostValue = _ownerCell.SkillConfigData.CostValue;
        this.SkillChainResetTimeLenght = float.MaxValue;
    }

    /// <summary>
    /// 该技能链在经过AI决策的运行时需要解锁掉自己
    /// </summary>
    public void LockedSkillChainIsExecuted(SkillCell _ownerCell)
    {
        // Starts the cooldown from the locked cell's CoolDownLenght, then restores step 0's
        // parameters, just as ResetSkillChain does.
        this.LastSkillFiredTime = Time.time;
        this.CoolDownTimeLenght = _ownerCell.CoolDownLenght;
        this.NextSkillIndicator = 0;
        this.ChainWeight = this.BindSkills[0].SkillWeight;
        this.ConditionType = this.BindSkills[0].SkillConfigData.ConditionType;
        this.ConditionValue = this.BindSkills[0].SkillConfigData.ConditionValue;
        this.CostType = this.BindSkills[0].SkillConfigData.CostType;
        this.CostValue = this.BindSkills[0].SkillConfigData.CostValue;
        this.SkillChainResetTimeLenght = float.MaxValue;
    }
    /// <summary>
    /// 对于一个技能链要作为一个chain执行时所设定的reset时间门槛，该参数在多处地方使用
    /// </summary>
    public static readonly float TimeOutFactor = 2f;

    /// <summary>
    /// 技能链被执行之后，程序执行过程中由SkillSelectHandler的GetSkillCell方法取得目前应当执行的一个具体技能cell
    /// 确定了执行之后，调用该方法传入这个经过筛选的技能cell，用来交给SkillChainCell来维护当前技能链的状态
    /// </summary>
    public void SkillChainIsExecuted(SkillCell _ownerCell)
    {
        // Example: a 3-cell chain at index 1 moves to 2, and the reset window becomes cooldown +
        // AIThinkTimeDelta * 2 (1.5 + 0.2 * 2 = 1.9s). At index 2 it wraps to 0 and the window
        // becomes float.MaxValue. The first reset assignment below is always overwritten by the
        // second. A Count of zero would make the modulo throw.
        this.LastSkillFiredTime = Time.time;
        this.CoolDownTimeLenght = _ownerCell.CoolDownLenght;
        //技能链在发生了多长时间没有再次被执行之后，进行reset
        this.SkillChainResetTimeLenght = this.CoolDownTimeLenght + AIDecisionRuntimeContextHelper.AIThinkTimeDelta * TimeOutFactor;   
        //将该技能链的执行指针指向下一个待执行的技能节点
        this.NextSkillIndicator = (this.NextSkillIndicator += 1) % BindSkills.Count;

        //对于一次执行的合法combo，运行时只会表达一个combo中的某一个，进入最后一个的时候并不会真正再被执行，下一次该combo在被选中，其resetTimeLength只会是无穷大
        //程序进行下一轮的筛选之前首先确定是否要选定的state是顶层的技能链，如果是就检查父技能是否满足需求
        //如果确认该state属于一次连击的中间节点，检查他就可以了，当角色为AI时，有技能覆盖的典型case是：确认了攻击的combo，由于攻击combo没有执行完，角色继续回到帧循环到达新的一轮AI思考时，判断当前选择的顶层技能是否在cd，结果不是，因为玩家的combo还没有才结束，那么就认为当前的顶层技能离开了技能的cd//
        //这样第二轮选择的顶层技能可能是其他技能链了，当当前不属于运行中的combo的的时候，要清空上一次的combo执行现场/
        //换句话说，Time.time - LastSkillFiredTime是一种衡量，用来**部分地**解决AI决策的总误差预算，因为游戏程序不存在连续的思考，并且每一次思考会引起角色不同技能的表达，
        //程序离散化之后的执行顺序是严格的时间序列，在某些情况下，前一次的决策可能在进来下一轮决策之前就已经丧失的合法性，于是这上一次的决策就应当接受重新的筛选//
        this.SkillChainResetTimeLenght = (this.NextSkillIndicator == 0) ? float.MaxValue : this.CoolDownTimeLenght + AIDecisionRuntimeContextHelper.AIThinkTimeDelta * TimeOutFactor;

        // Loads the next step's parameters so the next readiness check evaluates that step's cost
        // and condition, not the one that just fired.
        this.ChainWeight = BindSkills[NextSkillIndicator].SkillWeight;
        this.ConditionType = BindSkills[NextSkillIndicator].SkillConfigData.ConditionType;
        this.ConditionValue = BindSkills[NextSkillIndicator].SkillConfigData.ConditionValue;
        this.CostType = BindSkills[NextSkillIndicator].SkillConfigData.CostType;
        this.CostValue = BindSkills[NextSkillIndicator].SkillConfigData.CostValue;
    }

    /// <summary>
    /// 技能链从头开始
    /// </summary>
    public void ResetSkillChain()
    {
        // Rewinds to step 0 but leaves LastSkillFiredTime and CoolDownTimeLenght alone, so any
        // running cooldown continues.
        this.NextSkillIndicator = 0;
        this.ChainWeight = BindSkills[0].SkillWeight;
        this.ConditionType = BindSkills[0].SkillConfigData.ConditionType;
        this.ConditionValue = BindSkills[0].SkillConfigData.ConditionValue;
        this.CostType = BindSkills[0].SkillConfigData.CostType;
        this.CostValue = BindSkills[0].SkillConfigData.CostValue;
        this.SkillChainResetTimeLenght = float.MaxValue;
    }


    /// <summary>
    /// 技能是否可用，CD将次作为一个函数对其重新求值
    /// </summary>
    public bool SkillChainIsReadyExecute
    {
        get
        {
            // Cooldown is checked locally first; the remaining three checks go to Master, which
            // must be set.
            if (IsCoolDown)
            {
                return false;
            }

            if (!Master._CostEnough(this.CostType, this.CostValue))
            {
                return false;
            }
            
            if (!Master._ConditionMeet(this.ConditionType, this.ConditionValue))
            {
                return false;
            }

            if (!Master._CanUse(this))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 技能链是否处于cd之中
    /// </summary>
    public bool IsCoolDown
    {
        // Example: fired at 10 with a cooldown of 3, this is true at 12.5 (elapsed 2.5 < 3) and
        // false from 13 on, because the comparison is strict.
        get { return Time.time - LastSkillFiredTime < CoolDownTimeLenght; }
    }


    /// <summary>
    /// 技能链是否需要重置
    /// </summary>
    public bool NeedResetChain
    {
        // Example: fired at 10 with a window of 1.9, this is true at 12 (elapsed 2 > 1.9). With
        // float.MaxValue it is never true.
        get { return Time.time - LastSkillFiredTime > SkillChainResetTimeLenght; }
    }

    /// <summary>
    /// 向chain cell添加技能
    /// </summary>
    /// <param name="_skills"></param>
    /// <param name="_traceMessageMode"></param>
    public void AddSkillToChain(int[] _skills,bool _traceMessageMode)
    {
        // These defaults and _config are passed by ref into GetSkillConfigData, and the same
        // variables are reused on every iteration.
        float _coolDownTimeLength = 0;
        int _skillWeight = 100;
        //两种方案的tradeoff：在AddSkillToChain这个地方计算skill的weight并保存在SkillCell中，这样的运行过程中，在该Cell是计算好了之后持有，
        //这种方案可以避免被加载的skill的来源是不可预知的方面的逻辑将总体计算产生的cost移动到生成技能链cell的那一段逻辑中，但是一旦工程牵扯到
        //颠簸技能链(chum的技能道具化，也就是在运行过程中会将新的技能加入某一个现有的技能链中使用)，逻辑上又需要动态的确定这个weight
        //在另外的另外方案中，可以制作一个技能链的浅拷贝，将老的技能集合拷贝大新的技能链中，但是目前的逻辑中没有针对技能链实施可控删除的逻辑，
        //所以无法制作对钩子的移除时期，会有一些效率上的问题
        SkillControllerContextConfigData _config = null;
        // Stops at the first ID whose lookup fails, and later IDs are ignored. For IDs [a, b, c],
        // if b fails, only a is bound.
        for (int i = 0; i < _skills.Length; i++)
        {
            int _traceId = _skills[i];
            //production-to-release:从外部导入一些技能类型，但是分布期望不够精确时的用辅助配置文件自动填充预设数值， 这也算一个比较奇怪的点
            if (SkillControllerContextManager.Instance.GetSkillConfigData(_traceId, ref _config, ref _coolDownTimeLength, ref _skillWeight))
            {
                SkillCell _traceCell = SkillCell.GetInstance();
                _traceCell.CoolDownLenght = _coolDownTimeLength;     //参数设置了冷却时间长度
                _traceCell.SkillWeight = _skillWeight;               //参数设置了在这条技能链条中被选中的比例大小
                _traceCell.HostChain = this;
                _traceCell.Master = this.Master;
                _traceCell.TypeMaster = this.TypeMaster;
                _traceCell.SkillTemplate = _traceId;
                _traceCell.SkillConfigData = _config;

                // Only the first successful cell creates the list and seeds the chain's state from
                // itself, so the chain mirrors step 0. Calls made once the list exists only
                // append.
                if (this.BindSkills == null)
                {
                    BindSkills = new List<SkillCell>();
                    NextSkillIndicator = 0;
                    LastSkillFiredTime = 0;
                    CoolDownTimeLenght = 0;
                    ChainWeight = _traceCell.SkillWeight;
                    SkillChainResetTimeLenght = float.MaxValue;

                    this.ConditionType = _config.ConditionType;
                    this.ConditionValue = _config.ConditionValue;
                    this.CostType = _config.CostType;
                    this.CostValue = _config.CostValue;
                }

                this.BindSkills.Add(_traceCell);
                // Master must be non-null here. Master and TypeMaster should both be set before
                // this call, because each new cell copies them.
                Master.BindSkillCellToMaster(_traceCell);
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// 对象初始化
    /// </summary>
    public override void InitObject()
    {
        // Drops BindSkills, so a later AddSkillToChain will create the list again and seed the
        // chain from its first cell.
        base.InitObject();

        Master = null;
        TypeMaster = null;
        BindSkills = null;
        NextSkillIndicator = 0;
        LastSkillFiredTime = 0;
        CoolDownTimeLenght = 0;
        SkillChainResetTimeLenght = 0;
        this.ConditionType = SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition;
        this.ConditionValue = 0;
        this.CostType = SkillControllerContextConfigData.SkillCostType.CostType_NoCost;
        this.CostValue = 0;
    }
    /// <summary>
    /// 对象reset
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        // Empties the list before dropping the reference; the contained SkillCells are not passed
        // to SkillCell.Discard here.
        if (this.BindSkills != null && this.BindSkills.Count > 0)
        {
            this.BindSkills.Clear();
        }
        BindSkills = null;
        Master = null;
        TypeMaster = null;
        NextSkillIndicator = 0;
        LastSkillFiredTime = 0;
        CoolDownTimeLenght = 0;
        SkillChainResetTimeLenght = 0;
        this.ConditionType = SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition;
        this.ConditionValue = 0;
        this.CostType = SkillControllerContextConfigData.SkillCostType.CostType_NoCost;
        this.CostValue = 0;
    }
    /// <summary>
    /// 从游戏池中实例化
    /// </summary>
    /// <returns></returns>
    public static SkillChainCell GetInstance()
    {
        // The chain comes from the shared pool; return it through Discard.
        return SimpleObjectPoolManager.Instance.GetObject<SkillChainCell>(16, 16);
    }
    /// <summary>
    /// 丢弃对象
    /// </summary>
    /// <param name="_cell"></param>
    public static void Discard(SkillChainCell _cell)
    {
        // A null argument is ignored.
        if (_cell == null)
        {
            return;
        }

        SimpleObjectPoolManager.Instance.Discard<SkillChainCell>(_cell);
    }
}
