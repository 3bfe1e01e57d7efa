/*
 * Passes when the parsed role ID is not among the values of the formation dictionary for the
 * battle queue shown in the formation window.
 */
using System.Collections.Generic;
using Assets.Script.Game;


/// <summary>
/// The dictionary's values are searched, not its keys.
/// </summary>
public class ConditionNoRoleInFormation : ConditionCheckerBase
{
    private int roleid;

    public ConditionNoRoleInFormation(string param)
    {
        roleid = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        Dictionary<int, int> formationDic = BattleFormationManager.Instance.FormationDic(AllWndInstance.Instance.FormationWndInstance.IBattleQueueID);
        return (!formationDic.ContainsValue(roleid));
    }
}
