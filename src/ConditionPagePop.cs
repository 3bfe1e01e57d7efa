/// <summary>
/// Passes only when the evaluate argument equals the page name stored at construction.
/// </summary>
public class ConditionPagePop : ConditionCheckerBase
{
    private string poppagename;
    
    public ConditionPagePop(string param )
    {
        poppagename = param;
    }

    override public bool evaluateCondition(string param)
    {
        return (param == poppagename);
    }
}
