/*
 * Counts a displayed integer smoothly toward a target. SetTargetData starts a SmoothDampMethod
 * over the remaining distance. Each LateUpdate advances it by the frame time, adds the step to a
 * float accumulator and passes the truncated value to _BindData, which subclasses override.
 */
using UnityEngine;

public class UIDampBase : BaseSubPanelComp
{
    protected int _targetValue;
    protected int _currentValue;
    protected float _currentFloatValue;
    protected SmoothDampMethod _method = new SmoothDampMethod();

    protected float _ProcessTime = 0.2f;

    public UIDampBase()
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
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

    protected virtual void _BindData()
    {

    }
    /// <summary>
    /// Jumps with no animation: current value, accumulator and target all become the value.
    /// </summary>
    public virtual void SetValue(int value)
    {

        _currentValue = value;
        _currentFloatValue = value;
        _targetValue = value;
        _BindData();
    }


    public virtual void SetTargetData(int value)
    {
        _targetValue = value;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }
    void LateUpdate()
    {
        _TryUpdate2();
    }
    protected virtual void _TryUpdate2()
    {
        float curDelta = 0f;
        float curHppx = 0f;
        _method.ProcessTime(Time.deltaTime, ref curDelta, ref curHppx);
        _currentFloatValue = _currentFloatValue + curDelta;
        // Truncation keeps the fraction in the accumulator between frames, so 4.9 shows as 4 while
        // counting goes on.
        _currentValue = (int)_currentFloatValue;
        _BindData();
    }
    public virtual void SetProcessTime(float time)
    {
        _ProcessTime = time;
        // Restarts the damping with the new time over whatever distance remains.
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }
}
