using System.Collections.Generic;

/// <summary>
/// 一个角色模板依赖的技能：出生技、冲刺技与各技能槽绑定的技能，预加载时按使用次数准备技能实例
/// </summary>
[System.Serializable]
public class CharacterResDepDesc
{
    /// <summary>
    /// 角色的技能配置
    /// </summary>
    [System.Serializable]
    public class SkillConfig
    {
        /// <summary>
        /// 技能槽 → 等级 → 技能编号
        /// </summary>
        public int[][][] BindSkills;
        public int BornSkill;
        public int SprintSkill;
    }

    public int TemplateID;
    public SkillConfig Config;

    private Dictionary<int, int> mSkillDepCountDict = new Dictionary<int, int>();

    /// <summary>
    /// Counts how often each skill appears in the config, so a skill bound in several slots gets
    /// as many preloaded instances.
    /// </summary>
    public void Merge()
    {
        mSkillDepCountDict.Clear();
        if (Config == null)
        {
            return;
        }
        AddSkill(Config.BornSkill);
        AddSkill(Config.SprintSkill);
        if (Config.BindSkills == null)
        {
            return;
        }
        foreach (int[][] _slot in Config.BindSkills)
        {
            if (_slot == null)
            {
                continue;
            }
            foreach (int[] _level in _slot)
            {
                if (_level == null)
                {
                    continue;
                }
                foreach (int _skill in _level)
                {
                    AddSkill(_skill);
                }
            }
        }
    }

    private void AddSkill(int _skillID)
    {
        if (_skillID <= 0)
        {
            return;
        }
        int _count;
        mSkillDepCountDict.TryGetValue(_skillID, out _count);
        mSkillDepCountDict[_skillID] = _count + 1;
    }

    /// <summary>
    /// How many instances of the skill this character needs; 1 for a skill it does not list.
    /// </summary>
    public int DepCount(int _skillID)
    {
        int _count;
        if (mSkillDepCountDict.TryGetValue(_skillID, out _count))
        {
            return _count;
        }
        return 1;
    }
}
