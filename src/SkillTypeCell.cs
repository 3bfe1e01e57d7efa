/*
 * Groups the skill chains of one skill type for a SkillSelectHandler and picks which chain fires
 * next. The Skill getter sticks with the chain it chose last, held in PreSkillChain, while that
 * chain stays ready; otherwise it draws among all ready chains by weight. Execution, failure or a
 * reset clears PreSkillChain so the next query draws again. Instances are pooled: InitObject and
 * Reset clear the fields, and the handler discards them when its section changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillTypeCell : iSimpleManagedObjectInterface
{
    /// <summary>
    /// Owning handler, set by SkillSelectHandler.AddSkillToChain before any chain is added; chains
    /// added here register with it.
    /// </summary>
    public SkillSelectHandler Master;

    /// <summary>
    /// Created with the first chain added; while null, the Skill getter finds nothing to pick.
    /// </summary>
    public List<SkillChainCell> SkillChainCells = null;

    public SkillControllerContextConfigData.SkillType SkillChainType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;

    /// <summary>
    /// Chain picked by the last Skill query; kept until execution, failure or a reset.
    /// </summary>
    public SkillChainCell PreSkillChain = null;

    /// <summary>
    /// Scratch list refilled by each Skill query instead of allocating a new one.
    /// </summary>
    List<SkillChainCell> _validSkillChains = new List<SkillChainCell>();

    #region 生命周期

    /// <summary>
    /// Clears every reference so a pooled instance carries nothing from its last owner.
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();
        this.SkillChainCells = null;
        this.SkillChainType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
        this.PreSkillChain = null;
        this.Master = null;
        if (_validSkillChains.Count > 0)
        {
            _validSkillChains.Clear();
        }
    }

    public override void Reset()
    {
        base.Reset();
        // Reset also empties the chain list before dropping it; the chains themselves are
        // discarded by the handler, not here.
        if (this.SkillChainCells != null)
        {
            if (this.SkillChainCells.Count > 0)
            {
                this.SkillChainCells.Clear();
            }
        }
        this.SkillChainCells = null;
        this.SkillChainType = SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
        this.PreSkillChain = null;
        this.Master = null;
        if (_validSkillChains.Count > 0)
        {
            _validSkillChains.Clear();
        }
    }
    #endregion

    /// <summary>
    /// Returns the chosen chain's Skill or ErrorSkillTemplateID and records the pick in
    /// PreSkillChain; with no pick, PreSkillChain is cleared.
    /// </summary>
    public int Skill
    {
        get
        {
            SkillChainCell bindCell = null;
            if (PreSkillChain != null)
            {
                // A chain asking for a reset is reset before its readiness is read.
                if (PreSkillChain.NeedResetChain)
                {
                    PreSkillChain.ResetSkillChain();
                }
                if (PreSkillChain.SkillChainIsReadyExecute)
                {
                    bindCell = PreSkillChain;
                }
            }
            if (bindCell == null)
            {
                if (this.SkillChainCells != null)
                {
                    if (this.SkillChainCells.Count > 0)
                    {      
                        // 假设必须有可用技能才开始判定，因为可用技能可能并不存在
                        // 哪些技能可用？首先满足其本身的CD为空；然后满足一些其他的特殊条件，比如仇恨等
                        if (_validSkillChains.Count > 0)
                        {
                            _validSkillChains.Clear();
                        }
                        for (int i = 0; i < SkillChainCells.Count; i++)
                        {
                            if (SkillChainCells[i].SkillChainIsReadyExecute)
                            {
                                _validSkillChains.Add(SkillChainCells[i]);
                            }
                        }

                        // 预强制刷新以便在下面select的时候不会出现上一个判定时机直接撒放无法强制刷新技能链条的问题
                        if (_validSkillChains.Count > 0)
                        {
                            for (int i = 0; i < _validSkillChains.Count; i++)
                            {
                                if (_validSkillChains[i].NeedResetChain)
                                {
                                    _validSkillChains[i].ResetSkillChain();
                                }
                            }
                            // With one ready chain no random draw is made, whatever its weight.
                            if (_validSkillChains.Count == 1)
                            {
                                bindCell = _validSkillChains[0];
                            }
                            else
                            {
                                // 从可以使用的技能链条中，根据权值进行一次选择
                                int totValue = 0;
                                // If all weights are 0, Range(0, 0) returns 0, no chain drives the
                                // value below zero and nothing is picked.
                                for (int i = 0; i < _validSkillChains.Count; i++)
                                {
                                    totValue += _validSkillChains[i].ChainWeight;
                                }
                                // Range(0, total) returns an int from 0 to total-1. Because the
                                // test is < 0, each chain gets exactly as many rolls as its weight.
                                // With weights 3 and 5 the rolls 0..2 pick the first chain and
                                // 3..7 pick the second.
                                int tempRandomValue = UnityEngine.Random.Range(0, totValue);
                                for (int i = 0; i < _validSkillChains.Count; i++)
                                {
                                    tempRandomValue -= _validSkillChains[i].ChainWeight;

                                    if (tempRandomValue < 0)
                                    {
                                        // 假设满足条件生效
                                        bindCell = _validSkillChains[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (bindCell != null)
            {
                this.PreSkillChain = bindCell;
                return bindCell.Skill;
            }
            else
            {
                this.PreSkillChain = null;
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
    }

    /// <summary>
    /// Drops the remembered chain only; the chains themselves are not reset.
    /// </summary>
    public void ResetSkillTypeCell()
    {
        this.PreSkillChain = null;
    }

    /// <summary>
    /// The argument is not read; any execution reported for this type makes the next query draw
    /// again.
    /// </summary>
    public void SkillChainIsExecuted(SkillCell _ownerCell)
    {
        this.PreSkillChain = null;
    }

    // 添加技能链
    public void AddSkillToChain(int[] _skills, bool _traceMessageMode)
    {
        // Each call makes one pooled chain for the given row.
        SkillChainCell newSkillChainCell = SkillChainCell.GetInstance();

        newSkillChainCell.Master = this.Master;
        newSkillChainCell.TypeMaster = this;
        if (this.SkillChainCells == null)
        {
            this.SkillChainCells = new List<SkillChainCell>();
        }
        
        SkillChainCells.Add(newSkillChainCell);

        // The chain is filled before it registers with the handler, because the handler keys it by
        // its first skill.
        newSkillChainCell.AddSkillToChain(_skills, _traceMessageMode);

        this.Master.BindSkillChainCellToMaster(newSkillChainCell);
    }

    /// <summary>
    /// Same effect as ResetSkillTypeCell.
    /// </summary>
    public void SkillFail()
    {
        this.PreSkillChain = null;
    }
    #region 管理 - 获取技能管理实例
    public static SkillTypeCell GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SkillTypeCell>((int)eManagerObjectPoolNumber.MOP_SkillManagerHandler, (int)eManagerObjectPoolNumber.MOP_SkillManagerHandler, (int)eSimpleObjectBeforeDestroyType.MOBDT_NoOperation);
    }

    public static void Discard(SkillTypeCell _cell)
    {
        if (_cell == null)
        {
            return;
        }

        SimpleObjectPoolManager.Instance.Discard<SkillTypeCell>(_cell);
    }
    #endregion
}
