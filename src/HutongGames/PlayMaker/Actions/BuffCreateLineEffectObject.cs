/*
 * Creates, plays or moves line effects for buff FSMs by calling the buff controller context. Each
 * OnEnter first checks its inputs and finishes at once when a required name is None, null or
 * empty, or a required position or object is None. Otherwise it asks the context to create, play
 * or reposition the effect and hands any GameObject it gets back to the FSM. The actions keep no
 * state between runs, and every path ends in Finish, so each action completes in the frame it is
 * entered. When the context is null, nothing is created, and each action's own rule decides what
 * happens to its output.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("创建Effect Object，并返回GameObject")]
    public class BuffCreateLineEffectObject : BuffActionInterface
    {
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;

        [RequiredField]
        [ActionSection("返回值")] [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            GameObject go = null;

            // A None, null or empty prefab name ends the action without touching
            // GameObjectRefence, so whatever it held before is kept.
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            // The context can be null; go then stays null and no effect object is created.
            var context = this.GetBuffControllerContext();
            if (context != null)
            {
                go = context.CreateLineEffectObject(ObjectName.Value);
            }

            // Unlike the play-once actions, a null result leaves GameObjectRefence with its
            // previous value rather than clearing it.
            if (!GameObjectRefence.IsNone && go != null) GameObjectRefence.Value = go;
            go = null;
            Finish();
        }
    }

    /// <summary>
    /// Uses the same creation path as the action above, but writes the result into the owning FSM's
    /// variable named by GameObjectName instead of into a bound FsmGameObject.
    /// </summary>
    [Tooltip("创建Effect Object，并自动关联到调用者内部给定名称的GameObject变量上。如果没有对应名称的GameObject，则不进行关联")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffCreateLineEffectObjectAssignToNamedValue : BuffActionInterface
    {
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;

        [Tooltip("内部GameObject名称")]
        public FsmString GameObjectName;

        public override void OnEnter()
        {
            GameObject go = null;

            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            var context = this.GetBuffControllerContext();
            if (context != null)
            {
                go = context.CreateLineEffectObject(ObjectName.Value);
            }

            // Writes only when the variable name is set and non-empty and an object was created;
            // otherwise the FSM's variables are left as they were. Fsm.Owner is cast with as, so
            // an owner that is not a PlayMakerFSM reaches the helper as null.
            if (!GameObjectName.IsNone && GameObjectName.Value != null && GameObjectName.Value != string.Empty &&
                go != null)
            {
                PMHelper.SetFsmParamter(Fsm.Owner as PlayMakerFSM, GameObjectName.Value, go);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffPlayLineEffectOnce : BuffActionInterface
    {
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 StartPosition;

        [RequiredField]
        [Tooltip("特效释放坐标")]
        public FsmVector3 EndPosition;

        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [Tooltip("返回值给GameObject.")]
        [ActionSection("返回值")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float timeLenght = 0f;
            GameObject go = null;

            if (StartPosition.IsNone)
            {
                Finish();
                return;
            }
            if (EndPosition.IsNone)
            {
                Finish();
                return;
            }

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

            // A None duration is passed to the context as 0.
            if (!TimeLenght.IsNone) timeLenght = TimeLenght.Value;

            var context = this.GetBuffControllerContext();
            if (context != null)
            {
                go = context.PlayLineEffectOnce(StartPosition.Value,
                    EndPosition.Value,
                    EffectName.Value,
                    timeLenght,
                    KeepAlive.Value);
            }

            // Here a null result is written through, so a failed play or a null context clears the
            // output variable.
            if (!GameObjectRefence.IsNone) GameObjectRefence.Value = go;
            go = null;
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffSetLineEffectPosition : BuffActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject LineEffectObject;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 StartPosition;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 EndPosition;

        public override void OnEnter()
        {
            if (LineEffectObject.IsNone)
            {
                Finish();
                return;
            }
            // The == null check uses Unity's overloaded comparison, so an effect object that has
            // already been destroyed also ends the action here.
            if (LineEffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (StartPosition.IsNone)
            {
                Finish();
                return;
            }
            if (EndPosition.IsNone)
            {
                Finish();
                return;
            }

            // Both positions go to the context unchanged; with a null context the action simply
            // finishes.
            var context = GetBuffControllerContext();
            if (context != null)
            {
                context.SetLineEffectPosition(LineEffectObject.Value, StartPosition.Value, EndPosition.Value);
            }

            Finish();
        }
    }
}
