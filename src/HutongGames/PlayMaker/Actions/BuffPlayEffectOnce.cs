/*
 * Plays a one-shot effect at a position through the buff controller context and can return the
 * spawned GameObject. OnEnter finishes immediately when the effect name is None, null or empty.
 * Otherwise it fills in defaults for unset inputs, plays the effect and finishes in the same
 * frame.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffPlayEffectOnce : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("特效释放坐标")]
        public FsmVector3 Position;

        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [ActionSection("返回值")] [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float timeLenght = 0;
            Vector3 position = Vector3.zero;
            GameObject go = null;

            if (EffectName.IsNone)
            {
                Finish();
                return;
            }
            if (EffectName.Value == null)
            {
                Finish();
                return;
            }
            if (EffectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            // Despite RequiredField, a None position falls back to the world origin.
            if (!Position.IsNone) position = Position.Value;
            if (!TimeLenght.IsNone) timeLenght = TimeLenght.Value;
            float scale = 1f;
            // Only a positive factor is used: 0 or -2 leave the scale at 1, while 1.5 passes
            // through as 1.5.
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0f) scale = ScaleFactor.Value;

            var context = this.GetBuffControllerContext();
            if (context != null)
            {
                go = context.PlayEffectOnce(position,
                    EffectName.Value,
                    timeLenght,
                    KeepAlive.Value,
                    scale);
            }

            // A null result, for example from a null context, is written through and clears the
            // output.
            if (!GameObjectRefence.IsNone) GameObjectRefence.Value = go;
            go = null;
            Finish();
        }
    }
}
