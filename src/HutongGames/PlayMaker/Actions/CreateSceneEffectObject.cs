/*
 * Creates a scene effect object from the prefab name in ObjectName through LevelMainLogicModule
 * and writes the result into GameObjectRefence, finishing in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class CreateSceneEffectObject : FsmStateAction
    {
        //-------------------------
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;
        //-------------------------
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        //-------------------------
        public override void OnEnter()
        {
            // A None, null or empty name finishes at once and leaves GameObjectRefence with its
            // previous value.
            if (this.ObjectName.IsNone)
            {
                this.Finish();
                return;
            }

            //检查ObjectName的值是否可行。
            if (this.ObjectName.Value == null)
            {
                this.Finish();
                return;
            }

            if (this.ObjectName.Value == string.Empty)
            {
                this.Finish();
                return;
            }

            // Whatever the module returns, null included, replaces the stored reference.
            GameObjectRefence.Value = LevelMainLogicModule.CreateSceneEffectObject(ObjectName.Value);
            this.Finish();
        }
    }
}
