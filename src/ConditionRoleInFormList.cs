/// <summary>
/// Passes when any servant in the local player's ServantInPlayerPropertyList array has a TemplateID
/// equal to the parsed role ID; no formation data is read.
/// </summary>
public class ConditionRoleInFormList : ConditionCheckerBase
{
    private int roleid;

    public ConditionRoleInFormList(string param)
    {
        roleid = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        foreach (var item in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if (item.Property.TemplateID.Value == roleid)
            {
                return true;
            }
        }
        return false;
    }
}
