/*
 * Two actions that share state on the skill context for selection restricted to unselected
 * targets. The init action empties the context's m_SkillHaveSelectTarget list and seeds it with
 * the current skill target's ID, then calls InitTargetCircle with the circle and filter settings.
 * The selection action calls RandomSelectTargetOnlyUnSelectedByCircle with the same kind of circle
 * plus a Loop flag, and writes back the found flag, ID and position. Both flatten Center to its x
 * and z and skip the context when Center or Radius is unset or the radius is not positive.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillRandomSelectTargetOnlyUnSelectedByCircle : SkillActionInterface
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

        /// <summary>
        /// Passed as the final argument to RandomSelectTargetOnlyUnSelectedByCircle; the
        /// initializer relies on FsmBool's implicit conversion from bool.
        /// </summary>
        [Tooltip("")]
        public FsmBool Loop = false;

        public override void OnEnter()
        {
            // Set before validation, so every early exit reports no target.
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

            // Zero and negative radii both stop here, before the context is touched.
            if (Radius.Value <= 0f)
            {
                Finish();
                return;
            }
            Vector2 position;
            position.x = Center.Value.x;
            position.y = Center.Value.z;


            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                // The outputs are reset before the call; if the call completes, its out values
                // replace all three.
                TargetID.Value = null;
                TargetPosition.Value = Vector3.zero;
                HasValidTarget.Value = false;
                bool hasvalid = false;
                string targetId = string.Empty;
                Vector3 targetposition = Vector3.zero;

                //这里IncludeSelf如果要附加要小心，如果将自身加入到m_SkillHaveSelectTarget那么可能导致死循环.因为在多目标逻辑并不会检测是否死亡。
                scc.RandomSelectTargetOnlyUnSelectedByCircle(position, Radius.Value, All, !OwnCamp, IncludeSelf, out hasvalid, out targetId, out targetposition, Loop.Value);
                HasValidTarget.Value = hasvalid;
                TargetID.Value = targetId;
                TargetPosition.Value = targetposition;
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class InitSkillRandomSelectTargetOnlyUnSelectedByCircle : SkillActionInterface
    {
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmVector3 Center;

        [Tooltip("半径")]
        [RequiredField]
        public FsmFloat Radius;

        [Tooltip("是否对所有人")]
        public bool All;

        [Tooltip("选择目标阵营(勾选为本方阵营.反之敌方阵营)")]
        public bool OwnCamp;

        [Tooltip("是否包含自身")]
        public bool IncludeSelf;

        public override void OnEnter()
        {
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

            // The same radius rule as the selection action: a zero or negative radius skips the
            // reset below.
            if (Radius.Value <= 0f)
            {
                Finish();
                return;
            }
            Vector2 position;
            position.x = Center.Value.x;
            position.y = Center.Value.z;


            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                // Clearing first means that, after the next line, the list holds exactly one
                // entry: the current skill target's ID.
                scc.m_SkillHaveSelectTarget.Clear();
                // UInt64.Parse throws on null, empty, negative or non-numeric text, so
                // mSkillTargetCharacterIDStr must hold a valid unsigned number at this point.
                scc.m_SkillHaveSelectTarget.Add(System.UInt64.Parse(scc.mSkillTargetCharacterIDStr));
                
                // The camp argument is !OwnCamp, the same mapping the selection action uses.
                scc.InitTargetCircle(position, Radius.Value, All, !OwnCamp, IncludeSelf);
            }
            Finish();
        }
    }
}
