/*
 * Spawns a skill effect from DynamicEffectManager at the world position Pos, with Euler rotation
 * anger and uniform scale _scale. It plays the effect once and stores the effect's GameObject in
 * EffectOBject. Playback starts at once when useUpdate is false; otherwise it starts after
 * OnUpdate has counted down waitTime.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class EffectPlayPositionCharacterObject : FsmStateAction
    {
        //-------------------------
        [Tooltip("特效名字")]
        [RequiredField]
        [ActionSection("")]
        public FsmString EffectString;

        [Tooltip("坐标")]
        [RequiredField]
        public FsmVector3 Pos;

        [Tooltip("朝向")]
        [RequiredField]
        public FsmVector3 anger;

        [Tooltip("缩放")]
        [RequiredField]
        [ActionSection("")]
        public FsmFloat _scale;

        [Tooltip("时间")]
        [RequiredField]
        [ActionSection("")]
        public FsmFloat _timeLenth;

        public bool useUpdate = false;
        public float waitTime = 0;
        private float timer;

        public FsmGameObject EffectOBject;
        //-------------------------
        public override void OnEnter()
        {
            // Only a None Pos stops the action; every other variable is read as it is.
            if (this.Pos.IsNone)
            {
                this.Finish();
                return;
            }

            // With useUpdate, playback waits waitTime seconds, counted on a copy taken on entry.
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
            ResType type = ResType.T_SkillEffect;
            EffectInstanceController _effect = DynamicEffectManager.Instance.GetObject(EffectString.Value, type);
            // When the manager returns no effect, EffectOBject keeps its previous value and the
            // action still finishes.
            if (_effect == null)
            {
                return;
            }
            _effect.gameObject.transform.position = Pos.Value;
            _effect.transform.localScale = Vector3.one * _scale.Value;
            _effect.gameObject.SetActive(true);
            _effect.transform.eulerAngles = anger.Value;
            // A _timeLenth of exactly 0 is replaced with 1000. Any other value, negative included,
            // is passed on unchanged.
            if (_timeLenth.Value == 0)
            {
                _effect.PlayEffectOnce(1000f);
            }
            else
            {
                _effect.PlayEffectOnce(_timeLenth.Value);
            }
            // This is set after playback starts, so other actions can reach the running effect
            // through the variable.
            EffectOBject.Value = _effect.gameObject;
        }
    }
}
