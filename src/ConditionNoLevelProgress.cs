/// <summary>
/// Inverse of ConditionLevelProgress: passes when IsSpaceOpen(levelid, false) reports the parsed
/// level ID as not open.
/// </summary>
public class ConditionNoLevelProgress : ConditionCheckerBase
{
    private uint levelid;

    public ConditionNoLevelProgress(string param)
    {
        levelid = uint.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(levelid, false);
        return isOpen == false;
    }
}
