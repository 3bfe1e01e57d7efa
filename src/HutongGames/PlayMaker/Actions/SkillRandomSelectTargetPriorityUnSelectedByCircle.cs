/*
 * Randomly selects a target inside a circle through the context's
 * RandomSelectTargetPriorityUnSelectedByCircle, passing Center flattened to x and z together with
 * Radius, All and IncludeSelf. The found flag, ID and position are then written to FSM variables.
 * The camp argument comes from the attacker rather than from the action's fields.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillRandomSelectTargetPriorityUnSelectedByCircle : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("检测中心坐标")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("半径")]
        public FsmFloat Radius;

        [Tooltip("是否对所有人")]
        public bool All;

        [Tooltip("选择目标阵营(勾选为本方阵营.反之敌方阵营)")]
        public bool OwnCamp;

        [Tooltip("是否包含自身")]
        public bool IncludeSelf;

        [ActionSection("返回值")]
        [Tooltip("是否选择到有效目标")]
        public FsmBool HasValidTarget;

        [Tooltip("有效目标ID")]
        public FsmString TargetID;

        [Tooltip("有效目标坐标")]
        public FsmVector3 TargetPosition;

        public override void OnEnter()
        {
            // Reset before validation, so every early exit reports no target and keeps the
            // previous ID and position.
            HasValidTarget.Value = false;
            if (Center.IsNone)
            {
                Finish();
                return;
            }
            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            // A zero or negative radius means no search is made.
            if (Radius.Value <= 0f)
            {
                Finish();
                return;
            }
            // For example, Center (2, 7, 4) becomes position (2, 4) on the ground plane.
            Vector2 position;
            position.x = Center.Value.x;
            position.y = Center.Value.z;


            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                bool hasvalid = false;
                string targetId = string.Empty;
                Vector3 targetposition = Vector3.zero;
                //这里IncludeSelf如果要附加要小心，如果将自身加入到m_SkillHaveSelectTarget那么可能导致死循环.因为在多目标逻辑并不会检测是否死亡。
                //no use OwnCamp it should be !scc.Attacker.Enemy
                scc.RandomSelectTargetPriorityUnSelectedByCircle(position, Radius.Value, All, !scc.Attacker.Enemy, IncludeSelf, out hasvalid, out targetId, out targetposition);
                // After a successful call, all three outputs hold the call's out values, whether
                // or not a target was found.
                HasValidTarget.Value = hasvalid;
                TargetID.Value = targetId;
                TargetPosition.Value = targetposition;
            }
            Finish();
        }
    }
}
