/*
 * Scales an object along y only. The value moves linearly from _startValue to _endValue with
 * progress, and the progress is then passed on to OnScaleIng.
 */
using UnityEngine;

public class UIVerticalScaleItem : UIScaleItemBase
{
    protected virtual void _ScaleIng(float value)
    {
        float toX = (_endValue - _startValue) * value;
        float scaleX = toX + _startValue;

        this.transform.localScale = new Vector3(1, scaleX, 1);

        if (OnScaleIng != null)
        {
            OnScaleIng(value);
        }
    }
}
