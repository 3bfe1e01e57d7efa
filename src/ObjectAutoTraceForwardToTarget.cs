/*
 * Moves a GameObject forward every frame at a set speed while facing a dummy transform on a target
 * character, and can also turn it gradually toward that transform. StartAction clears the previous
 * target and starts the Action coroutine. Unless trace is off, it then resolves the dummy object
 * through cCharacterManager and starts TraceAction. Action sends finishEvent to the given
 * PlayMakerFSM once the object comes within 0.2 units on the XZ plane.
 */
using UnityEngine;
using System.Collections;
using HutongGames.PlayMaker;

/// <summary>
/// 对象自动移动（追踪目标最近点坐标)
/// </summary>
public class ObjectAutoTraceForwardToTarget : MonoBehaviour
{
    public static readonly uint TraceStepTime = 3;
    /// <summary>
    /// Passed to Vector3.RotateTowards as its maximum turn in radians, scaled per second.
    /// </summary>
    public static readonly float RotateSpeed = 30.0f;
    private float _mSpeed;
    private bool _mIsAction = false;
    private bool _isTrace = false;
    private ulong _mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
    private Transform _mTraceTargetObject;
    private Vector3 _mTargetPosition = Vector3.zero;

    private FsmEvent finishEvent = null;
    private PlayMakerFSM playMaker = null;

    public bool IsTrace
    {
        set
        {
            _isTrace = value;
        }
    }

    /// <summary>
    /// A zero speed returns after the old target is cleared but before any coroutine starts; an
    /// Action that is already running is stopped first and then restarted.
    /// </summary>
    public void StartAction(float  _speed, ulong _targetID, string _dummyObjectName, bool _traceOff = false, FsmEvent finishEvent=null, PlayMakerFSM playMaker=null)
    {
        _mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
        _mTraceTargetObject = null;
        this.playMaker = playMaker;
        if (_speed == 0)
        {
            return;
        }
        _mSpeed = _speed;
        if (_mIsAction)
        {
            StopAllCoroutines();
        }
        StartCoroutine(Action());
        _mIsAction = true;
        // With _traceOff, or when the dummy name, the character or its dummy object is missing,
        // the object keeps moving without a trace target.
        if (_traceOff)
        {
            return;
        }

        this.finishEvent = finishEvent;
        if (string.IsNullOrEmpty(_dummyObjectName))
        {
            return;
        }
        iCharacterControllerBaseInterface _pTarget = cCharacterManager.Instance.GetCharacterInAllGroup(_targetID);
        if (_pTarget == null)
        {
            return;
        }
        var _pTargetDummyObject = _pTarget.GetDummyObject(_dummyObjectName);
        if (_pTargetDummyObject == null)
        {
            return;
        }
        _mTraceTargetID = _targetID;
        _mTraceTargetObject = _pTargetDummyObject.transform;
        transform.LookAt(_mTraceTargetObject);
        _isTrace = true;
        StartCoroutine(TraceAction());
    }

    public void StopAction()
    {
        if (_mIsAction)
        {
            StopAllCoroutines();
        }
        _mIsAction = false;
    }

    private void OnDisable()
    {
        _mIsAction = false;
        _mSpeed = 0.0f;
        _mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
        _mTraceTargetObject = null;
    }
    private IEnumerator TraceAction()
    {
        bool _loop = true;
        // The loop ends when the tracked character is no longer found or IsTrace is set to false
        // from outside.
        while (_loop && _isTrace)
        {
            yield return TraceStepTime;

            var _player = cCharacterManager.Instance.GetCharacterInAllGroup(_mTraceTargetID);
            if (_player != null)
            {
                Vector3 targetDir = (_mTraceTargetObject.transform.position - transform.position).normalized;
                // Example: RotateSpeed 30 with a 0.02 s frame allows at most 0.6 radians of turn
                // in this step.
                float step = RotateSpeed * Time.smoothDeltaTime;
                Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0);
                transform.rotation = Quaternion.LookRotation(newDir);
            }
            else
            {
                //target not find;
                _mTraceTargetID = cCharacterManager.ErrorUniqueCharacterID;
                _mTraceTargetObject = null;
                _loop = false;
            }
        }
        _isTrace = false;
    }

    private IEnumerator Action()
    {
        while (true)
        {
            transform.LookAt(_mTraceTargetObject);
            transform.position += transform.forward * _mSpeed * Time.smoothDeltaTime;
            if (finishEvent != null && playMaker != null && _mTraceTargetObject != null)
            {
                // The Vector2 arguments convert to Vector3 with y taken from z, so this measures
                // horizontal distance only.
                if (Vector3.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(_mTraceTargetObject.transform.position.x, _mTraceTargetObject.transform.position.z)) < 0.2f)
                {
                    // Sends the event once and leaves the loop, which ends the coroutine.
                    PMHelper.SendEvent(playMaker, finishEvent.Name);
                    break;
                }
            }
            yield return null;
        }
    }
}
