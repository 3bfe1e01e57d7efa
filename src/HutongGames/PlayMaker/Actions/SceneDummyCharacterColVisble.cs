/*
 * Enables or disables the CapsuleCollider on Object according to IsOpenCol, then finishes.
 * Colliders on child objects are not touched.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SceneDummyCharacterColVisble : FsmStateAction
    {//-------------------------
        [Tooltip("Character Object的prefab")]
        [RequiredField]
        public FsmGameObject Object;


        [Tooltip("碰撞是否打开")]
        [RequiredField]
        public FsmBool IsOpenCol;
        //-------------------------
        public override void OnEnter()
        {
            if (this.Object.IsNone)
            {
                this.Finish();
                return;
            }

            // Only the first CapsuleCollider on the object itself is changed. A None Object
            // finishes without any change.
            CapsuleCollider Col = Object.Value.GetComponent<CapsuleCollider>();
            if (IsOpenCol.Value)
            {
                Col.enabled = true;
            }else
            {
                Col.enabled = false;
            }
            this.Finish();
        }
    }
}
