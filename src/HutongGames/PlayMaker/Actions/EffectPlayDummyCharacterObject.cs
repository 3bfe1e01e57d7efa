/*
 * Spawns a skill effect from DynamicEffectManager at a named node under a character object and
 * binds it to that node's position and rotation for _timeLenth. With useUpdate false, the effect
 * plays in OnEnter and the action finishes at once. With useUpdate true, OnUpdate first counts
 * waitTime down and plays the effect when the timer reaches zero or below. If any lookup fails,
 * the effect is skipped, but the action still finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class EffectPlayDummyCharacterObject : FsmStateAction
    {
        //-------------------------
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        [Tooltip("特效名字")]
        [RequiredField]
        [ActionSection("")]
        public FsmString EffectString;

        [Tooltip("节点位置")]
        [RequiredField]
        [ActionSection("")]
        public FsmString DummyString;

        [Tooltip("缩放")]
        [RequiredField]
        [ActionSection("")]
        public FsmFloat _scale;

        [Tooltip("时间")]
        [RequiredField]
        [ActionSection("")]
        public FsmFloat _timeLenth;

        /// <summary>
        /// These are plain fields, not FSM variables, so their values are fixed per action
        /// instance.
        /// </summary>
        public bool useUpdate = false;
        public float waitTime = 0;
        private float timer;
        //-------------------------
        public override void OnEnter()
        {
            if (this.GameObjectRefence.IsNone)
            {
                this.Finish();
                return;
            }

            // The timer is copied on each entry, so re-entering the state waits the full waitTime
            // again.
            timer = waitTime;
            if (!useUpdate)
            {
                playEffect();
                this.Finish();
            }
        }

        public override void OnUpdate()
        {
            if (useUpdate)
            {
                if (timer > 0)
                {
                    // The countdown runs on a copy of waitTime taken on entry, so every entry waits.
                    timer -= Time.deltaTime;
                }
                else
                {
                    playEffect();
                    this.Finish();
                }
            }
        }

        void playEffect()
        {
            if (GameObjectRefence.Value == null)
            {
                return;
            }
            // The node path is Move/Root/ followed by DummyString. When that node is missing,
            // nothing is fetched from the manager.
            if (GameObjectRefence.Value.transform.Find("Move/Root/" + DummyString.Value) == null)
            {
                return;
            }
            ResType type = ResType.T_SkillEffect;
            EffectInstanceController _effect = DynamicEffectManager.Instance.GetObject(EffectString.Value, type);
            if (_effect == null)
            {
                return;
            }
            _effect.gameObject.transform.position = GameObjectRefence.Value.transform.Find("Move/Root/" + DummyString.Value).position;
            // _scale is applied equally to all three axes. The same node is looked up again for
            // the position, the rotation and both bindings.
            _effect.transform.localScale = Vector3.one * _scale.Value;
            _effect.gameObject.SetActive(true);
            _effect.transform.eulerAngles = this.GameObjectRefence.Value.transform.Find("Move/Root/" + DummyString.Value).eulerAngles;
            _effect.SetBindObjPos(this.GameObjectRefence.Value.transform.Find("Move/Root/" + DummyString.Value).gameObject);
            _effect.SetBindObjRol(this.GameObjectRefence.Value.transform.Find("Move/Root/" + DummyString.Value).gameObject);

            _effect.PlayEffectOnce(_timeLenth.Value);
        }
    }
}
