/// <summary>
/// A skill a battle unit may choose: its table values and its cooldown. Times are in hundredths of a
/// second on the ViTimerInstance.Time1970 clock, like the table's CD.
/// </summary>
public class GameSkillData
{
    /// <summary>The spell table's SkillType values (SpellStruct3.SkillTypeEnum) the selection reads.</summary>
    public enum eType
    {
        normal = 1,
        hp = 3,
        passive = 8,
    }

    public enum eCostType
    {
        None,
        Current,
        Percent,
    }

    public enum eConditionType
    {
        None,
        HpGE,
        HpLT,
    }

    public string SkillName;
    public int ID;
    public int Type;
    public int CD;
    public int CostType;
    public int CostValue;
    public int Weight;
    public int ConditionType;
    public int ConditionValue;
    public int CastRang;
    public int NextSkill;
    public int Interval;
    public bool IsMoveMent;
    public int UseChance;
    public int MinCount;
    public int EndSkill;
    public bool IsSelected;

    private long _endTime;

    public GameSkillData(string skillName, int id, int type, int cd, int costType, int costValue, int weight,
        int conditionType, int conditionValue, int castRang, int nextSkill, int interval, int movement,
        int useChance, int minCount)
    {
        SkillName = skillName;
        ID = id;
        Type = type;
        CD = cd;
        CostType = costType;
        CostValue = costValue;
        Weight = weight;
        ConditionType = conditionType;
        ConditionValue = conditionValue;
        CastRang = castRang;
        NextSkill = nextSkill;
        Interval = interval;
        IsMoveMent = movement != 0;
        UseChance = useChance;
        MinCount = minCount;
        EndSkill = id;
    }

    /// <summary>True when the skill is followed by another (NextSkill).</summary>
    public bool Next
    {
        get { return NextSkill != 0; }
    }

    /// <summary>The cooldown left, 0 once it has run out.</summary>
    public float CDTime
    {
        get
        {
            long left = _endTime - ViTimerInstance.Time1970;
            return left > 0 ? left : 0;
        }
    }

    public bool IsInCD
    {
        get { return CDTime > 0; }
    }

    public void StartCD()
    {
        _endTime = ViTimerInstance.Time1970 + CD;
    }

    public long GetEndTime()
    {
        return _endTime;
    }

    public void SetEndTime(long endTime)
    {
        _endTime = endTime;
    }

    /// <summary>Ends the cooldown the given number of seconds from now.</summary>
    public void SetEndCdTime(long seconds)
    {
        _endTime = ViTimerInstance.Time1970 + seconds * 100;
    }

    public void SetEndSkill(int endSkill)
    {
        EndSkill = endSkill;
    }
}
