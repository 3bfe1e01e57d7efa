/*
 * Holds a current, target and maximum value and reports the current value as a fraction of the
 * maximum. SetDeltaValue sets a new target and starts a SmoothDampMethod over the remaining
 * distance. Each LateUpdate advances that damper, while Show and Hide reset the current value and
 * velocity to zero.
 */
using UnityEngine;

//计时器模版
public class UITimerTemplete : BaseSubPanelComp
{
    UISprite _slider;

    protected int _currentValue;
    protected float _currentFloatValue;
    protected int _targetValue;
    protected int _maxValue;
    protected float _minPiex;

    protected float _currVelocity;
    public UIDelegate.Dele OnEnd;
    SmoothDampMethod _method = new SmoothDampMethod();

    protected float _ProcessTime = 0.2f;

    public UITimerTemplete()
    {
    }

    public override void AddReference()
    {
        base.AddReference();
        _Init();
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
        _currentValue = 0;
        _currVelocity = 0f;
        _currentFloatValue = 0;
    }

    public override void Hide()
    {
        base.Hide();
        _currentValue = 0;
        _currentFloatValue = 0;
        _currVelocity = 0;
    }

    void _Init()
    {
    }

    public virtual void SetMaxValue(int maxValue)
    {
        _maxValue = maxValue;
        _currVelocity = 0f;
        // A lower maximum pulls the current value down to it before the damper restarts.
        if (_currentValue > maxValue)
        {
            _currentValue = maxValue;
        }
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    public virtual void SetProcessTime(float time)
    {
        _ProcessTime = time;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }



    public virtual void SetValue(int value)
    {

        // Jumps instantly with no damping; unlike SetDeltaValue, it does not restart the damper.
        _currentValue = value;
        _currentFloatValue = value;
        _targetValue = value;
    }

    public virtual void SetDeltaValue(int value)
    {

        _targetValue = value;
        _currVelocity = 0f;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    protected virtual float _getDisplayHP()
    {
        // A zero or negative maximum yields 0, and a value above the maximum yields 1. Otherwise a
        // current value of 30 out of 120 gives 0.25.
        if (_maxValue <= 0)
        {
            return 0f;
        }
        if (_currentValue > _maxValue)
        {
            return 1f;
        }
        return _currentValue / (float)(_maxValue);
    }

    void LateUpdate()
    {
        _TryUpdate2();
    }
    protected virtual void _TryUpdate()
    {

    }
    void _TryUpdate2()
    {
        float curDelta = 0f;
        float curHppx = 0f;
        _method.ProcessTime(Time.deltaTime, ref curDelta, ref curHppx);
        _currentFloatValue = _currentFloatValue + curDelta;
        // When the damper reports no motion, the float value goes to the target.
        if (curDelta == 0)
        {
            _currentFloatValue = _targetValue;
        }
        // The integer value takes the target every frame, whatever the float value holds.
        _currentValue = _targetValue;
    }
}
