/*
 * Subclass that turns the stored start and end values into floats by parsing their text. It passes
 * OnParamScaleIng the offset from the start rather than the raw progress.
 */
using UnityEngine;

public class UIScaleItemWithParam : UIScaleItemWithParamBase
{

    public static new UIScaleItemWithParamBase Get(GameObject go)
    {
        UIScaleItemWithParamBase pos = go.transform.GetComponent<UIScaleItemWithParam>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleItemWithParam>();
        }
        return pos;
    }

    protected override void _ScaleParamIn(float value)
    {
        float startValue = float.Parse(_startValue.ToString());
        float endValue = float.Parse(_endValue.ToString());

        float range = endValue - startValue;
        // Example: start 10, end 30 and progress 0.5 give an offset of 10, not the position 20.
        float offset = range * value;

        if (this.OnParamScaleIng != null)
            this.OnParamScaleIng(gameObject, offset);
    }

}
