/*
 * Keeps one lazily created shared instance that records, for each character ID and skill ID, the
 * Time.time of the last StartSkill call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能冷却记录：记录每个角色每个技能最近一次开始冷却的时间
/// </summary>
public class SkillCDManager
{
    private static SkillCDManager _mInstance = null;
    public static SkillCDManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillCDManager();
            }
            return _mInstance;
        }
    }

    private Dictionary<ulong, Dictionary<uint, float>> mStartTimes = new Dictionary<ulong, Dictionary<uint, float>>();

    public void StartSkill(ulong _id, uint _skillID)
    {
        Dictionary<uint, float> _skills;
        if (!mStartTimes.TryGetValue(_id, out _skills))
        {
            _skills = new Dictionary<uint, float>();
            mStartTimes.Add(_id, _skills);
        }
        // The inner dictionary is created on a character's first call. The indexer then replaces
        // any earlier time, so only the latest start of each skill is kept.
        _skills[_skillID] = Time.time;
    }
}
