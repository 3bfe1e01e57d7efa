/*
 * Moves its own object in a straight line from a start point by an offset over a given time with
 * spring easing. A 0-to-1 value tween feeds _FlowIn and finishes in EndFlow. On completion the
 * object snaps to the exact end, then OnFlowEnd is raised, then OnFlowObjectEnd with this object,
 * so one handler can serve several objects.
 */
using UnityEngine;


public class UILocalFlowBase : MonoBehaviour
{
    public UIDelegate.Dele OnFlowEnd;
    public UIDelegate.Dele<GameObject> OnFlowObjectEnd;
    public UIDelegate.Dele<float> OnFlowIng;
    int _index;
    float _lastTime;
    Vector3 _startPos = Vector3.zero;

    Vector3 _flowLength = Vector3.zero;
    Vector3 _currenPos = Vector3.zero;

    public static UILocalFlowBase Get(GameObject go)
    {

        UILocalFlowBase t_pat = go.transform.GetComponent<UILocalFlowBase>();
        if (t_pat == null)
        {

            t_pat = go.AddComponent<UILocalFlowBase>();
        }
        return t_pat;
    }
    public virtual void StartFlow(Vector3 startPos, Vector3 fFlowLength, float lastTime)
    {
        _startPos = startPos;
        _flowLength = fFlowLength;

        _currenPos = Vector3.zero;

        _lastTime = lastTime;


        // Spring easing can carry the value past 1, so the object can pass the end point before it
        // settles; the timing follows Time.timeScale.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "easetype", iTween.EaseType.spring,
            "onupdatetarget", gameObject,
            "onupdate", "_FlowIn",
            "oncompletetarget", gameObject,
            "oncomplete", "EndFlow",
            "ignoretimescale", false
            ));
    }

    public virtual void EndFlow()
    {
        _FlowIn(1f);
        if (OnFlowEnd != null)
        {
            OnFlowEnd();
        }
        if (OnFlowObjectEnd != null)
        {

            OnFlowObjectEnd(gameObject);
        }
    }

    void _FlowIn(float value)
    {

        // E.g. start (10,0,0), offset (0,30,0) and value 0.5 give (10,15,0).
        _currenPos = _flowLength * value;
        transform.localPosition = _startPos + _currenPos;
        if (OnFlowIng != null)
        {
            OnFlowIng(value);

        }
    }
}
