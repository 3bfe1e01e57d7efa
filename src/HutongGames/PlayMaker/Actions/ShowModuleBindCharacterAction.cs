/*
 * Show-module actions that play a bound action slot, read a dummy object's position, or play a
 * one-off effect, all through the SkillShowController returned by GetShowController. Each one
 * checks its string input and finishes without calling the controller when that input is unset,
 * null or empty. Otherwise it does its work once in OnEnter and finishes; a missing controller
 * only skips the call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{    
    [ActionCategory("@ARPG_ShowModule")]
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    public class ShowModulePlayBindCharacterAction : ShowControllerActionInterface
    {
        [RequiredField]
        [Tooltip("动作绑定动作槽名称")]
        public FsmString ActionSlotName;

        public override void OnEnter()
        {
            if (ActionSlotName.IsNone)
            {
                Finish();
                return;
            }
            if (ActionSlotName.Value == null)
            {
                Finish();
                return;
            }
            if (ActionSlotName.Value == string.Empty)
            {
                Finish();
                return;
            }

            SkillShowController ssc = GetShowController();
            if (ssc != null)
            {
                // The slot name is passed as it stands, with no trimming or case change.
                ssc.PlayAction(ActionSlotName.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_ShowModule")]
    [Tooltip("")]
    public class ShowModuleGetBindCharacterDummyPosition : ShowControllerActionInterface
    {
        [Tooltip("Dymmy Object名称")]
        [RequiredField]
        public FsmString DummyName;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if (DummyName.IsNone)
            {
                Finish();
                return;
            }
            if (DummyName.Value == null)
            {
                Finish();
                return;
            }
            if (DummyName.Value == string.Empty)
            {
                Finish();
                return;
            }

            SkillShowController ssc = GetShowController();
            if (ssc != null)
            {
                // With no controller, Position keeps its previous value.
                Position.Value = ssc.GetDummyPosition(DummyName.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_ShowModule")]
    [Tooltip("一次性播放特效")]
    public class ShowModulePlayEffectOnce : ShowControllerActionInterface
    {
        /// <summary>
        /// An unset Position does not end the action; it falls back to Vector3.zero below.
        /// </summary>
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("不随ShowController销毁")]
        public FsmBool KeepAlive;

        public override void OnEnter()
        {
            // These are the defaults used when the optional inputs are None: the world origin for
            // position and zero for duration.
            float timelenght = 0f;
            Vector3 position = Vector3.zero;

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

            if (!Position.IsNone)
            {
                position = Position.Value;
            }

            if (!TimeLenght.IsNone)
            {
                timelenght = TimeLenght.Value;
            }

            SkillShowController ssc = GetShowController();
            if (ssc != null)
            {
                // KeepAlive.Value and ScaleFactor.Value are read as they are; only Position and
                // TimeLenght get fallbacks above.
                ssc.PlayEffectOnceAtPosition(position, EffectName.Value, timelenght, KeepAlive.Value, ScaleFactor.Value);
            }
            Finish();
        }
    }
}
