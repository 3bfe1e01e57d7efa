/*
 * Plays a one-shot effect placed by a character dummy, handing every setting to the buff
 * controller context's PlayEffectOnceStickCharacterDummy. Only the effect name is validated; it
 * must be set and non-empty or the action finishes with nothing played. Duration and scale get
 * defaults, and all other inputs are forwarded as their raw values.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffPlayEffectOnceStickDummyObject : BuffActionInterface
    {
        [Tooltip("特效释放坐标")]
        public FsmBool UseSpecifyID;

        [Tooltip("")]
        public FsmString TargetID;

        [Tooltip("")]
        public FsmString DummyName;

        [Tooltip("")]
        public FsmVector3 Offset;

        [Tooltip("")]
        public FsmBool StickDummy;

        [Tooltip("")]
        public FsmBool IsGround;

        [RequiredField]
        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("")]
        public FsmBool UseSkillLifeTime;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [Tooltip("")]
        public FsmVector3 ErrorPosition;


       

        [ActionSection("返回值")] [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float timeLenght = 0;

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
            // Duration defaults to 0 when None. Scale defaults to 1 and is replaced only by a
            // positive ScaleFactor, so 0.5 is kept but -1 is ignored.
            if (!TimeLenght.IsNone) timeLenght = TimeLenght.Value;
            float scale = 1f;
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0f) scale = ScaleFactor.Value;

            var context = this.GetBuffControllerContext();
            if (context != null)
            {
                 // UseSpecifyID, TargetID, DummyName, ErrorPosition, Offset and the bool flags are
                 // read without IsNone checks, so unset variables pass their stored values. How
                 // they pick the target and the placement is left to the context.
                 context.PlayEffectOnceStickCharacterDummy(UseSpecifyID.Value,TargetID.Value,DummyName.Value,ErrorPosition.Value,Offset.Value,StickDummy.Value,IsGround.Value,EffectName.Value,
                                        timeLenght,
                                        KeepAlive.Value,
                                        scale);
            }
            Finish();
        }
    }
}
