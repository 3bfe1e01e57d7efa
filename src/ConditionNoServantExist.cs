/// <summary>
/// Passes when no servant in the local player's list has a Property.ID equal to the parsed ID;
/// unlike ConditionServantExist, it compares ID rather than TemplateID.
/// </summary>
public class ConditionNoServantExist : ConditionCheckerBase
{
    private int servantId;

    public ConditionNoServantExist(string param)
    {
        servantId = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; i++)
        {
            if (servantId == (long)Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.ID)
            {
                return false;
            }
        }
        return true;
    }
}
