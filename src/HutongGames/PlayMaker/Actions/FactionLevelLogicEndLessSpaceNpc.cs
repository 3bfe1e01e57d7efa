/*
 * Decides where a faction-copy level goes after each monster wave. It counts entries in TimesNum
 * against TotalTimesNum and sends a level FSM event. A jump target stored on the union copy window
 * overrides the custom target, and a change of target restarts the count at 1. The action never
 * calls Finish, and it does nothing once the level is settled.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("帮派副本关卡逻辑,无限刷怪，可手动设置刷的次数")]
    public class FactionLevelLogicEndLessSpaceNpc : FsmStateAction
    {
        //-------------------------
        [Tooltip("发送事件，前往之前节点")]
        public FsmString thePreEventID = null;

        [Tooltip("发送事件，前往下一个节点")]
        public FsmString theNextEventID = null;

        [Tooltip("发送事件，前往一个自定义节点")]
        public FsmString theCustomTargetEventID = null;


        [Tooltip("累加，刷怪的次数")]
        [RequiredField]
        public FsmInt TimesNum;

        [Tooltip("当前GourpID下可刷怪的总次数")]
        [RequiredField]
        public FsmInt TotalTimesNum;

        [Tooltip("用于设置GourpID")]
        [RequiredField]
        public FsmInt TriggerID;
        //-------------------------
        public override void OnEnter()
        {
            if (LevelConditionManager.IsSettle)
            {
                return;
            }

            TimesNum.Value++;
            if (!string.IsNullOrEmpty(AllWndInstance.Instance.UIUnionCopyWndInstance.theNextGoToGroupBornID))
            {
                // Switching to a different target counts this entry as the first one for that
                // target.
                if (!theCustomTargetEventID.Value.Equals(AllWndInstance.Instance.UIUnionCopyWndInstance.theNextGoToGroupBornID))
                {
                    TimesNum.Value = 1;
                }
                theCustomTargetEventID.Value = AllWndInstance.Instance.UIUnionCopyWndInstance.theNextGoToGroupBornID;
            }

            if (!string.IsNullOrEmpty(theCustomTargetEventID.Value))
            {
                // A total of 0 means the custom target is taken on the first entry. Before the
                // jump, the window's stored target is replaced by theNextEventID.
                if (TotalTimesNum.Value == 0 || TimesNum.Value >= TotalTimesNum.Value)
                {
                    GameWorld.Instance.Scene.FactionCopyRebirth();
                    AllWndInstance.Instance.UIUnionCopyWndInstance.theNextGoToGroupBornID = theNextEventID.Value;
                    LevelMainLogicModule.SendLevelFsmEvent(theCustomTargetEventID.Value);
                    return;
                }
            }

            // For example, with TimesNum 1 on entry and TotalTimesNum 3, the count becomes 2 and
            // the state goes back to thePreEventID; at 3 it moves on to theNextEventID. An empty
            // event name falls back to TriggerGroupInvalidEvent for TriggerID.
            if (TimesNum.Value >= TotalTimesNum.Value)
            {
                if (string.IsNullOrEmpty(theNextEventID.Value))
                {
                    LevelMainLogicModule.TriggerGroupInvalidEvent(TriggerID.Value);
                }
                else
                {
                    LevelMainLogicModule.SendLevelFsmEvent(theNextEventID.Value);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(thePreEventID.Value))
                {
                    LevelMainLogicModule.TriggerGroupInvalidEvent(TriggerID.Value);
                }
                else
                {
                    GameWorld.Instance.Scene.FactionCopyRebirth();
                    LevelMainLogicModule.SendLevelFsmEvent(thePreEventID.Value);
                }
            }
        }
    }
}
