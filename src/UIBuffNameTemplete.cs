/*
 * Shows a buff item that hides itself after a tween. SetData starts a UIScaleItemN3 tween on this
 * object whose two scales are both Vector3.one, so its size stays the same. The tween's end
 * callback calls Hide.
 */
using UnityEngine;

public class UIBuffNameTemplete : BaseSubPanelComp
{
    public UIBuffNameTemplete()
    {
    }
    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }
    public override void AddReference()
    {
        base.AddReference();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public void SetData(uint data)
    {
        _StartBuff();
    }
    void _StartBuff()
    {

        UIScaleItemN3 tweenScale = UIScaleItemN3.Get(gameObject);
        tweenScale.OnScaleIng = _OnScaleing;
        tweenScale.OnScaleEnd = _OnScaleEnd;
        tweenScale.StartScale(Vector3.one, Vector3.one, 2.0f, 0.0f);
    }

    void _OnScaleing(float value)
    {
    }
    void _OnScaleEnd()
    {
        Hide();
    }
}
