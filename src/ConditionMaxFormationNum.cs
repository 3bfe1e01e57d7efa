/*
 * Checks that the battle formation for the queue shown by FormationWndInstance has no more entries
 * than a limit parsed from the constructor string.
 */
using System;
using System.Collections.Generic;
using Assets.Script.Game;


/// <summary>
/// Example: with a limit of 3, a formation holding 3 entries passes and one holding 4 fails.
/// </summary>
public class ConditionMaxFormationNum : ConditionCheckerBase
{
    private int maxnum;

    public ConditionMaxFormationNum(string param)
    {
        maxnum = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        Dictionary<int, int> formationDic = BattleFormationManager.Instance.FormationDic(AllWndInstance.Instance.FormationWndInstance.IBattleQueueID);
        return (formationDic.Count <= maxnum);
    }
}
