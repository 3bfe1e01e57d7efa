/// <summary>
/// Passes only when the evaluate argument equals the event name stored at construction.
/// </summary>
public class ConditionServerEvent : ConditionCheckerBase
{
    private string eventname;

    public ConditionServerEvent(string param)
    {
        eventname = param;
    }

    override public bool evaluateCondition(string param)
    {
        return (param == eventname);
    }
}
