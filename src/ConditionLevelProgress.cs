/// <summary>
/// Passes when LocalPlayerControler.IsSpaceOpen, called with false as its second argument, reports
/// the level ID parsed at construction as open.
/// </summary>
public class ConditionLevelProgress : ConditionCheckerBase
{
    private uint levelid;

    public ConditionLevelProgress(string param)
    {
        levelid = uint.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(levelid, false);
        return isOpen;
    }
}
