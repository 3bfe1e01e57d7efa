/*
 * Animates the object's localScale from a start vector to an end vector by running a 0-to-1 iTween
 * value tween and interpolating in _ScaleIng. The shorter StartScale overloads default to no delay
 * and easeInCirc easing. iTween calls _ScaleIng by name on each update and EndScale on completion.
 * EndScale applies progress 1 so the scale lands on the end value, then raises OnScaleEnd.
 */
using UnityEngine;

public class UIScaleItem : MonoBehaviour
{
    private bool _isBause = false;

    public UIDelegate.Dele OnScaleEnd;
    public UIDelegate.Dele<float> OnScaleIng;

    protected float _lastTime;

    protected Vector3 _startValue=Vector3.zero;

    protected Vector3 _endValue=Vector3.one;

    public virtual bool Pause()
    {
        return false;
    }

    public static UIScaleItem Get(GameObject go)
    {
        UIScaleItem pos = go.transform.GetComponent<UIScaleItem>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleItem>();
        }
        return pos;
    }

    public virtual void StartScale(Vector3 startValue,Vector3 endValue, float lastTime)
    {
        StartScale(startValue, endValue, lastTime, 0f);

    }

    public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime,float delayTime)
    {
        StartScale(startValue, endValue, lastTime, delayTime, iTween.EaseType.easeInCirc);
    }

    public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime, float delayTime, iTween.EaseType tweenType)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;

        // Stopping all tweens on the object first means a restart replaces the running animation
        // instead of running beside it.
        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "delay", delayTime,
            "easetype", tweenType,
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
        // Linear interpolation of the eased progress: with start (1,1,1), end (2,2,2) and value
        // 0.5, the scale becomes (1.5,1.5,1.5).
        Vector3 range = this._endValue - this._startValue;
        Vector3 offset = range * value;
        Vector3 scale = offset + this._startValue;
        this.transform.localScale = scale;

        if (this.OnScaleIng != null)
            this.OnScaleIng(value);
    }

}
