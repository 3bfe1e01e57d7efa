/// <summary>
/// Finds the first servant in the local player's list with TemplateID 1027 and passes if its
/// HeroStar is at most the parsed value; it fails when no such servant exists.
/// </summary>
public class ConditionLinLinLinStartLessEqual : ConditionCheckerBase
{
    private int levelReq;

    public ConditionLinLinLinStartLessEqual(string param)
    {
        levelReq = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count; i++)
        {
            if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID == 1027)
            {
                return ((int)Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.HeroStar <= levelReq);
            }
        }
        return false;
    }
}
