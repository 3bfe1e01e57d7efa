using UnityEngine;

/// <summary>
/// Tweens a 0..1 progress value and applies a linear blend of a start and an end factor to the
/// object's uniform localScale; OnScaleIng hears each step and OnScaleEnd the end.
/// </summary>
public class UIScaleItemBase : MonoBehaviour
{
    public UIDelegate.Dele OnScaleEnd;
    public UIDelegate.Dele<float> OnScaleIng;

    protected float _lastTime;
    protected float _startValue = 0f;
    protected float _endValue = 1f;

    /// <summary>
    /// Returns the existing component or adds one.
    /// </summary>
    public static UIScaleItemBase Get(GameObject go)
    {
        UIScaleItemBase item = go.GetComponent<UIScaleItemBase>();
        if (item == null)
        {
            item = go.AddComponent<UIScaleItemBase>();
        }
        return item;
    }

    /// <summary>
    /// Scales from startValue to endValue over lastTime seconds (easeInCirc); an earlier tween of
    /// the object is stopped first.
    /// </summary>
    public virtual void StartScale(float startValue, float endValue, float lastTime)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _ScaleIng(0f);

        iTween.Stop(gameObject);
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "easetype", iTween.EaseType.easeInCirc,
            "onupdatetarget", gameObject,
            "onupdate", "_ScaleIng",
            "oncompletetarget", gameObject,
            "oncomplete", "EndScale",
            "ignoretimescale", false
            ));
    }

    /// <summary>
    /// Snaps to the end factor before raising OnScaleEnd.
    /// </summary>
    public virtual void EndScale()
    {
        _ScaleIng(1f);
        if (OnScaleEnd != null)
        {
            OnScaleEnd();
        }
    }

    protected virtual void _ScaleIng(float value)
    {
        float scale = _startValue + (_endValue - _startValue) * value;
        transform.localScale = Vector3.one * scale;
        if (OnScaleIng != null)
        {
            OnScaleIng(value);
        }
    }
}
