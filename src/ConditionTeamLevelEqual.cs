/// <summary>
/// Passes only when the local player's Level exactly equals the parsed value; level 11 fails
/// against 10.
/// </summary>
public class ConditionTeamLevelEqual : ConditionCheckerBase
{
    private int levelReq;

    public ConditionTeamLevelEqual(string param)
    {
        levelReq = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        return (Player.LocalPlayer.Property.Level.Value == levelReq);
    }
}
