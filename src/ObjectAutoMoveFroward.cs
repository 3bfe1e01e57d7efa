/*
 * Moves the object along its current forward axis at StartAction's speed, in units per second. If
 * SetTargetEvent armed a target, Update snaps to it on reaching or passing it and sends the FSM
 * event once. OnDisable clears both states, so after re-enabling, both calls are needed again.
 */
using UnityEngine;

/// <summary>
/// 沿自身前方匀速飞行的对象（直线飞行物）；可设置到达目标点时向状态机发送的事件
/// </summary>
public class ObjectAutoMoveFroward : MonoBehaviour
{
    private float mSpeed = 0f;
    private bool mMoving = false;
    private string mTargetEventName = string.Empty;
    private PlayMakerFSM mTargetEventFsm;
    private Vector3 mTargetPosition;
    private bool mHasTarget = false;

    /// <summary>
    /// When the object passes the target position, the event is sent to the FSM once.
    /// </summary>
    public void SetTargetEvent(string _eventName, PlayMakerFSM _fsm, Vector3 _targetPosition)
    {
        mTargetEventName = _eventName;
        mTargetEventFsm = _fsm;
        mTargetPosition = _targetPosition;
        mHasTarget = !string.IsNullOrEmpty(_eventName) && _fsm != null;
    }

    public void StartAction(float _speed)
    {
        mSpeed = _speed;
        mMoving = true;
    }

    void OnDisable()
    {
        mMoving = false;
        mHasTarget = false;
    }

    void Update()
    {
        if (!mMoving)
        {
            return;
        }
        Vector3 _step = transform.forward * mSpeed * Time.deltaTime;
        if (mHasTarget)
        {
            Vector3 _toTarget = mTargetPosition - transform.position;
            // Comparing squared lengths avoids a square root, and the dot test catches a target
            // already behind the object. Example: speed 10 and deltaTime 0.02 give a 0.2 step, so
            // a target 0.15 ahead (0.0225 ≤ 0.04) is reached this frame.
            if (_toTarget.sqrMagnitude <= _step.sqrMagnitude || Vector3.Dot(_toTarget, transform.forward) <= 0f)
            {
                transform.position = mTargetPosition;
                mHasTarget = false;
                PMHelper.SendEvent(mTargetEventFsm, mTargetEventName);
                return;
            }
        }
        transform.position += _step;
    }
}
