/*
 * Holds two PlayMaker actions. SwsBezierMove waits fdeltaTime seconds after the state is entered,
 * then finds a bezier path by name. It then replaces any bezierMove on the mover with a fresh one
 * configured from the action's fields, and OnExit stops and disables it. TraceCharacterPosoition
 * takes a pooled helper object and computes a point Distance units from a character's root at yaw
 * LocalEulerY. It refreshes that point each update while the character exists and gives the helper
 * back to the pool in OnExit. Failures either send the end event or finish with ErrorPosition as
 * the result.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using SWS;
using Holoville.HOTween;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Aux")]
    public class SwsBezierMove : SimpleWaypointSystemBaseInterface
    {

        [Tooltip("Mover")]
        [RequiredField]
        public FsmOwnerDefault Mover;

        /// <summary>
        /// Delay in seconds before the move starts. Zero or less starts the move inside OnEnter.
        /// </summary>
        [Tooltip("Speed or time value depending on the selected TimeValue type.")]
        public float fdeltaTime = 0;
        /// <summary>
        /// fCurTime and bIsStart are cleared in Reset and on each entry, so every entry waits the
        /// delay again.
        /// </summary>
        private float fCurTime = 0;
        private bool bIsStart = false;

        [RequiredField]
        [Tooltip("Path Name")]
        public FsmString PathName;

        private GameObject MoveObject;

        [HideInInspector]
        [Tooltip("Path component to use for movement.")]
        BezierPathManager pathContainer;
        [Tooltip("Animation path type, linear or curved.")]
        public PathType pathType = PathType.Curved;
        [Tooltip("Selection for speed-based movement or time in seconds per segment.")]
        public bezierMove.TimeValue timeValue = bezierMove.TimeValue.speed;
        [Tooltip("Whether this object should walk to the first waypoint or spawn there.")]
        public bool moveToPath = false;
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
        public bezierMove.LoopType loopType;
        [Tooltip("Option for locking a rotation axis with orientToPath enabled.")]
        public Holoville.HOTween.Axis lockAxis = Axis.X;
        [Tooltip("Option for locking a position axis.")]
        public Holoville.HOTween.Axis lockPosition;

        /// <summary>
        /// When true, the path is taken from the BezierPathManager children of obj whose GameObject
        /// name equals PathName, instead of straight from WaypointManager.Paths.
        /// </summary>
        public FsmBool InSkill = (FsmBool)false;
        public FsmGameObject obj;

        // var 
        private bezierMove MoveAgent = null;

        public override void Reset()
        {
            // Reset also sets the delay back to 0.
            this.fdeltaTime = 0;
            this.fCurTime = 0;
            bIsStart = false;
        }

        public override void OnEnter()
        {
            fCurTime = 0;
            bIsStart = false;
            // On entry the timer is always 0, so the start is immediate only when fdeltaTime is 0
            // or negative.
            if (fCurTime >= fdeltaTime)
            {
                bIsStart = true;
                OnStart();
            }
        }

        public override void OnUpdate()
        {
            // The check runs before the time is added, so the start comes one update after the
            // delay has passed. For example, fdeltaTime 0.5 and deltaTime 0.2 give 0.2, 0.4 and
            // 0.6 on the first three updates, and the move starts on the fourth. bIsStart keeps
            // OnStart to one call per entry.
            if (fCurTime >= fdeltaTime)
            {
                if (bIsStart == false)
                {
                    bIsStart = true;
                    OnStart();
                }
                return;
            }
            else
            {
                fCurTime += Time.deltaTime;
            }
        }
        private void OnStart()
        {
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

            // PathName must be registered in WaypointManager.Paths even in InSkill mode, because
            // this check comes before the child search.
            if (WaypointManager.Paths.ContainsKey(PathName.Value))
            {

                if(InSkill.Value == true)
                {
                    if (obj.Value == null)
                    {
                        SendEndEvent();
                        return;
                    }

                    BezierPathManager[] bezierArray = obj.Value.GetComponentsInChildren<BezierPathManager>();
                    // There is no break, so when several children share the name, the last one in
                    // GetComponentsInChildren order wins.
                    foreach(var temp in bezierArray)
                    {
                        if(temp.gameObject.name == PathName.Value)
                        {
                            pathContainer = temp;
                        }
                    }
                }
                else
                {
                    // The as-cast yields null when the registered path is not a BezierPathManager.
                    // That case sends the end event below.
                    pathContainer = WaypointManager.Paths[PathName.Value] as BezierPathManager;
                }
                if (pathContainer == null)
                {
                    SendEndEvent();
                    return;
                }
            }
            else
            {
                SendEndEvent();
                return;
            }

            // Any existing bezierMove is disabled and destroyed. Object.Destroy is deferred to the
            // end of the frame, so the old component still exists briefly next to the one added
            // below.
            MoveAgent = MoveObject.GetComponent<bezierMove>();
            if (MoveAgent != null)
            {
                if (MoveAgent.enabled)
                {
                    MoveAgent.enabled = false;
                }
                UnityEngine.Object.Destroy(MoveAgent);
            }

            MoveAgent = MoveObject.AddComponent<bezierMove>();
            MoveAgent.pathContainer = pathContainer;
            MoveAgent.pathType = pathType;
            MoveAgent.onStart = true;
            MoveAgent.moveToPath = moveToPath;
            MoveAgent.orientToPath = orientToPath;
            MoveAgent.lookAhead = lookAhead;
            MoveAgent.sizeToAdd = sizeToAdd;
            MoveAgent.timeValue = timeValue;
            MoveAgent.speed = speed;
            MoveAgent.easeType = easeType;
            MoveAgent.animEaseType = animEaseType.curve;
            MoveAgent.loopType = loopType;
            MoveAgent.lockAxis = lockAxis;
            MoveAgent.lockPosition = lockPosition;
            // Gives the component a back-reference to this action; OnExit clears it.
            MoveAgent.ActionEvent = this;
        }

        /// <summary>
        /// The component is stopped and disabled but left on the mover; the next start destroys it
        /// and adds a new one.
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
            // Drops the references without calling Stop, then passes the event on to the base
            // handler.
            MoveAgent = null;
            MoveObject = null;

            base.MoverIsInvalidEvent();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Aux")]
    public class TraceCharacterPosoition : FsmStateAction
    {
        [Tooltip("Character ID")]
        [RequiredField]
        public FsmString TargetID;

        [Tooltip("angle")]
        [RequiredField]
        public FsmFloat LocalEulerY;

        [Tooltip("distance")]
        [RequiredField]
        public FsmFloat Distance;

        [Tooltip("Error Position")]
        [RequiredField]
        public FsmVector3 ErrorPosition;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值Position")]
        public FsmVector3 Position;


        /// <summary>
        /// Set once the character is found. It is reset to ErrorUniqueCharacterID on every entry
        /// and exit.
        /// </summary>
        private ulong _traceCharacterID = cCharacterManager.ErrorUniqueCharacterID;
        private GameObject _traceHelperObject = null;

        public override void OnEnter()
        {
            // Position is preset to ErrorPosition, so every early Finish below leaves it defined.
            Position.Value = ErrorPosition.Value;

            // default
            _traceCharacterID = cCharacterManager.ErrorUniqueCharacterID;

            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }

            if (cCharacterManager.ValidUniqueIDStr(TargetID.Value) == false)
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface skillOwner = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(TargetID.Value));
            if (skillOwner == null)
            {
                Finish();
                return;
            }

            // init
            _traceHelperObject = CommonHelperObjectManager.Instance.GetInstance();

            if (_traceHelperObject == null)
            {
                Finish();
                return;
            }

            // begin trace
            _traceCharacterID = skillOwner.ID;
            // The helper is parented to the character root with a zero local transform, so it
            // starts at the root's position and rotation.
            _traceHelperObject.transform.parent = skillOwner.Root.transform;
            _traceHelperObject.transform.localPosition = Vector3.zero;
            _traceHelperObject.transform.localEulerAngles = Vector3.zero;

            // do orientation
            Vector3 eulerAngle = Vector3.zero;
            eulerAngle.y = LocalEulerY.Value;
            _traceHelperObject.transform.localEulerAngles = eulerAngle;

            // do distance
            _traceHelperObject.transform.position = _traceHelperObject.transform.position + _traceHelperObject.transform.forward * Distance.Value;
            Position.Value = _traceHelperObject.transform.position;

            // Unparenting keeps the helper from following the character between recalculations.
            _traceHelperObject.transform.parent = null;
        }

        public override void OnUpdate()
        {
            // The character is looked up again on every update. If it is no longer found, Position
            // keeps the last computed value.
            iCharacterControllerBaseInterface skillOwner = cCharacterManager.Instance.GetCharacterInAllGroup(_traceCharacterID);
            if (skillOwner != null)
            {
                if (_traceHelperObject != null)
                {
                    // begin trace
                    _traceHelperObject.transform.parent = skillOwner.Root.transform;
                    _traceHelperObject.transform.localPosition = Vector3.zero;
                    _traceHelperObject.transform.localEulerAngles = Vector3.zero;

                    // do orientation
                    Vector3 eulerAngle = Vector3.zero;
                    eulerAngle.y = LocalEulerY.Value;
                    _traceHelperObject.transform.localEulerAngles = eulerAngle;

                    // do distance
                    _traceHelperObject.transform.position = _traceHelperObject.transform.position + _traceHelperObject.transform.forward * Distance.Value;
                    Position.Value = _traceHelperObject.transform.position;

                    _traceHelperObject.transform.parent = null;
                }
            }
        }

        public override void OnExit()
        {
            // Returns the helper to the pool and clears the traced ID, so a later entry starts
            // fresh.
            _traceCharacterID = cCharacterManager.ErrorUniqueCharacterID;
            if (_traceHelperObject != null)
            {
                CommonHelperObjectManager.Instance.Discard(_traceHelperObject);
                _traceHelperObject = null;
            }
        }
    }
}
