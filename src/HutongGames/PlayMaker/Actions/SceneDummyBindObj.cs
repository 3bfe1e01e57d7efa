/*
 * Parents Object under TargetObject and places it at the target's origin, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SceneDummyBindObj : FsmStateAction
    {//-------------------------
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject Object;

        [Tooltip("绑定对象")]
        [RequiredField]
        public FsmGameObject TargetObject;

        //-------------------------
        public override void OnEnter()
        {
            if (this.Object.IsNone)
            {
                this.Finish();
                return;
            }

            if (TargetObject.Value == null)
            {
                this.Finish();
                return;
            }

            // Setting the parent keeps the world rotation and scale, so only the position snaps to
            // the target. A None Object or a null target leaves the hierarchy untouched.
            Object.Value.transform.parent = TargetObject.Value.transform;
            Object.Value.transform.localPosition = Vector3.zero;
            this.Finish();
        }
    }
}
