using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Destroys an effect object, either at once or after a countdown.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("销毁指定的Effect Object")]
    public class DestorySceneEffectObject : FsmStateAction
    {
        //-------------------------
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject EffectObject;

        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        public FsmBool useDelay = false;

        private float timer;

        //-------------------------
        public override void OnEnter()
        {
            if (this.EffectObject.IsNone)
            {
                this.Finish();
                return;
            }

            if (EffectObject.Value == null)
            {
                this.Finish();
                return;
            }
            // Without useDelay, the delay is handed to LevelMainLogicModule. With it, OnUpdate
            // counts down a local copy of DelayTime itself.
            timer = DelayTime.Value;
            if (!useDelay.Value)
            {
                LevelMainLogicModule.DestroySceneEffectObject(EffectObject.Value, DelayTime.Value);
                this.Finish();
            }
        }

        public override void OnUpdate()
        {
            // The countdown uses a local copy, so the FSM variable keeps its configured delay.
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }
            else
            {
                LevelMainLogicModule.DestroySceneEffectObject(EffectObject.Value, timer);
                this.Finish();
            }
        }
    }
}
