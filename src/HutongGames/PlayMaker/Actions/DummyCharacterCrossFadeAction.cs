/*
 * Cross-fades a dummy character's Animator on the base layer into the state ActionName after an
 * optional WaitTime delay. OnEnter only validates the inputs and arms the countdown. The
 * cross-fade happens in OnLateUpdate once the countdown is zero or below, and the action then
 * finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("融合播放新的角色动作")]
    public class DummyCharacterCrossFadeAction : FsmStateAction
    {
        //-------------------------
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject DummyCharacter;

        [Tooltip("")]
        [RequiredField]
        public FsmString ActionName;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat TransitionTime;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat NormalizeTime;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat WaitTime = 0;
        private float timer;
        //-------------------------
        public override void OnEnter()
        {
            timer = WaitTime.Value;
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

            // A null or empty state name finishes without touching the Animator.
            if (string.IsNullOrEmpty(ActionName.Value))
            {
                this.Finish();
                return;
            }
        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();
            if (timer > 0)
            {
                // A copy of WaitTime taken on entry is counted down, so every entry waits.
                timer -= Time.deltaTime;
            }
            else
            {
                // TransitionTime is passed to Animator.CrossFade as the normalized transition
                // duration and NormalizeTime as the normalized time offset into ActionName. With
                // WaitTime 0.5 at 60 frames a second, the call comes after about 30 late updates.
                Animator ator = DummyCharacter.Value.GetComponent<Animator>();
                // Without an Animator on the root object, the action still finishes and nothing is
                // played.
                if (ator != null)
                {
                    ator.CrossFade(ActionName.Value, TransitionTime.Value, MecanimaControlParameter.MecanimaLayer_BaseIndicator, NormalizeTime.Value);
                }
                this.Finish();
            }
        }
    }
}
