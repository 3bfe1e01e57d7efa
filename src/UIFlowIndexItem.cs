/*
 * Moves one item along a straight line with iTween. StartFlow records the start point and the
 * offset; a 0-to-1 value tween then calls _FlowIn each frame, which places the item at start plus
 * offset times value, and it calls EndFlow when done. The shorter StartFlow overloads default to
 * no delay and spring easing. The callbacks report the item's index so a list can track it.
 */
using UnityEngine;

public class UIFlowIndexItem : MonoBehaviour
{
    public UIDelegate.Dele<int> OnFlowEnd;
    public UIDelegate.Dele<int, float> OnFlowIng;
    protected int _index;
    float _lastTime;
    Vector3 _startPos = Vector3.zero;

    Vector3 _flowLength = Vector3.zero;
    Vector3 _currenPos = Vector3.zero;


    /// <summary>
    /// Reuses the component already on go, or adds one.
    /// </summary>
    public static UIFlowIndexItem Get(GameObject go)
    {

        UIFlowIndexItem t_pat = go.transform.GetComponent<UIFlowIndexItem>();
        if (t_pat == null)
        {

            t_pat = go.AddComponent<UIFlowIndexItem>();
        }
        return t_pat;
    }
    public virtual void StartFlow(int index, Vector3 startPos, Vector3 fFlowLength, float lastTime)
    {
        StartFlow(index, startPos, fFlowLength, lastTime, 0f);
    }
    public virtual void StartFlow(int index, Vector3 startPos, Vector3 fFlowLength, float lastTime, float delayTime)
    {
        StartFlow(index, startPos, fFlowLength, lastTime, delayTime, iTween.EaseType.spring);
    }
    public virtual void StartFlow(int index, Vector3 startPos, Vector3 fFlowLength, float lastTime, float delayTime, iTween.EaseType flowType)
    {
        _startPos = startPos;
        _flowLength = fFlowLength;

        _currenPos = Vector3.zero;

        _lastTime = lastTime;
        _index = index;

        // Stops any tween on the object first, so a restarted flow does not run alongside the
        // previous one.
        iTween.Stop(gameObject);
        // Spring easing can carry the value past 1 before it settles, so the item can overshoot
        // the end point.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "delay", delayTime,
            "easetype", flowType,
            "onupdatetarget", gameObject,
            "onupdate", "_FlowIn",
            "oncompletetarget", gameObject,
            "oncomplete", "EndFlow",
            "ignoretimescale", false
            ));
    }

    /// <summary>
    /// Snaps to the exact end with value 1 before raising OnFlowEnd with the item's index.
    /// </summary>
    public virtual void EndFlow()
    {
        _FlowIn(1f);
        if (OnFlowEnd != null)
        {

            OnFlowEnd(_index);
        }
    }

    protected virtual void _FlowIn(float value)
    {

        // E.g. start (0,0,0), length (100,0,0) and value 0.25 put the item at (25,0,0).
        _currenPos = _flowLength * value;
        transform.localPosition = _startPos + _currenPos;
        if (OnFlowIng != null)
        {
            OnFlowIng(_index, value);

        }
    }
}
