public class GameSkillData
{
    public enum eType
    {
        hp,
        normal,
        passive,
    }
    public enum eCostType
    {
        Current,
        None,
        Percent,
    }
    public enum eConditionType
    {
        HpGE,
        HpLT,
        None,
    }
}
