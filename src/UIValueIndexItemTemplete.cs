/*
 * Generic base for animating one list item's value of type T along a 0-to-1 iTween value tween,
 * reporting progress and completion with the item's index. StartFlow stores the start value, the
 * flow length and the index, stops every iTween on the object and starts the tween; by default it
 * uses no delay and spring easing. iTween calls _FlowIn by name on each update and EndFlow on
 * completion. _FlowIn asks _GetCurrentValue for the value, applies it through _SetCurrentValue,
 * then raises OnFlowIng. The base hooks return default(T) and do nothing, so subclasses supply the
 * interpolation.
 */
using UnityEngine;

public class UIValueIndexItemTemplete<T> : MonoBehaviour
{
    public UIDelegate.Dele<int> OnFlowEnd;
    public UIDelegate.Dele<int, float> OnFlowIng;
    protected int _index;
    float _lastTime;

    protected T _startPos = default(T);

    protected T _flowLength = default(T);

    protected T _currenPos = default(T);

    public static UIValueIndexItemTemplete<T> Get(GameObject go)
    {
        UIValueIndexItemTemplete<T> pos = go.transform.GetComponent<UIValueIndexItemTemplete<T>>();
        if (pos == null)
        {
            pos = go.AddComponent<UIValueIndexItemTemplete<T>>();
        }
        return pos;
    }
    
    public virtual void StartFlow(int index, T startPos,T fFlowLength, float lastTime)
    {
        StartFlow(index, startPos, fFlowLength, lastTime, 0f);
    }

    public virtual void StartFlow(int index, T startPos, T fFlowLength, float lastTime, float delayTime)
    {
        StartFlow(index, startPos, fFlowLength, lastTime, delayTime, iTween.EaseType.spring);
    }

    public virtual void StartFlow(int index, T startPos,T fFlowLength, float lastTime,float delayTime,iTween.EaseType flowType)
    {
        _startPos = startPos;
        _flowLength = fFlowLength;
        _currenPos = _startPos;
        _lastTime = lastTime;
        _index = index;

        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "delay", delayTime,
            "easetype", flowType,
            "onupdatetarget", this.gameObject,
            "onupdate", "_FlowIn",
            "oncompletetarget", this.gameObject,
            "oncomplete", "EndFlow",
            "ignoretimescale", false
            ));
    }

    public virtual void EndFlow()
    {
        HayDebug.LogWarning("EndFlow:");
        // Applies progress 1 again before OnFlowEnd, so the item settles on its end value.
        this._FlowIn(1f);
        if (this.OnFlowEnd != null)
            OnFlowEnd(_index);
    }

    protected virtual void _FlowIn(float value)
    {
        _currenPos = _GetCurrentValue(value);
        _SetCurrentValue();

        if (this.OnFlowIng != null)
            OnFlowIng(_index, value);
    }

    protected virtual void _SetCurrentValue()
    {
    }

    protected virtual T _GetCurrentValue(float value)
    {
      
        return default(T);
    }

}
