/*
 * Asks LevelMainLogicModule to destroy the given dummy character after DelayTime seconds and
 * finishes at once. The action itself does not wait out the delay.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("销毁指定的Effect Object")]
    public class DestroySceneDummyCharacterObject : FsmStateAction
    {
        //-------------------------
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject DummyCharacter;

        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        //-------------------------
        public override void OnEnter()
        {
            // A None variable or a null object finishes without calling the module.
            if (this.DummyCharacter.IsNone)
            {
                this.Finish();
                return;
            }

            if (DummyCharacter.Value == null)
            {
                this.Finish();
                return;
            }

            LevelMainLogicModule.DestroySceneDummyObject(DummyCharacter.Value, DelayTime.Value);
            this.Finish();
        }
    }
}
