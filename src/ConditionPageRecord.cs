/// <summary>
/// Passes when GuideGroup.TestOnlineRecord returns true for the record number parsed in the
/// constructor.
/// </summary>
public class ConditionPageRecord : ConditionCheckerBase
{
    private int recordReq;

    public ConditionPageRecord(string param)
    {
        recordReq = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        return GuideGroup.TestOnlineRecord(recordReq);
    }
}
