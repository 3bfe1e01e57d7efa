/*
 * PlayMaker action that, on entering its state, releases the given attack object's dynamic follow
 * through DynamicAttackObjectFollowHelper and then finishes in the same frame.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("设置Attack Object延迟自动销毁")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class DisableDynamicFollow : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("follow Attack Object")]
        public FsmGameObject AttackObject;

        public DisableDynamicFollow()
            : base()
        {

        }
        public override void OnEnter()
        {
            // A variable set to None or holding no object ends the action without unbinding, so
            // the state still finishes.
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }
            DynamicAttackObjectFollowHelper.unbindDynamicFollow(AttackObject.Value);
            Finish();
        }
    }
}
