/*
 * Drives a slider whose value eases toward a target. SetValue sets the value at once.
 * SetDeltaValue and SetMaxValue reset a SmoothDampMethod with the distance left, target minus
 * current, and _ProcessTime. In every LateUpdate the method's step for that frame is added to a
 * float accumulator, cut down to the int _currentValue, and the slider is rebound with current
 * over max. AddReference or Init must run first to find the Slider child, and Show and Hide reset
 * the current value.
 */
using UnityEngine;


public class UIDampTemplate : BaseSubPanelComp
{
    protected ExtSlider _slider;
    protected int _currentValue;
    /// <summary>
    /// Keeps the fractional progress that the int _currentValue drops, so small steps in each frame
    /// still add up.
    /// </summary>
    protected float _currentFloatValue;
    protected int _targetValue;
    protected int _maxValue;
    protected float _minPiex;
    protected float _currVelocity;

    private UILabel _hpLabel;
    private SmoothDampMethod _method = new SmoothDampMethod();
    protected float _ProcessTime = 0.3f;

    public override void AddReference()
    {
        base.AddReference();

        // Needs children named Slider with an ExtSlider and NumLabel with a UILabel.
        _slider = transform.Find("Slider").GetComponent<ExtSlider>();
        _slider.AddReference();
        _hpLabel = transform.Find("NumLabel").GetComponent<UILabel>();
    }

    public override void Show()
    {
        base.Show();
        _currentValue = 0;
        _currVelocity = 0;
        _currentFloatValue = 0;
    }

    public override void Hide()
    {
        base.Hide();
        _currentValue = 0;
        _currentFloatValue = 0;

        _currVelocity = 0;
    }

    public virtual void Init()
    {
        _slider = transform.Find("Slider").GetComponent<ExtSlider>();

        _slider.gameObject.SetActive(true);
    }

    public virtual void SetMaxValue(int maxValue)
    {
        _maxValue = maxValue;
        _currVelocity = 0f;


        // Clamps current and its float copy to the new max so the bar does not stay above full.
        if (_currentValue > maxValue)
        {
            _currentValue = maxValue;
            _currentFloatValue = maxValue;
        }

        // Re-targets the damping from the clamped value, e.g. target 80 and current 100 clamped to
        // a max of 90 give a distance of -10.
        _method.Init(_targetValue - _currentValue, _ProcessTime);


        _BindData();
    }

    public virtual void SetProcessTime(float time)
    {
        _ProcessTime = time;
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    public virtual void SetCurrentValue(int value)
    {
        // Sets only the int value; the next LateUpdate recomputes _currentValue from
        // _currentFloatValue.
        _currentValue = value;
    }

    /// <summary>
    /// Sets current, accumulator and target all to value and rebinds at once.
    /// </summary>
    public virtual void SetValue(int value)
    {
        _currentValue = value;
        _currentFloatValue = value;
        _targetValue = value;

        _BindData();
    }
    //max is not change
    public virtual void SetDeltaValue(int value)
    {
        _targetValue = value;
        _currVelocity = 0f;

        // The distance passed is target minus current, e.g. current 40 and a new target of 100
        // make the method cover 60 over _ProcessTime.
        _method.Init(_targetValue - _currentValue, _ProcessTime);
    }

    public virtual void SetHPStyle(string colorName)
    {

        _slider.SetHPStyle(colorName);
    }

    public virtual void SetHPStyle(int color)
    {

        _slider.SetHPStyle(color);
    }

    protected virtual float _getDisplayHP()
    {
        if (_maxValue <= 0)
        {
            return 0f;
        }


        if (_currentValue > _maxValue)
        {
            return 1f;
        }


        return (float)_currentValue / _maxValue;
    }
    public virtual void SetHPLayerCount(int layCount)
    {
        _slider.SetMaxLayer(layCount);
    }

    /// <summary>
    /// Runs after Update, so the step for each frame is applied once all Update calls have
    /// finished.
    /// </summary>
    void LateUpdate()
    {
        _TryUpdate2();
    }

    protected virtual void _TryUpdate()
    {
        if (_slider == null)
        {
            return;
        }


        if (_currentValue != _targetValue)
        {

            _BindData();
        }


    }
    private void _TryUpdate2()
    {

        float outValue = 0;
        float velocity = 0;
        // outValue is this frame's step and is added to the accumulator; the int cast truncates
        // toward zero, e.g. 57.8 shows as 57.
        _method.ProcessTime(Time.deltaTime, ref outValue, ref velocity);
        _currentFloatValue += outValue;
        _currentValue = (int)_currentFloatValue;
        _BindData();
    }
    protected virtual void _BindData()
    {
        if (_slider != null)
        {
            _slider.SetValue(_getDisplayHP());
        }
    }

    void _SetHPLabel()
    {
        if (_hpLabel != null)
        {
            _hpLabel.text = string.Format("{0}/{1}",
                _currentValue, _maxValue);
        }
    }
    public int GetCrrentValue()
    {
        return _currentValue;
    }
}
