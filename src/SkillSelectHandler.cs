/*
 * Picks which skill template a bound character may fire for a requested skill type, and takes
 * feedback after a skill fires or fails. BindCharacter stores the host, its config and its battle
 * entity. BindSkillSection then turns one section of the config's BindSkills table into a tree:
 * one SkillTypeCell per type, one SkillChainCell per table row, and SkillCell entries that
 * register back here. GetUsebleSkill answers queries from that tree and gives a manually locked
 * skill priority, while SkillIsExecuted and SkillFail report results. Bosses may rebuild the whole
 * tree when their HP or time stage changes, and CleanBindSkills returns every pooled cell.
 */
using UnityEngine;

using System.Collections.Generic;


public class SkillSelectHandler : iSimpleManagedObjectInterface
{

    /// <summary>
    /// Values 0 to 5 also index Config.BindSkills; STAGE_Ready marks that nothing is bound yet so
    /// any real section differs from it, and STAGE_ERROR is returned when no stage applies.
    /// </summary>
    public enum SkillStage
    {
        STAGE_Ready = -1,
        STAGE_SelfSection = 0,
        STAGE_MonsterAction0 = 1,
        STAGE_MonsterAction1 = 2,
        STAGE_MonsterAction2 = 3,
        STAGE_MonsterAction3 = 4,
        STAGE_MonsterAction4 = 5,        
        STAGE_MAX = 6,
        STAGE_ERROR = 7        
    }

    // 哪些原因会刷新怪物当前技能容器
    public enum SkillStageRefreshType
    {
        /// <summary>
        /// These integer values are compared with each section's ActionType in
        /// MonsterBossSkillSection; any other value, this one included, leaves that section
        /// unmatched.
        /// </summary>
        RefreshType_Unknown = 0,    // 记号
        RefreshType_HPPercent = 1,  // 血量百分比改变引发
        RefreshType_Time = 2        // 引发事件改变所需要硬直时间
    }

    //////////////////////////////////////////////////////////////////////////
    SkillCell mManualLockedSkill = null;

    // 技能释放辅助变量---------------------------------

    float mNormalSkillAttackDistance = float.MinValue;
    
    /// <summary>
    /// Sprint cooldown in seconds, read in BindCharacter; the sprint is usable again once more than
    /// this has passed since mRollSkillLastFiredTime.
    /// </summary>
    float mRollSkillCoolDown = 0f;
    /// <summary>
    /// With float.MinValue, Time.time minus this value is huge, so the sprint counts as ready until
    /// it is first fired.
    /// </summary>
    float mRollSkillLastFiredTime = float.MinValue;

    // 绑定技能信息以便查询
    Dictionary<int, SkillCell> SkillTemplateBindSkillCellDict = new Dictionary<int, SkillCell>();
    /// <summary>
    /// One type cell per skill type; GetUsebleSkill reads from here, so a type missing here means
    /// no skill of that type can be returned.
    /// </summary>
    Dictionary<SkillControllerContextConfigData.SkillType, SkillTypeCell> BindSkillTypeCellsDict = new Dictionary<SkillControllerContextConfigData.SkillType, SkillTypeCell>();
    /// <summary>
    /// Chains keyed by the template of their first skill; the first chain registered for a key
    /// keeps it.
    /// </summary>
    Dictionary<int, SkillChainCell> BindSkillChainCellsDict = new Dictionary<int, SkillChainCell>();

    /// <summary>
    /// These lists hold every pooled cell created for the current section so CleanBindSkills can
    /// return each one; the dictionaries only index them.
    /// </summary>
    List<SkillCell> BindSkilCells = new List<SkillCell>();
    List<SkillChainCell> BindSkillChainCells = new List<SkillChainCell>();
    List<SkillTypeCell> BindSkillTypeCells = new List<SkillTypeCell>();

    // 宿主属性管理
    ulong BindCharacterUniqueID = cCharacterManager.ErrorUniqueCharacterID;
    uint BindCharacterTemplateID = 0;

    /// <summary>
    /// Section of Config.BindSkills bound right now; BindSkillSection does nothing when asked for
    /// this same section.
    /// </summary>
    public SkillSelectHandler.SkillStage ActiveSkillSection = SkillSelectHandler.SkillStage.STAGE_Ready;

