/*
 * Reads the first saved enemy entry on the union copy window and derives a group number from its
 * trigger ID. It returns that number in TriggerID and sends the level event "Group_" plus the
 * number.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("帮派副本关卡逻辑，保存上次战斗内怪的节点，以及血量")]
    public class FactionLevelLogicSaveGroupIDAndHP : FsmStateAction
    {
        //-------------------------
        [ActionSection("返回值")]
        [Tooltip("GroupID返回上一次打完的节点")]
        [RequiredField]
        public FsmInt TriggerID;

        public override void OnEnter()
        {
            int TheTriggerID = 0;

            //机关怪没有保存数据
            if (AllWndInstance.Instance.UIUnionCopyWndInstance.ForStartEnterFactionEnemyList.Count <= 0)
            {
                return;
            }

            uint HpID = AllWndInstance.Instance.UIUnionCopyWndInstance.ForStartEnterFactionEnemyList[0].TriggerID;
            // The division is integer division, so 1203 gives group 12 and the event Group_12. An
            // empty list returns early without touching TriggerID.
            TheTriggerID = Mathf.FloorToInt(HpID / 100);
            string TriggerIDStr = "Group_" + TheTriggerID.ToString();
            TriggerID.Value = TheTriggerID;
            LevelMainLogicModule.SendLevelFsmEvent(TriggerIDStr);
        }
    }
}
