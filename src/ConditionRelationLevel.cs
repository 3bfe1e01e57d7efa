/// <summary>
/// Passes when the IntimateLevel of the friend fetched with GetFriendByid(1) is at least the parsed
/// level.
/// </summary>
public class ConditionRelationLevel : ConditionCheckerBase
{
    private int levelReq;

    public ConditionRelationLevel(string param)
    {
        levelReq = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        return ((int)LocalPlayerControler.Instance.GetFriendByid(1).IntimateLevel >= levelReq);
    }
}
