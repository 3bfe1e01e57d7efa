/*
 * Asks the skill context to attach the buff template BuffTemplateID to the locked target, and
 * stores the boolean outcome in BuffSuccess. If BuffTemplateID is unset, nothing is requested or
 * written. If BuffSuccess is None, the request is still made and only the write is skipped; with
 * no context the stored result is false.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{    
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("释放buff")]
    public class RequestFiredBuffToLockedTarget : SkillActionInterface
    {
        [Tooltip("Buff ID")]
        [RequiredField]
        public FsmInt BuffTemplateID;

        [ActionSection("返回值")]
        [Tooltip("Buff释放成功标志")]
        [RequiredField]
        public FsmBool BuffSuccess;

        public override void OnEnter()
        {
            if (BuffTemplateID.IsNone)
            {
                Finish();
                return;
            }

            SkillControllerContext scc = GetSkillControllerContext();
            bool result = false;
            if (scc != null)
            {
                result = scc.RequestAttachBuffToLockedTarget(BuffTemplateID.Value);
            }
            if (BuffSuccess.IsNone)
            {
                Finish();
                return;
            }
            BuffSuccess.Value = result;
            Finish();
        }
    }
}
