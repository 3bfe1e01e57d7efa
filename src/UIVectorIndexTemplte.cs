/*
 * Moves an item's localPosition from its start by a fraction of the flow length, added to the
 * start: length (0,100,0) at progress 0.5 puts it 50 units above the start.
 */
using UnityEngine;

public class UIVectorIndexTemplte : UIValueIndexItemTemplete<Vector3>
{
    public static new UIVectorIndexTemplte Get(GameObject go)
    {
        UIVectorIndexTemplte pos = go.transform.GetComponent<UIVectorIndexTemplte>();
        if (pos == null)
        {
            pos = go.AddComponent<UIVectorIndexTemplte>();
        }
        return pos;
    }

    protected override Vector3 _GetCurrentValue(float value)
    {
        _currenPos = _flowLength * value;

        return _currenPos;
    }

    protected override void _SetCurrentValue()
    {
        base._SetCurrentValue();
        transform.localPosition = _startPos + _currenPos;
    }
}
