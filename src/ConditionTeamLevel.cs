/// <summary>
/// Passes when the local player's Level is at least the parsed value; for example, level 12 passes
/// against 10.
/// </summary>
public class ConditionTeamLevel : ConditionCheckerBase
{
    private int levelReq;

    public ConditionTeamLevel(string param)
    {
        levelReq = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        return (Player.LocalPlayer.Property.Level.Value >= levelReq);
    }
}
