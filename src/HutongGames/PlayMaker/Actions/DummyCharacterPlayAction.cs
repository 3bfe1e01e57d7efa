/*
 * Plays the state ActionName on the dummy character's Animator at once, on the base layer and from
 * MecanimaControlParameter's start time, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("播放新的角色动作")]
    public class DummyCharacterPlayAction : FsmStateAction
    {
        //-------------------------
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject DummyCharacter;

        [Tooltip("")]
        [RequiredField]
        public FsmString ActionName;
        //-------------------------
        public override void OnEnter()
        {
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

            // None or null objects and a null or empty state name finish without touching any
            // Animator. A missing Animator is also skipped quietly.
            if (string.IsNullOrEmpty(ActionName.Value))
            {
                this.Finish();
                return;
            }

            Animator ator = DummyCharacter.Value.GetComponent<Animator>();
            if (ator != null)
            {
                // The state starts at once, with no blending from the current one.
                ator.Play(ActionName.Value, MecanimaControlParameter.MecanimaLayer_BaseIndicator, MecanimaControlParameter.MecanimaState_ActionStartTime);
            }
            this.Finish();
        }
    }
}
