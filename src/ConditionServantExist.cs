/// <summary>
/// Passes when any servant in the local player's list has a TemplateID equal to the parsed ID,
/// stopping at the first match; an empty list gives false.
/// </summary>
public class ConditionServantExist : ConditionCheckerBase
{
    private int servantId;

    public ConditionServantExist(string param)
    {
        servantId = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; i++)
        {
            if (servantId == Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value)
            {
                return true;
            }
        }
        return false;
    }
}
