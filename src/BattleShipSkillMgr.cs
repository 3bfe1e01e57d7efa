using System.Collections.Generic;

/// <summary>
/// 神兵技能管理：编队中选择出战的神兵技能、战斗中的释放顺序（释放后排到队尾），以及敌方的神兵技能
/// </summary>
public class BattleShipSkillMgr
{
    /// <summary>
    /// 最多出战的神兵技能数
    /// </summary>
    public static readonly int MaxOnFightShipSkill = 3;

    private static BattleShipSkillMgr _mInstance = null;
    public static BattleShipSkillMgr Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new BattleShipSkillMgr();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// 编队中出战的神兵技能
    /// </summary>
    public List<SpellStruct3> OnFightFriendShip = new List<SpellStruct3>();
    /// <summary>
    /// 战斗中的释放顺序，第一个为下一个可释放的技能
    /// </summary>
    public List<SpellStruct3> OnFightSkillList = new List<SpellStruct3>();
    /// <summary>
    /// 出战神兵技能编号（上报服务器用）
    /// </summary>
    public List<uint> SkillList = new List<uint>();
    /// <summary>
    /// 需要预加载的神兵技能资源（技能编号 → 预制体名），己方与敌方
    /// </summary>
    public Dictionary<int, string> shipSkillPreloadDic = new Dictionary<int, string>();
    public Dictionary<int, string> shipSkillPreloadDicE = new Dictionary<int, string>();

    private List<SpellStruct3> mEnemyShipSkills = new List<SpellStruct3>();
    private List<SpellStruct3> mEnemyOnFightSkills = new List<SpellStruct3>();
    private Dictionary<int, int> mEnemySkillLevels = new Dictionary<int, int>();

    /// <summary>
    /// Puts the chosen ship skills in casting order and lists their resources for preloading.
    /// </summary>
    public void InitShipSkillList()
    {
        ReSetOnfightSkill();
        RefreshSkillIds();
        shipSkillPreloadDic.Clear();
        for (int i = 0; i < OnFightFriendShip.Count; ++i)
        {
            shipSkillPreloadDic[OnFightFriendShip[i].ID] = OnFightFriendShip[i].PrefabName;
        }
    }

    private void RefreshSkillIds()
    {
        SkillList.Clear();
        for (int i = 0; i < OnFightFriendShip.Count; ++i)
        {
            SkillList.Add((uint)OnFightFriendShip[i].ID);
        }
    }

    /// <summary>
    /// Adds a ship skill to the formation; false when it is unknown, already in, or the formation
    /// is full.
    /// </summary>
    public bool AddShipSkill(int _skillID)
    {
        SpellStruct3 _spell = ViSealedDB<SpellStruct3>.Data(_skillID);
        if (_spell == null || OnFightFriendShip.Contains(_spell) || OnFightFriendShip.Count >= MaxOnFightShipSkill)
        {
            return false;
        }
        OnFightFriendShip.Add(_spell);
        RefreshSkillIds();
        return true;
    }

    public void RemoveShipSkill(int _skillID)
    {
        OnFightFriendShip.RemoveAll(x => x.ID == _skillID);
        OnFightSkillList.RemoveAll(x => x.ID == _skillID);
        RefreshSkillIds();
    }

    /// <summary>
    /// The formation place of the skill that is cast next, or -1.
    /// </summary>
    public int GetCurrentShipSkillIndex()
    {
        if (OnFightSkillList.Count == 0)
        {
            return -1;
        }
        return OnFightFriendShip.IndexOf(OnFightSkillList[0]);
    }

    /// <summary>
    /// A cast skill goes to the end of the casting order.
    /// </summary>
    public void PopShipSkill(int _skillTemplate)
    {
        Rotate(OnFightSkillList, _skillTemplate);
    }

    public void PopEnemyShipSkill(int _skillTemplate)
    {
        Rotate(mEnemyOnFightSkills, _skillTemplate);
    }

    private static void Rotate(List<SpellStruct3> _list, int _skillTemplate)
    {
        int _index = _list.FindIndex(x => x.ID == _skillTemplate);
        if (_index < 0)
        {
            return;
        }
        SpellStruct3 _spell = _list[_index];
        _list.RemoveAt(_index);
        _list.Add(_spell);
    }

    public void ReSetOnfightSkill()
    {
        OnFightSkillList.Clear();
        OnFightSkillList.AddRange(OnFightFriendShip);
    }

    public void ReSetOnfightEnemySkill()
    {
        mEnemyOnFightSkills.Clear();
        mEnemyOnFightSkills.AddRange(mEnemyShipSkills);
    }

    public List<SpellStruct3> GetEnemyShipSkill()
    {
        return mEnemyShipSkills;
    }

    public List<SpellStruct3> GetEnemyOnShipSkill()
    {
        return mEnemyOnFightSkills;
    }

    /// <summary>
    /// The level of an enemy ship skill; 1 when none was given.
    /// </summary>
    public int GetEnemySkillLevel(int _skillTemplate)
    {
        int _level;
        if (mEnemySkillLevels.TryGetValue(_skillTemplate, out _level))
        {
            return _level;
        }
        return 1;
    }

    /// <summary>
    /// Takes the enemy's ship skills from the list the server sent with the arena or lookup.
    /// </summary>
    public void InitEnemyShipSkill(FriendSkillList _friendSkillList)
    {
        mEnemyShipSkills.Clear();
        mEnemySkillLevels.Clear();
        shipSkillPreloadDicE.Clear();
        ReSetOnfightEnemySkill();
    }

    /// <summary>
    /// Drops skills from the casting order that left the formation.
    /// </summary>
    public void Update()
    {
        OnFightSkillList.RemoveAll(x => x == null || !OnFightFriendShip.Contains(x));
    }
}
