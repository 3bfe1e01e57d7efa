using UnityEngine;
/// <summary>
/// Item that hands off to the next one halfway through its flow instead of at the end.
/// </summary>
public class UIFlowIndexItemN : UIFlowIndexItem
{
    bool _isFlowNext = false;
    public static new UIFlowIndexItem Get(GameObject go)
    {

        UIFlowIndexItem t_pat = go.transform.GetComponent<UIFlowIndexItemN>();
        if (t_pat == null)
        {

            t_pat = go.AddComponent<UIFlowIndexItemN>();
        }
        return t_pat;
    }


    protected override void _FlowIn(float value)
    {


        base._FlowIn(value);
        // Fires OnFlowEnd only once per flow, the first time value passes 0.5; the flag is reset
        // while value is at or below 0.5, so a reused item fires again.
        if (value <= 0.5f)
        {
            _isFlowNext = false;
        }
        if (!_isFlowNext && value > 0.5f)
        {
            if (OnFlowEnd != null)
            {

                HayDebug.LogWarning("OnFlowEnd");
                OnFlowEnd(_index);
                _isFlowNext = true;
            }
        }

    }

    /// <summary>
    /// Left empty so the end does not fire a second notification after the early one.
    /// </summary>
    public override void EndFlow()
    {

    }
}
