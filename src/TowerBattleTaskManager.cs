/*
 * Tracks one tower-battle task: a chain of stage conditions read from ViSealedDB, plus the star
 * count those conditions award. InitData loads the first node. Battle events then arrive through
 * updateComboCount, updateBattleTime, onServantDead and onServantHpPercent. Each event is ignored
 * unless it matches the current node's condition type, and each pushes progress to the HUD's tower
 * container. When a threshold is met, UpdateTask advances to the next node or finishes the chain.
 * Every step changes rewardStarCount and calls CmpTask on the HUD. The animated star row reads
 * rewardStarCount back through Instance.
 */
using System;
using UnityEngine;

class TowerBattleTaskManager
{
    private int skillCount = 0;
    private int comboCount = 0;
    private int battleTime = 0;
    private int servantDeadCount = 0;
    private int servantMinHpPercent = 100;
    public bool taskCmp = false;
    private int nodeIndex = 0;
    public int rewardStarCount = 0;
    private int conditionParamter = 0;
    private CraftSpaceCondition conditionNode = null;
    private CraftSpaceCondition.StageNode stageNode = null;
    private ConditionStruct conditionStruct = null;
    static TowerBattleTaskManager _instance = null;
    /// <summary>
    /// Created on first read and then reused. State is cleared between uses by ResetTaskData and
    /// InitData, not by replacing the instance.
    /// </summary>
    public static TowerBattleTaskManager Instance
    {
        get 
        {
            if (_instance == null)
                _instance = new TowerBattleTaskManager();
            return _instance;
        }
    }
    /// <summary>
    /// Needs InitData to have run, or conditionStruct is null and this throws. Combo and
    /// battle-time names are format strings that take Paramter1 as {0}. Any other type returns the
    /// name unchanged.
    /// </summary>
    public string TaskDesc() {
        string desc = conditionStruct.Name;
        if (conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Passive_Combo_Count)
        {
            desc = string.Format(conditionStruct.Name, conditionStruct.Paramter1);
        }
        else if (conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Battle_Time)
        {
            desc = string.Format(conditionStruct.Name, conditionStruct.Paramter1);
        }
        return desc;
    }
    /// <summary>
    /// Always restarts at node 0, because ResetTaskData zeroes nodeIndex before the array lookup.
    /// </summary>
    public void InitData(int craftConditionIndex) {
        ResetTaskData();
        conditionNode = ViSealedDB<CraftSpaceCondition>.Data(craftConditionIndex);
        stageNode = conditionNode.StageNodeList.Array[nodeIndex];
        conditionStruct = ViSealedDB<ConditionStruct>.Data(stageNode.ConditionID);
        // An empty parameter counts as 0. Non-numeric text makes Convert.ToInt32 throw a
        // FormatException.
        conditionParamter = Convert.ToInt32(conditionStruct.Paramter1 == string.Empty ? "0" : conditionStruct.Paramter1);
        // These three types start with all 3 stars, and meeting their threshold takes one away.
        // Other types start at 0 and earn stars.
        if (conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Battle_Time ||
            conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Servant_Dead_Count ||
            conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Servant_HP_Percent)
            rewardStarCount = 3;
        else 
            rewardStarCount = 0;
    }
    /// <summary>
    /// Nulling conditionStruct makes every event method return early until InitData runs again.
    /// rewardStarCount, conditionNode and conditionParamter are left as they are.
    /// </summary>
    public void ResetTaskData()
    {
        comboCount = 0;
        skillCount = 0;
        battleTime = 0;
        servantDeadCount = 0;
        servantMinHpPercent = 100;
        nodeIndex = 0;
        conditionStruct = null;
        taskCmp = false;
    }
    /// <summary>
    /// Runs only when the current node's threshold has just been met.
    /// </summary>
    private void UpdateTask()
    {
        if (taskCmp) 
            return;
        bool showReward = false;
        // A chain of length 1 finishes on its first success, since index 0 is already the last
        // one.
        if (nodeIndex == conditionNode.StageNodeList.Array.Length - 1) {
            taskCmp = true;
            // 弹出获奖界面
            if (conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Battle_Time ||
                conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Servant_Dead_Count ||
                conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Servant_HP_Percent)
            {
                rewardStarCount--;
                showReward = false;
            }
            else
            {
                rewardStarCount++;
                showReward = true;
            }
            AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.CmpTask(showReward);
            return;
        } else {
            nodeIndex++;
        }
        // The counters are not cleared when the node advances. A following node of the same type
        // starts from the totals already gathered. The star change below depends on the newly
        // loaded node's type, not on the node just completed.
        stageNode = conditionNode.StageNodeList.Array[nodeIndex];
        conditionStruct = ViSealedDB<ConditionStruct>.Data(stageNode.ConditionID);
        conditionParamter = Convert.ToInt32(conditionStruct.Paramter1 == string.Empty ? "0" : conditionStruct.Paramter1);
        if (conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Battle_Time ||
            conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Servant_Dead_Count ||
            conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Servant_HP_Percent)
        {
            rewardStarCount--;
            showReward = false;
        }
        else
        {
            rewardStarCount++;
            showReward = true;
        }
        AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.CmpTask(showReward);
    }

    public void updateComboCount(int count) {
        if (taskCmp)
            return;
        if (conditionStruct == null) return;
        // Only a higher combo than any seen so far counts, so a reset combo of 1 after a peak of 8
        // is ignored.
        if (count <= comboCount) return;
        if (conditionStruct.ConditionType.Value != (int)ReceiveCondition.ConditionTypeEnum.Passive_Combo_Count) return;
        comboCount = count;
        AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.updateTaskView(conditionStruct, comboCount);
        if (comboCount >= conditionParamter)
            UpdateTask();
    }

    public void updateBattleTime(int time) {
        if (taskCmp)
            return;
        if (conditionStruct == null) return;
        if (time <= battleTime) return;
        if (conditionStruct.ConditionType.Value != (int)ReceiveCondition.ConditionTypeEnum.Battle_Time) return;
        battleTime = time;
        AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.updateTaskView(conditionStruct, battleTime);
        // Strictly greater. With Paramter1 "60", a time of 60 does nothing and 61 triggers
        // UpdateTask. If that was the only node, rewardStarCount drops from 3 to 2 and
        // CmpTask(false) is sent.
        if (battleTime > conditionParamter)
            UpdateTask();
    }

    public void onServantDead() {
        if (taskCmp)
            return;
        if (conditionStruct == null) return;
        if (conditionStruct.ConditionType.Value != (int)ReceiveCondition.ConditionTypeEnum.Servant_Dead_Count) return;
        servantDeadCount++;
        AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.updateTaskView(conditionStruct, servantDeadCount);
        if (servantDeadCount >= conditionParamter)
            UpdateTask();
    }

    public void onServantHpPercent(int percent)
    {
        if (taskCmp)
            return;
        if (conditionStruct == null) return;
        if (conditionStruct.ConditionType.Value != (int)ReceiveCondition.ConditionTypeEnum.Servant_HP_Percent) return;
        // Each report below the parameter triggers at once. No minimum is stored, and there is no
        // HUD progress update for this type.
        if (percent < conditionParamter)
            UpdateTask();
    }

}
