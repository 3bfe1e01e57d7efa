/*
 * Moves Object around TargetObject on each update, facing the target and keeping its current
 * distance, and publishes the new position in Pos. One entry lasts one HitTime interval. CountNext
 * counts entries, so the total rotation time carries over between entries. Once that total reaches
 * RoltateTime, the counters reset and sendEvent[0] is fired.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SceneDummyCharacterRotate : FsmStateAction
    {
        [Tooltip("围绕旋转名称")]
        [RequiredField]
        public FsmGameObject Object;

        [Tooltip("目标名称")]
        [RequiredField]
        public FsmGameObject TargetObject;

        [Tooltip("旋转角度速度")]
        [RequiredField]
        public FsmFloat AngleSpeed;

        [Tooltip("伤害间隔时间")]
        [RequiredField]
        public FsmFloat HitTime;

        [Tooltip("旋转时间")]
        [RequiredField]
        public FsmFloat RoltateTime;

        [ActionSection("返回值")]
        [Tooltip("返回值给总的进入次数.")]
        [RequiredField]
        public FsmInt CountNext;

        [ActionSection("返回值")]
        [Tooltip("返回值给总的进入次数.")]
        [RequiredField]
        public FsmVector3 Pos;

        public FsmEvent[] sendEvent;

        private float m_fCurTime = 0;
        private float m_fAllTime = 0;



        public override void Reset()
        {
            sendEvent = new FsmEvent[1];
            m_fCurTime = 0;
            m_fAllTime = 0;
        }

        public override void Awake()
        {
            m_fCurTime = 0;
        }

        public override void OnEnter()
        {
            // For example, HitTime 0.5 and CountNext 4 start the total at 2.0 seconds. With
            // RoltateTime 3, the event fires near the end of the next entry, which starts at 2.5.
            m_fAllTime = HitTime.Value * CountNext.Value;
            CountNext.Value++;
        }


        public override void OnUpdate()
        {
            if (this.Object.IsNone)
            {
                this.Finish();
                return;
            }

            if (TargetObject.Value == null)
            {
                this.Finish();
                return;
            }

            Object.Value.transform.LookAt(TargetObject.Value.transform.position);

            Vector3 temPos = Object.Value.transform.position;
            // The step is taken along the object's right vector at AngleSpeed units per second.
            // Rescaling it to the old distance turns the step into an arc: with radius 5, a 0.2
            // step moves the object about 2.3 degrees.
            temPos += Object.Value.transform.right * Time.deltaTime * AngleSpeed.Value;

            float newVectory = Vector3.Distance(Object.Value.transform.position, TargetObject.Value.transform.position);
            Vector3 NewPos = temPos - TargetObject.Value.transform.position;
            NewPos = NewPos.normalized;
            Object.Value.transform.position = TargetObject.Value.transform.position + NewPos * (newVectory);

            Pos.Value = Object.Value.transform.position;

            m_fAllTime += Time.deltaTime;
            if (RoltateTime.Value <= m_fAllTime)
            {
                m_fAllTime = 0;
                m_fCurTime = 0;
                CountNext.Value = 0;
                // Firing the event does not return, so the hit timer still advances in this frame.
                Fsm.Event(sendEvent[0]);
            }
            m_fCurTime += Time.deltaTime;
            if (HitTime.Value <= m_fCurTime)
            {
                m_fCurTime = 0;
                this.Finish();
            }
        }
    }
}
