/*
 * A PlayMaker action that moves the owner-default target along a named path from
 * WaypointManager.Paths. The delay, path lookup and component setup all run in OnLateUpdate after
 * WaitTime has counted down. Any splineMove already on the mover is destroyed at once and replaced
 * by a new one configured from this action's fields, starting at waypoint 0 in world space without
 * repeat. OnExit stops and disables that component but leaves it on the object.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using SWS;
using Holoville.HOTween;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SwsSplineMove : SimpleWaypointSystemBaseInterface
    {
        [RequiredField]
        [Tooltip("Mover")]
        public FsmOwnerDefault Mover;

        [Tooltip("Path Name")]
        [RequiredField]
        public FsmString PathName;

        private GameObject MoveObject;

        [HideInInspector]
        [Tooltip("Path component to use for movement.")]
        private PathManager pathContainer;
        [Tooltip("Current waypoint indicator on the path.")]
        public int currentPoint;
        [Tooltip("Animation path type, linear or curved.")]
        public PathType pathType = PathType.Curved;
        [Tooltip("Selection for speed-based movement or time in seconds per segment.")]
        public splineMove.TimeValue timeValue = splineMove.TimeValue.speed;
        [Tooltip("Whether this object should walk to the first waypoint or spawn there.")]
        public bool moveToPath = false;
        [Tooltip("Option for closing the path on the \"loop\" looptype.")]
        public bool closeLoop;
        [Tooltip("Whether this object should orient itself to the path.")]
        public bool orientToPath = false;
        [Tooltip("Value to look ahead on the path when orientToPath is enabled (0-1).")]
        public float lookAhead;
        [Tooltip("Speed or time value depending on the selected TimeValue type.")]
        public float speed = 5;
        [Tooltip("Additional units to add on the y-axis.")]
        public float sizeToAdd;
        [Tooltip("Animation easetype on TimeValue type time.")]
        public Holoville.HOTween.EaseType easeType;
        [Tooltip("Custom curve when AnimationCurve has been selected as easeType.")]
        public FsmAnimationCurve animEaseType;

        [Tooltip("Supported movement looptypes when moving on the path.")]
        public splineMove.LoopType loopType;
        [Tooltip("Option for locking a rotation axis with orientToPath enabled.")]
        public Holoville.HOTween.Axis lockAxis = Axis.X;
        [Tooltip("Option for locking a position axis.")]
        public Holoville.HOTween.Axis lockPosition;

        // Var
        private splineMove MoveAgent = null;
        private bool StartIn = false;

        /// <summary>
        /// Seconds to wait before starting. A copy is counted down on each entry, so the field
        /// itself keeps its value.
        /// </summary>
        public FsmFloat WaitTime = (FsmFloat)0f;
        /// <summary>
        /// Counted down from WaitTime on each entry.
        /// </summary>
        private float waitRemaining = 0f;
        public override void OnEnter()
        {
            StartIn = false;
            waitRemaining = WaitTime.Value;
        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();

            // The countdown runs before the start check. For example, WaitTime 0.5 and deltaTime
            // 0.2 give 0.3, 0.1 and then -0.1, and the start comes on the fourth late update. A
            // WaitTime of 0 or less starts on the first one.
            if (waitRemaining > 0f)
            {
                waitRemaining -= Time.deltaTime;
                return;
            }

            // StartIn is set only after a successful setup. The failure paths below therefore run
            // again on the next late update if the end event does not leave the state.
            if (StartIn)
            {
                return;
            }

            if (string.IsNullOrEmpty(PathName.Value))
            {
                SendEndEvent();
                return;
            }

            MoveObject = this.Fsm.GetOwnerDefaultTarget(Mover);
            if (MoveObject == null)
            {
                SendEndEvent();
                return;
            }

            if (WaypointManager.Paths.ContainsKey(PathName.Value))
            {
                // No cast is made, so any registered PathManager is accepted.
                pathContainer = WaypointManager.Paths[PathName.Value];
            }
            else
            {
                SendEndEvent();
                return;
            }

            MoveAgent = MoveObject.GetComponent<splineMove>();
            if (MoveAgent != null)
            {
                if (MoveAgent.enabled)
                {
                    MoveAgent.enabled = false;
                }
                // DestroyImmediate removes the old component before AddComponent, so only one
                // splineMove is ever on the mover.
                UnityEngine.Object.DestroyImmediate(MoveAgent);
            }

            MoveAgent = MoveObject.AddComponent<splineMove>();
            MoveAgent.pathContainer = pathContainer;
            MoveAgent.pathType = pathType;
            MoveAgent.currentPoint = 0;
            MoveAgent.onStart = true;
            MoveAgent.moveToPath = moveToPath;
            MoveAgent.closeLoop = closeLoop;
            MoveAgent.orientToPath = orientToPath;
            MoveAgent.local = false;
            MoveAgent.lookAhead = lookAhead;
            MoveAgent.sizeToAdd = sizeToAdd;
            MoveAgent.timeValue = timeValue;
            MoveAgent.speed = speed;
            MoveAgent.easeType = easeType;
            MoveAgent.animEaseType = animEaseType.curve;
            MoveAgent.loopType = loopType;
            MoveAgent.repeat = false;
            MoveAgent.lockAxis = lockAxis;
            MoveAgent.lockPosition = lockPosition;
            MoveAgent.ActionEvent = this;

            StartIn = true;
        }

        /// <summary>
        /// Stops and disables the component and clears the back-reference. The component stays on
        /// the mover until the next start replaces it.
        /// </summary>
        public override void OnExit()
        {
            pathContainer = null;
            if (MoveAgent != null)
            {
                MoveAgent.Stop();
                MoveAgent.ActionEvent = null;
                MoveAgent.enabled = false;
            }
            MoveAgent = null;
            MoveObject = null;
        }

        public override void MoverIsInvalidEvent()
        {
            // Drops the references without stopping the component, then calls the base handler.
            MoveAgent = null;
            MoveObject = null;

            base.MoverIsInvalidEvent();
        }
    }
}
