/*
 * Runs a 0-to-1 iTween value tween on its own GameObject and forwards each step to callbacks.
 * StartScale stores the values and the index, then starts the tween. iTween calls _ScaleIng by
 * name on each update and EndScale on completion. _ScaleIng feeds OnScaleIng and then
 * _ScaleParamIn, the hook that subclasses override to map progress onto the stored values.
 */
using UnityEngine;

public class UIScaleIndexItemWithParamBase : MonoBehaviour
{
    public UIDelegate.Dele<int> OnScaleEnd;
    public UIDelegate.Dele<float> OnScaleIng;
    public UIDelegate.Dele<GameObject, float> OnParamScaleIng;
    protected float _lastTime;

    protected object _startValue=new object();
    protected object _endValue =new object();

    protected int _index;

    public static UIScaleIndexItemWithParamBase Get(GameObject go)
    {
        UIScaleIndexItemWithParamBase pos = go.transform.GetComponent<UIScaleIndexItemWithParamBase>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleIndexItemWithParamBase>();
        }
        return pos;
    }

    public virtual void StartScale(int index, object startValue, object endValue, float lastTime,float delayTime)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _index = index;
        
        // Stops every iTween on this object, so an earlier tween no longer calls _ScaleIng or
        // EndScale.
        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "delay",delayTime,
            "time", _lastTime,
            "easetype", iTween.EaseType.easeInCirc,
            "onupdatetarget", this.gameObject,
            "onupdate", "_ScaleIng",
            "oncompletetarget", this.gameObject,
            "oncomplete", "EndScale",
            "ignoretimescale", false
            ));
    }

    public virtual void EndScale()
    {
        // A final step at exactly 1 runs before OnScaleEnd receives the index.
        this._ScaleIng(1f);
        if (this.OnScaleEnd != null)
            this.OnScaleEnd(this._index);
    }

    protected virtual void _ScaleIng(float value)
    {
        if (this.OnScaleIng != null)
            this.OnScaleIng(value);

        _ScaleParamIn(value);
    }

    protected virtual void _ScaleParamIn(float value)
    {
        if (this.OnParamScaleIng != null)
            this.OnParamScaleIng(gameObject,value);
    }

}