    // 宿主配置数据
    CharacterConfigDefine mConfig = null;

    iCharacterControllerBaseInterface mMaster = null;

    // 宿主实体
    GameBattleEntity kEntity = null;

    /** 
     * 获取可用技能模板
     * 
     * 确定技能属于哪些条件的检测
     * (1) 技能CD数值
     * (2) 技能需要设定的习得等级
     * 
     * 确定拥有该技能后，使用技能是否成功还需要通过资源检测
     * (1) 技能消费类型(血量、mp、sp、置灰)
     * (2) 技能是否停止自动移动
     */
    public int GetUsebleSkill(SkillControllerContextConfigData.SkillType _skillType)
    {
        int ret = _GetUsebleSkill(_skillType);

        return ret;
    }

    /// <summary>
    /// Checks run in this order: boss stage refresh, then a locked skill, then the normal-only
    /// restriction, then the type cell's own pick. ErrorSkillTemplateID is returned whenever no
    /// skill applies.
    /// </summary>
    int _GetUsebleSkill(SkillControllerContextConfigData.SkillType _skillType)
    {
        // A boss re-evaluates its HP or time stage on every query, so the skill set can switch in
        // the middle of a fight before the selection is made.
        if (Config.IsBoss)
        {
            ReflushBossSkill();
        }

        // 如果手动技能最高优先级
        if (HasLockedSkill)
        {
            // While a skill is locked every other type is refused, even one with a ready chain, so
            // nothing fires ahead of the locked skill.
            if (this.LockedSkill.TypeMaster.SkillChainType != _skillType)
            {
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
            else
            {
                // The locked skill is held back until its chain reports ready; the lock stays in
                // place meanwhile.
                if (this.LockedSkill.HostChain.SkillChainIsReadyExecute)
                {
                    return this.LockedSkill.SkillTemplate;
                }
                else
                {
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
            }
        }
        else
        {
            // A manually controlled character outside auto play only gets answers for normal
            // attacks.
            if (this.RestrictNormalSkill)
            {
                // 如果本系统只能使用普攻技能，限制技能传入
                if (_skillType != SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
                {
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
            }

            if (ContainSkillType(_skillType))
            {
                // The type cell's Skill getter makes the actual pick, weighted among its ready
                // chains.
                SkillTypeCell tempCell = BindSkillTypeCellsDict[_skillType];
                return tempCell.Skill;
            }
            else
            {
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
    }

    /// <summary>
    /// Checks run in a fixed order: the born skill is ignored, the sprint starts its cooldown, a
    /// matching locked skill is consumed and the lock cleared, and any other bound template
    /// notifies its chain and type cell. An unknown template does nothing.
    /// </summary>
    public void SkillIsExecuted(int _skillTemplate)
    {
        if(Config.HasBornSkill && Config.BornSkill == _skillTemplate)
        {
            return;
        }
        else
        {
            // 先查冲刺
            if(Config.HasSprintSkill && Config.SprintSkill == _skillTemplate)
            {
                mRollSkillLastFiredTime = Time.time;
            }
            else
            {
                // 再查手动技能
                if (this.HasLockedSkill && LockedSkill.SkillTemplate == _skillTemplate)
                {
                    LockedSkill.HostChain.LockedSkillChainIsExecuted(LockedSkill);
                    LockedSkill.TypeMaster.ResetSkillTypeCell();
                    if (!LockedSkill.SkillConfigData.IsNormalSkill)
                    {
                        // Passes zero damage and the skill name to the host for any skill that is
                        // not a normal attack.
                        Master.HitDamage(0, LockedSkill.SkillConfigData.SkillName, FutterTextType.LEFT);
                    }
                    // The lock is cleared last so the calls above can still read it.
                    LockedSkill = null;
                }
                else
                {
                    // 再查其他常规技能
                    if (SkillTemplateBindSkillCellDict.ContainsKey(_skillTemplate))
                    {
                        SkillCell tempCell = SkillTemplateBindSkillCellDict[_skillTemplate];
                        tempCell.HostChain.SkillChainIsExecuted(tempCell);
                        // The type cell drops its remembered chain here, so the next query for
                        // this type draws again.
                        tempCell.TypeMaster.SkillChainIsExecuted(tempCell);

                        if (!tempCell.SkillConfigData.IsNormalSkill)
                        {
                            Master.HitDamage(0, tempCell.SkillConfigData.SkillName, FutterTextType.LEFT);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Absolute HP costs compare Entity.HP and percent costs compare Entity.HPPercent, both
    /// inclusive, so a cost of 20 passes at exactly 20. Unknown cost types fail.
    /// </summary>
    public bool _CostEnough(SkillControllerContextConfigData.SkillCostType _costType, int _costValue)
    {
        switch (_costType)
        {
            case SkillControllerContextConfigData.SkillCostType.CostType_NoCost:
                return true;
            case SkillControllerContextConfigData.SkillCostType.CostType_HPAbsValue:
                if (Entity.HP >= _costValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case SkillControllerContextConfigData.SkillCostType.CostType_HPPercentValue:
                if (Entity.HPPercent >= _costValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            default:
                return false;
        }
    }

    /// <summary>
    /// Normal-type chains ask CanUseNormalSpell; all others ask CanUseBigSpell.
    /// </summary>
    public bool _CanUse(SkillChainCell _chain)
    {
        if (_chain.IsNormalSkillType)
        {
            if (Entity.CanUseNormalSpell())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (Entity.CanUseBigSpell())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// HPPercentLess is strict and HPPercentGreater is inclusive: at value 30 and HPPercent 30,
    /// only Greater holds. Unknown condition types fail.
    /// </summary>
    public bool _ConditionMeet(SkillControllerContextConfigData.SkillConditionType _conditionType, int _conditionValue)
    {
        switch (_conditionType)
        {
            case SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition:
                return true;
            case SkillControllerContextConfigData.SkillConditionType.ConditionType_HPPercentLess:
                if (Entity.HPPercent < _conditionValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case SkillControllerContextConfigData.SkillConditionType.ConditionType_HPPercentGreater:
                if (Entity.HPPercent >= _conditionValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            default:
                return false;
        }
    }

    public void SkillChantIsEnd(int _skillTemplate)
    {

    }

    public void ReleaseAttacker(int _skillTemplateID) { 
    
    }

    #region 怪物boss技能阶段
    /// <summary>
    /// MonsterBossSkillSection passes i + 1, so sections 0 to 4 map to MonsterAction0 to
    /// MonsterAction4 and any later section maps to STAGE_ERROR.
    /// </summary>
    public static SkillStage TranSkillStage(int _indicator)
    {
        switch (_indicator)
        {
            case 0:
                return SkillStage.STAGE_SelfSection;
            case 1:
                return SkillStage.STAGE_MonsterAction0;
            case 2:
                return SkillStage.STAGE_MonsterAction1;
            case 3:
                return SkillStage.STAGE_MonsterAction2;
            case 4:
                return SkillStage.STAGE_MonsterAction3;
            case 5:
                return SkillStage.STAGE_MonsterAction4;
            default:
                return SkillStage.STAGE_ERROR;
        }
    }

    void ReflushBossSkill()
    {
        SkillStage tempStage = MonsterBossSkillSection();
        // STAGE_ERROR means no HP or time threshold matched, and then the current binding is kept
        // as it is.
        if (tempStage == SkillStage.STAGE_ERROR)
        {
            return;
        }
        else
        {
            // Rebinding the same stage would discard and rebuild every cell and reset the sprint
            // timer, so it is skipped.
            if (tempStage == ActiveSkillSection)
            {
                return;
            }
            else
            {
                // The true flag reaches each type cell and chain as trace mode.
                BindSkillSection(tempStage, true);
            }
        }
    }
    #endregion

    /// <summary>
    /// The default 0 is STAGE_SelfSection. Each guard that returns early leaves the previous
    /// binding and ActiveSkillSection unchanged.
    /// </summary>
    void BindSkillSection(SkillSelectHandler.SkillStage _section = 0, bool _traceMessageMode = false)
    {
        if (Config.BindSkills == null)
        {
            return;
        }
        if (Config.BindSkills[(int)_section] == null)
        {
            return;
        }
        if (Config.BindSkills[(int)_section].Length == 0)
        {
            return;
        }
        if (_section == ActiveSkillSection)
        {
            return;
        }
        // 这一步是核心，以后全看这里是多么的辛苦了，越是核心简化越累啊
        // 先清理老的技能绑定如果有      
        CleanBindSkills();

        // This is set after the clean-up and before rebuilding, so the section is recorded even if
        // no row survives filtering.
        ActiveSkillSection = _section;

        // Each row becomes one chain; its first element is the lead skill template, used for type
        // lookup and ownership filtering.
        int[][] temp = Config.BindSkills[(int)_section];

        List<int[]> spellArr = new List<int[]>();

        // For hero-table characters only rows whose lead skill is among the owned open spells are
        // kept; other characters keep every non-empty row.
        if(Config.IsHeroTable)  // 只有hero表格里才有此要求
        {
            List<OwnSpells> ls_Spells = new List<OwnSpells>();
            // A hero of the local player looks up its servant property by template id, then that
            // servant's open spells; anything else asks for the enemy's open spells by unique id.
            if (LocalPlayerControler.Instance.IsHero(MasterID))
            {
                ReceiveDataServantInPlayerProperty serProperty = LocalPlayerControler.Instance.GetServantInPlayerProperty(Master.TemplateID);
            
                LocalPlayerControler.Instance.GetOwnOpenSpells(serProperty.ID.Value, ref ls_Spells);
            }
            else
            {
                LocalPlayerControler.Instance.GetEnemyOwndOpenSpells(MasterID, ref ls_Spells);
            }
            Dictionary<int, int> ls_HasSpells = new Dictionary<int, int>();
            //加入这些技能到拥有列表
            for (int i = 0; i < ls_Spells.Count; i++)
            {
                // Dictionary.Add throws if the same spell id appears twice in ls_Spells.
                ls_HasSpells.Add((int)ls_Spells[i].SpellId, (int)ls_Spells[i].SpellId);
            }

            //全部技能数组里面过滤掉不符合技能开放等级的技能
            for (int i = 0; i < temp.Length; i++)
            {
                if (temp[i] != null && temp[i].Length > 0 && ls_HasSpells.ContainsKey(temp[i][0]))
                {
                    spellArr.Add(temp[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < temp.Length; i++)
            {
                if (temp[i] != null && temp[i].Length > 0)
                {
                    spellArr.Add(temp[i]);
                }
            }
        }

        if (spellArr.Count > 0)
        {
            // 这一步按优先级生成技能链，并将生成的技能节绑定到指定的技能节连中，生成的技能节也绑定到manager上
            for (int i = 0; i < spellArr.Count; i++)
            {

                // Rows are added in table order, which sets the order of chains inside each type
                // cell.
                AddSkillToChain(spellArr[i], _traceMessageMode);
            }
        }
    }

    /// <summary>
    /// The lead template decides the type, and rows whose type is not an export type are dropped.
    /// Rows sharing a type reuse one type cell, so each type ends with a single cell holding
    /// several chains.
    /// </summary>
    void AddSkillToChain(int[] _skills, bool _traceMessageMode)
    {
        SkillControllerContextConfigData.SkillType tempTypeIndicator = SkillControllerContextManager.Instance.SkillType(_skills[0]);

        // 假设我本身是主动型技能或者自动型技能，不绑定到技能链条上，为啥？因为这两种技能类型都是马上要去除的技能类型，先放着吧
        if(!SkillControllerContextConfigData.IsExportTypeSkill(tempTypeIndicator))
        {
            return;
        }

        // 假设以前绑定过这个类型的了
        SkillTypeCell tempTypeCell = null;
        if (BindSkillTypeCellsDict.ContainsKey(tempTypeIndicator))
        {
            tempTypeCell = BindSkillTypeCellsDict[tempTypeIndicator];
        }
        else
        {
            tempTypeCell = SkillTypeCell.GetInstance();
            tempTypeCell.Master = this;
            tempTypeCell.SkillChainType = tempTypeIndicator;
            // The cell is registered before any chain is added, so the dictionary lookup above
            // finds it for later rows of the same type.
            BindSkillTypeCellToMaster(tempTypeCell);
        }
        tempTypeCell.AddSkillToChain(_skills, _traceMessageMode);
    }

    /// <summary>
    /// Only normal-type cells count toward the attack distance; the SkillCell must already have its
    /// TypeMaster set.
    /// </summary>
    void BindNormalSkillDistance(SkillCell _cell)
    {        
        if (_cell.TypeMaster.SkillChainType != SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
        {
            return;
        }
        BindNormalSkillDistance(SkillControllerContextManager.Instance.GetSkillMaxAttackDistance(_cell.SkillTemplate));
    }

    void BindNormalSkillDistance(float _distance)
    {
        // Keeps the largest distance seen; starting from float.MinValue, the first value always
        // wins. For example, normal skills of 2.5 and 4 leave 4.
        mNormalSkillAttackDistance = Mathf.Max(mNormalSkillAttackDistance, _distance);
    }

    public bool ContainSkillType(SkillControllerContextConfigData.SkillType _skillType)
    {
        return BindSkillTypeCellsDict.ContainsKey(_skillType);
    }

    #region 一些控制辅助方法

    public float NormalSkillDistance
    {
        get
        {
            // Covers no normal skill bound (still float.MinValue) or all distances zero or less;
            // both return the config default.
            if (mNormalSkillAttackDistance <= 0f)
            {
                return SkillControllerContextConfigData.DefaultMaxAttackDis;
            }
            return mNormalSkillAttackDistance;
        }
    }

    public float NormalSkillMaxAtkLength()
    {
        return NormalSkillDistance;
    }

    /// <summary>
    /// True only for the configured sprint template, and then only when ValidRollSkill passes.
    /// </summary>
    public bool RollSkillCanVaild(int _skillTemplate)
    {
        if (!Config.HasSprintSkill)
        {
            return false;
        }

        if (Config.SprintSkill != _skillTemplate)
        {
            return false;
        }

        return ValidRollSkill;
    }

    // 有效判定还需要玩家角色主角色相关条件判定
    public bool ValidRollSkill
    {
        // The cooldown test is strict: with a 3 s cooldown fired at 10 s, time 13 still fails and
        // any later time passes.
        get
        {
            // 假设本角色此时无法使用技能
            if (!Entity.CanUseMoveSpell())
            {
                return false;
            }

            // 假设此时本角色有冲刺技能
            if (Config.HasSprintSkill)
            {
                // 冲刺技能<效验>
                // 冲刺技能必须满足CD要求方可使用
                if ((Time.time - mRollSkillLastFiredTime) > mRollSkillCoolDown)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }

    //设置冲刺技能CD已经开始
    void RollSkillIsExecuted()
    {
        if (Config.HasSprintSkill)
        {
            mRollSkillLastFiredTime = Time.time;
        }
    }

    /// <summary>
    /// Only a template bound in the current section can be locked. Every chain and type cell is
    /// reset first, so pending picks are dropped before the chain is told which skill to hold.
    /// </summary>
    public void LockSkill(int _skillTemplateID)
    {
        if (SkillTemplateBindSkillCellDict.ContainsKey(_skillTemplateID))
        {
            ForceResetAllSkillChainCell();
            ForceResetAllSkillTypeCell();

            mManualLockedSkill = SkillTemplateBindSkillCellDict[_skillTemplateID];
            mManualLockedSkill.HostChain.LockSkill(mManualLockedSkill);
        }
    }

    /// <summary>
    /// The lock is cleared only when the failed template is the locked one; failures of other
    /// skills leave it in place.
    /// </summary>
    public void SkillFail(int _skillTemplateID)
    {
        if (mManualLockedSkill == null)
        {
            return;
        }
        else
        {
            if (mManualLockedSkill.SkillTemplate != _skillTemplateID)
            {
                return;
            }
            else
            {
                mManualLockedSkill = null;
            }
        }
    }

    /// <summary>
    /// Chains are always reset and type cells by default, then the lock is dropped; unlike
    /// CleanBindSkills, the cells stay bound.
    /// </summary>
    public void ResetBindSkills(bool _includeTypeMaster = true)
    {
        ForceResetAllSkillChainCell();
        if (_includeTypeMaster)
        {
            ForceResetAllSkillTypeCell();
        }            
        LockedSkill = null;
    }

    /// <summary>
    /// Resets every bound chain except the one given.
    /// </summary>
    void ForceResetAllSkillChainCellExcludeSpecialChain(SkillChainCell _chain)
    {
        if (BindSkillChainCells.Count > 0)
        {
            for (int i = 0; i < BindSkillChainCells.Count; i ++)
            {
                SkillChainCell temp = BindSkillChainCells[i];
                if (temp != _chain)
                {
                    temp.ResetSkillChain();
                }
            }
        }
    }

    void ForceResetAllSkillChainCell()
    {
        if (BindSkillChainCells.Count > 0)
        {
            for (int i = 0; i < BindSkillChainCells.Count; i++)
            {
                SkillChainCell temp = BindSkillChainCells[i];
                temp.ResetSkillChain();
            }
        }
    }

    void ForceResetAllSkillTypeCellExcludeSpecialTypeCell(SkillTypeCell _cell)
    {
        if (BindSkillTypeCells.Count > 0)
        {
            for (int i = 0; i < BindSkillTypeCells.Count; i++)
            {
                SkillTypeCell temp = BindSkillTypeCells[i];
                if (temp != _cell)
                {
                    temp.ResetSkillTypeCell();
                }
            }
        }
        if (BindSkillTypeCells.Count > 0)
        {
            for (int i = 0; i < BindSkillTypeCells.Count; i++)
            {
                SkillTypeCell temp = BindSkillTypeCells[i];
                temp.ResetSkillTypeCell();
            }
        }
    }

    void ForceResetAllSkillTypeCell()
    {
        if (BindSkillTypeCells.Count > 0)
        {
            for (int i = 0; i < BindSkillTypeCells.Count; i++)
            {
                SkillTypeCell temp = BindSkillTypeCells[i];
                temp.ResetSkillTypeCell();
            }
        }
    }
    #endregion

    #region 管理辅助类
    bool HasLockedSkill
    {
        get
        {
            if (mManualLockedSkill == null)
            {
                return false;
            }
            return true;
        }
    }

    SkillCell LockedSkill
    {
        get
        {
            return mManualLockedSkill;
        }
        set
        {
            mManualLockedSkill = value;
        }
    }
    #endregion

    /// <summary>
    /// The template dictionary uses Add, so a template can be registered only once per section
    /// until CleanBindSkills runs.
    /// </summary>
    public void BindSkillCellToMaster(SkillCell _cell)
    {
        this.SkillTemplateBindSkillCellDict.Add(_cell.SkillTemplate, _cell);
        BindSkilCells.Add(_cell);
        
        BindNormalSkillDistance(_cell);
    }

    /// <summary>
    /// The chain is always listed for clean-up but indexed only if it has skills, keyed by its
    /// first one; a later chain with the same lead skill is not indexed.
    /// </summary>
    public void BindSkillChainCellToMaster(SkillChainCell _cell)
    {
        BindSkillChainCells.Add(_cell);
        if (_cell.BindSkills == null)
        {
            return;
        }

        if (_cell.BindSkills.Count == 0)
        {
            return;
        }
        if (!BindSkillChainCellsDict.ContainsKey(_cell.BindSkills[0].SkillTemplate))
        {
            BindSkillChainCellsDict.Add(_cell.BindSkills[0].SkillTemplate, _cell);
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a second cell of the same type; AddSkillToChain avoids that by
    /// reusing the existing cell.
    /// </summary>
    public void BindSkillTypeCellToMaster(SkillTypeCell _cell)
    {
        this.BindSkillTypeCells.Add(_cell);

        this.BindSkillTypeCellsDict.Add(_cell.SkillChainType, _cell);
    }

    /// <summary>
    /// Indexes are cleared and pooled cells returned: skills first, then chains, then type cells.
    /// The attack distance, sprint timer and lock are reset too, so any section change makes the
    /// sprint ready again.
    /// </summary>
    void CleanBindSkills()
    {
        if (SkillTemplateBindSkillCellDict.Count > 0)
        {
            SkillTemplateBindSkillCellDict.Clear();
        }
        if (BindSkillTypeCellsDict.Count > 0)
        {
            BindSkillTypeCellsDict.Clear();
        }
        if (BindSkillChainCellsDict.Count > 0)
        {
            BindSkillChainCellsDict.Clear();
        }

        if (BindSkilCells.Count > 0)
        {
            for (int i = 0; i < BindSkilCells.Count; i ++)
            {
                SkillCell.Discard(BindSkilCells[i]);
            }
            BindSkilCells.Clear();
        }
        if (BindSkillChainCells.Count > 0)
        {
            for (int i = 0; i < BindSkillChainCells.Count; i++)
            {
                SkillChainCell.Discard(BindSkillChainCells[i]);
            }
            BindSkillChainCells.Clear();
        }
        if (BindSkillTypeCells.Count > 0)
        {
            for (int i = 0; i < BindSkillTypeCells.Count; i++)
            {
                SkillTypeCell.Discard(BindSkillTypeCells[i]);
            }
            BindSkillTypeCells.Clear();
        }

        mNormalSkillAttackDistance = float.MinValue;
        mRollSkillLastFiredTime = float.MinValue;
        mManualLockedSkill = null;
    }

    #region 怪物boss的技能分段归属判定
    /// <summary>
    /// Sections are checked in order and the first one met wins, so config order sets precedence.
    /// ActionPar is divided by 100 first: an HP section with 5000 matches at HPPercent 50 or more,
    /// and a time section compares against GetAiStayTime. Section i gives stage i + 1.
    /// </summary>
    SkillStage MonsterBossSkillSection()
    {
        if (!Config.HasBindMonsterAction)
        {
            return SkillSelectHandler.SkillStage.STAGE_ERROR;
        }        

        // Without an entity there is no HP or stay time to test.
        if (Entity == null)
        {
            return SkillSelectHandler.SkillStage.STAGE_ERROR;
        }

        int tempHPPercent = Entity.HPPercent;
        for (int i = 0; i < Config.BindMonsterAction.Sections.Length; i++)
        {
            switch (Config.BindMonsterAction.Sections[i].ActionType)
            {
                case (int)SkillStageRefreshType.RefreshType_HPPercent:
                    if (tempHPPercent >= Config.BindMonsterAction.Sections[i].ActionPar / 100)
                    {
                        return SkillSelectHandler.TranSkillStage(i + 1);
                    }
                    break;
                case (int)SkillStageRefreshType.RefreshType_Time:
                    if (Entity.GetAiStayTime() >= Config.BindMonsterAction.Sections[i].ActionPar / 100)
                    {
                        return SkillSelectHandler.TranSkillStage(i + 1);
                    }
                    break;
                default:
                    break;
            }
        }

        return SkillSelectHandler.SkillStage.STAGE_ERROR;
    }
    #endregion

    #region 外部调用接口

    // 怪物技能项目么得啦，整个技能段绑定算了吧
    public void ReBindSkills()
    {
        // Bosses with monster actions start at the stage their current HP or time matches, falling
        // back to the self section; all others use the self section. If that section is already
        // active, nothing is rebuilt.
        if (Config.IsBoss)
        {
            if (Config.HasBindMonsterAction)
            {
                SkillSelectHandler.SkillStage tempStage = MonsterBossSkillSection();
                if (tempStage == SkillStage.STAGE_ERROR)
                {
                    BindSkillSection(SkillSelectHandler.SkillStage.STAGE_SelfSection);
                }
                else
                {
                    BindSkillSection(tempStage);
                }
            }
            else
            {
                BindSkillSection(SkillSelectHandler.SkillStage.STAGE_SelfSection);
            }
        }
        else
        {
            BindSkillSection(SkillSelectHandler.SkillStage.STAGE_SelfSection);
        }
    }

    // 绑定角色 
    public void BindCharacter(iCharacterControllerBaseInterface _master)
    {
        mMaster = _master;

        BindCharacterUniqueID = mMaster.ID;
        BindCharacterTemplateID = mMaster.TemplateID;
        mConfig = mMaster.Config;

        // Reset to Ready so the BindSkillSection call below is never skipped as already active.
        ActiveSkillSection = SkillStage.STAGE_Ready;

        mNormalSkillAttackDistance = float.MinValue;

        kEntity = GameEntityManager.Get(BindCharacterUniqueID);
        // Without a battle entity the host and config stay set, but no skills are bound.
        if (kEntity == null)
        {
            return;
        }
        if (Config.IsBoss)
        {
            if (Config.HasBindMonsterAction)
            {
                SkillSelectHandler.SkillStage tempStage = MonsterBossSkillSection();
                if (tempStage == SkillStage.STAGE_ERROR)
                {
                    BindSkillSection(SkillSelectHandler.SkillStage.STAGE_SelfSection);
                }
                else
                {
                    BindSkillSection(tempStage);
                }
            }
            else
            {
                BindSkillSection(SkillSelectHandler.SkillStage.STAGE_SelfSection);
            }
        }
        else
        {
            BindSkillSection(SkillSelectHandler.SkillStage.STAGE_SelfSection);
        }

        if (Config.HasSprintSkill)
        {
            float tempCD = 0f;
            int tempSpell = 100;
            SkillControllerContextConfigData tempConfigData = null;
            // Only the cooldown is kept from the sprint skill's config data; if the lookup fails,
            // the previous cooldown stays.
            if (SkillControllerContextManager.Instance.GetSkillConfigData(Config.SprintSkill, ref tempConfigData, ref tempCD, ref tempSpell))
            {
                mRollSkillCoolDown = tempCD;
                mRollSkillLastFiredTime = float.MinValue;
            }
        }
    }

    // 脱离角色
    public void UnbindCharacter()
    {
        // Cells go back to their pools before the host references are dropped.
        CleanBindSkills();

        BindCharacterUniqueID = cCharacterManager.ErrorUniqueCharacterID;
        BindCharacterTemplateID = 0;

        mMaster = null;
        mConfig = null;
        ActiveSkillSection = SkillSelectHandler.SkillStage.STAGE_Ready;

        kEntity = null;
    }
    #endregion

    #region 生命周期控制

    public override void InitObject()
    {
        base.InitObject();
    }

    public override void Destroy()
    {
        base.Destroy();
        // Returns any still-bound cells to their pools.
        CleanBindSkills();
    }

    #endregion

    /**
     * 外部接口
     */
    #region external support
    public CharacterConfigDefine Config
    {
        get
        {
            return mConfig;
        }
    }

    public ulong MasterID {
        get
        {
            return BindCharacterUniqueID;
        }
    }
    public iCharacterControllerBaseInterface Master
    {
        get
        {
            return mMaster;
        }
    }

    public GameBattleEntity Entity
    {
        get
        {
            return kEntity;
        }
    }

    /// <summary>
    /// Needs a bound Master; true while the host is manually controlled and auto play is off.
    /// </summary>
    public bool RestrictNormalSkill
    {
        get
        {
            return Master.Manual && !ManualAutoPlayModuleManager.AutoPlay;
        }
    }

    #endregion

    /**
     * 管理接口
     */
    #region 管理 - 获取技能管理实例
    public static SkillSelectHandler GetInstance()
    {
        // Handlers are pooled; each should go back through Discard after UnbindCharacter, as
        // SkillSelectHandlerManager does.
        return SimpleObjectPoolManager.Instance.GetObject<SkillSelectHandler>((int)eManagerObjectPoolNumber.MOP_SkillManagerHandler, (int)eManagerObjectPoolNumber.MOP_SkillManagerHandler, (int)eSimpleObjectBeforeDestroyType.MOBDT_NoOperation);
    }
    public static void Discard(SkillSelectHandler _handler)
    {
        if (_handler == null)
        {
            return;
        }
        SimpleObjectPoolManager.Instance.Discard<SkillSelectHandler>(_handler);
    }
    #endregion
}
