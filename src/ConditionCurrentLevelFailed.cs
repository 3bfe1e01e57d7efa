/// <summary>
/// Passes when cGameChiefDispatcher.ChallengeSellteIsSuccess is false; the constructor argument is
/// ignored.
/// </summary>
public class ConditionCurrentLevelFailed : ConditionCheckerBase
{

    public ConditionCurrentLevelFailed(string param)
    {
    }

    override public bool evaluateCondition(string param)
    {
        return !cGameChiefDispatcher.ChallengeSellteIsSuccess;
    }
}
