/*
 * Rotates its own object by tweening local Euler angles from a start by an offset over a given
 * time. With easeInCirc easing it starts slowly and speeds up toward the end. The fields named for
 * positions hold angles in degrees.
 */
using UnityEngine;


public class UIRotationBase : MonoBehaviour
{

    public UIDelegate.Dele OnFlowEnd;
    public UIDelegate.Dele<float> OnFlowIng;
    float _lastTime;
    Vector3 _startPos = Vector3.zero;

    Vector3 _flowLength = Vector3.zero;
    Vector3 _currenPos = Vector3.zero;

    public static UIRotationBase Get(GameObject go)
    {

        UIRotationBase t_pat = go.transform.GetComponent<UIRotationBase>();
        if (t_pat == null)
        {

            t_pat = go.AddComponent<UIRotationBase>();
        }
        return t_pat;
    }
    /// <summary>
    /// startPos is the starting angle set and fFlowLength the angle added over the tween, e.g.
    /// (0,0,0) and (0,0,360) for one full turn about z.
    /// </summary>
    public virtual void StartRotation(Vector3 startPos, Vector3 fFlowLength, float lastTime)
    {


        _startPos = startPos;
        _flowLength = fFlowLength;

        _currenPos = Vector3.zero;

        _lastTime = lastTime;


        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "easetype", iTween.EaseType.easeInCirc,
            "onupdatetarget", gameObject,
            "onupdate", "_FlowIn",
            "oncompletetarget", gameObject,
            "oncomplete", "EndFlow",
            "ignoretimescale", false
            ));
    }

    public virtual void EndFlow()
    {
        // Snaps to the final angles with value 1 before raising OnFlowEnd.
        _FlowIn(1f);
        if (OnFlowEnd != null)
        {
            OnFlowEnd();
        }
    }

    void _FlowIn(float value)
    {

        _currenPos = _flowLength * value;
        // Writing Euler angles directly moves each axis linearly, so an offset of 360 makes a full
        // turn instead of taking the shortest path.
        transform.localEulerAngles = _startPos + _currenPos;
        if (OnFlowIng != null)
        {
            OnFlowIng(value);

        }
    }
}
