/*
 * Runs a linear 0-to-1 iTween value tween on its own GameObject and forwards each step to
 * callbacks, with an end callback that takes no arguments. StartScale stores the start and end
 * objects and the duration, then starts the tween. iTween calls _ScaleIng by name on each update
 * and EndScale on completion. _ScaleIng feeds OnScaleIng and then _ScaleParamIn, which by default
 * passes the raw progress to OnParamScaleIng and which subclasses override to map progress onto
 * the stored values.
 */
using UnityEngine;

public class UIScaleItemWithParamBase : MonoBehaviour
{
    public UIDelegate.Dele OnScaleEnd;
    public UIDelegate.Dele<float> OnScaleIng;
    public UIDelegate.Dele<GameObject, float> OnParamScaleIng;
    protected float _lastTime;

    protected object _startValue=new object();
    protected object _endValue =new object();

    public static UIScaleItemWithParamBase Get(GameObject go)
    {
        UIScaleItemWithParamBase pos = go.transform.GetComponent<UIScaleItemWithParamBase>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleItemWithParamBase>();
        }
        return pos;
    }


    public virtual void StartScale(object startValue, object endValue, float lastTime,float delayTime)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;

        // Stops every iTween on this object, so an earlier tween stops calling back.
        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "delay",delayTime,
            "time", _lastTime,
            "easetype", iTween.EaseType.linear,
            "onupdatetarget", this.gameObject,
            "onupdate", "_ScaleIng",
            "oncompletetarget", this.gameObject,
            "oncomplete", "EndScale",
            "ignoretimescale", false
            ));
    }

    public virtual void EndScale()
    {
        this._ScaleIng(1f);

        if (this.OnScaleEnd != null)
            this.OnScaleEnd();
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
