/*
 * Base for a number that eases from its current value toward a target over _ProcessTime seconds.
 * Each LateUpdate asks the SmoothDampMethod for this frame's step and adds it to a float value.
 * The truncated integer then goes to _BindData, which subclasses use to display it. _EndDamp fires
 * once when the value reaches the target. Callers set the start with SetValue and the goal with
 * SetDeltaValue. SetMaxValue, SetProcessTime and SetDeltaValue each restart the method with the
 * remaining gap.
 */
using UnityEngine;

public class UIBaseDampTemplete : BaseSubPanelComp
{
	protected int _currentValue;
	protected float _currentFloatValue;
	protected int _targetValue;
	protected int _maxValue;
	protected float _minPiex;

	private SmoothDampMethod _method = new SmoothDampMethod();

	protected float _ProcessTime = 0.2f;
	
	public UIBaseDampTemplete()
	{}
	
	public override void AddReference()
	{
		base.AddReference ();
		
		_Init ();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener ();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener ();
	}
	
	public override void Show()
	{
		base.Show ();

		_currentValue = 0;
		_currentFloatValue = 0;
	}
	
	public override void Hide()
	{
		base.Hide ();

		_currentValue = 0;
		_currentFloatValue = 0;
	}

	
	protected virtual void _Init()
	{}

	public virtual void SetMaxValue( int maxValue )
	{
		_maxValue = maxValue;

        if (_currentValue > maxValue)
        {
            _currentValue = maxValue;
            _currentFloatValue = maxValue;
        }

		_method.Init( _targetValue - _currentValue, _ProcessTime );

		_BindData ();
	}
	
	public virtual void SetProcessTime( float time )
	{
		_ProcessTime = time;
		
		_method.Init( _targetValue - _currentValue, _ProcessTime );
	}
	
	public virtual void SetValue( int value )
	{
		_currentValue = value;
		_currentFloatValue = value;
		_targetValue = value;

		_BindData ();
	}

	// 设置变化值
	public virtual void SetDeltaValue( int value )
	{
		// value is the new target, not an offset. The method restarts with target minus current,
		// so going from 3 to 0 gives it -3.
		_targetValue = value;
		_method.Init( _targetValue - _currentValue, _ProcessTime );

	}

	protected virtual float _getDisplayHP()
	{
		// Returns a fraction from 0 to 1. A zero or negative max gives 0, and overshoot is clamped
		// to 1.
		if (_maxValue <= 0) {
			return 0;
		}
			
		if (_currentValue > _maxValue)
		{
			return 1;
		}
		else
		{
			return (float)_currentValue / _maxValue;
		}
	}
	
	void LateUpdate()
	{
		_TryUpdate2 ();
	}
	
	protected virtual void _TryUpdate2()
	{
		float rate = 0;
		float currentDelta = 0;
		_method.ProcessTime(Time.deltaTime, ref rate, ref currentDelta);


		bool wasFinished = _IsFinished ();
		_currentFloatValue += rate;
		// A zero step counts as the end, and the value snaps to the target.
		if( rate == 0 ) {
			_currentFloatValue = _targetValue;
		}

		// Checking before and after the step makes _EndDamp fire on the frame the target is
		// reached and not on later frames.
		if( !wasFinished && _IsFinished () ) {
			_EndDamp();
		}

		// Truncates toward zero, so 2.7 becomes 2.
		_currentValue = (int)_currentFloatValue;
		_BindData ();
	}

	private bool _IsFinished()
	{
		return _currentFloatValue == _targetValue;
	}

	
	protected virtual void _BindData()
	{}

	protected virtual void _EndDamp()
	{ }
}
