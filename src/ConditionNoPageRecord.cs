/// <summary>
/// Passes when GuideGroup.TestOnlineRecord returns false for the record number parsed in the
/// constructor.
/// </summary>
public class ConditionNoPageRecord : ConditionCheckerBase
{
    private int recordReq;

    public ConditionNoPageRecord(string param)
    {
        recordReq = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        return (GuideGroup.TestOnlineRecord(recordReq) == false);
    }
}
