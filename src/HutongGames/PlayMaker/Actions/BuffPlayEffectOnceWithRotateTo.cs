/*
 * Plays a one-shot effect through the buff controller context and then orients it. One action
 * applies a given rotation; the other turns the effect to face a point. Both follow the plain
 * play-once flow: finish early on a None, null or empty effect name, default an unset position to
 * the origin, duration to 0 and scale to 1, then play. Each writes the result to
 * GameObjectRefence, including null. Orientation is applied only after the effect exists, so a
 * null context or a failed play skips that step.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效，并设置特效的旋转")]
    public class BuffPlayEffectOnceWithRotateTo : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("特效释放坐标")]
        public FsmVector3 Position;

        [RequiredField]
        [Tooltip("特效旋转")]
        public FsmQuaternion Rotation;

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
            Quaternion rotation = Quaternion.identity;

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

            if (!Position.IsNone) position = Position.Value;
            if (!TimeLenght.IsNone) timeLenght = TimeLenght.Value;
            // A None rotation stays Quaternion.identity, so the effect keeps the default
            // orientation.
            if (!Rotation.IsNone) rotation = Rotation.Value;
            float scale = 1f;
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

            // localRotation is relative to any parent the context gave the effect; for an
            // unparented object it equals the world rotation. It replaces whatever rotation the
            // object was spawned with.
            if (go != null) 
                go.transform.localRotation = rotation;
            if (!GameObjectRefence.IsNone) GameObjectRefence.Value = go;
            go = null;
            Finish();
        }
    }

    [Tooltip("一次性播放特效，并设置特效的旋转")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffPlayEffectOnceWithLookTo : BuffActionInterface
    {
        [Tooltip("特效释放坐标")] [RequiredField]
        public FsmVector3 Position;

        [RequiredField]
        [Tooltip("特效朝向目标点")]
        public FsmVector3 LookPosition;

        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [Tooltip("返回值给GameObject.")]
        [ActionSection("返回值")] 
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float timeLenght = 0;
            Vector3 position = Vector3.zero;
            GameObject go = null;
            Vector3 lookpositon = Vector3.zero;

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

            if (!Position.IsNone) position = Position.Value;
            if (!TimeLenght.IsNone) timeLenght = TimeLenght.Value;
            // A None look target stays Vector3.zero, so the effect then faces the world origin.
            if (!LookPosition.IsNone) lookpositon = LookPosition.Value;
            float scale = 1f;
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

            // LookAt turns the transform's forward axis toward the point in world space. For
            // example, an effect at (0,0,0) looking at (0,0,5) ends with forward along +Z. Because
            // it runs after PlayEffectOnce, it overwrites whatever rotation the effect was spawned
            // with.
            if (go != null) 
                go.transform.LookAt(lookpositon);
            if (!GameObjectRefence.IsNone) GameObjectRefence.Value = go;
            go = null;
            Finish();
        }
    }
}
