/*
 * Picks a random target for a skill inside a circle on the ground plane and writes whether one was
 * found, its ID and its position into FSM variables. The 3D Center is flattened to a Vector2 of
 * its x and z, and the search is delegated to the context's RandomSelectTargetByCircle. The camp
 * argument is taken from the attacker's Enemy flag.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillRandomSelectTargetByCircle : SkillActionInterface 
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
            // Cleared before any check, so every early exit reports no target while TargetID and
            // TargetPosition keep their old values.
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

            // A zero or negative radius ends the action before the context is consulted.
            if (Radius.Value <= 0f)
            {
                Finish();
                return;
            }
            // For example, Center (3, 10, -2) becomes position (3, -2); the height y is dropped.
            Vector2 position;
            position.x = Center.Value.x;
            position.y = Center.Value.z;


            SkillControllerContext scc = GetSkillControllerContext();
            if ( scc != null )
            {
                bool hasvalid = false;
                string targetId = string.Empty;
                Vector3 targetposition = Vector3.zero;
                //Attacker不是Enemy肯定是玩家（玩家只有两种阵营）。
                scc.RandomSelectTargetByCircle(position, Radius.Value, All, !scc.Attacker.Enemy, IncludeSelf, out hasvalid, out targetId, out targetposition);
                // All three outputs are copied from the call's out values, so a miss overwrites
                // any earlier ID and position.
                HasValidTarget.Value = hasvalid;
                TargetID.Value = targetId;
                TargetPosition.Value = targetposition;
            }

            Finish();
        }
    }
}
